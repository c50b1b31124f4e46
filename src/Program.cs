/*
 * Converts image files from the command line. Main reads a mode number from the first argument and
 * passes the remaining arguments, still as strings, to one of seven static conversion routines.
 * Each routine loads its input with System.Drawing, writes one or more output files, catches any
 * exception and shows it in message boxes, and returns a status code that Main ignores. Four PNG
 * routines share one scheme: they scan alpha values to find fully transparent margins, crop them,
 * and keep or add one pixel at the bottom and right when any pixel is not fully opaque. The two
 * cropping JPEG routines also write the cropped alpha as raw bytes with rows in bottom-up order,
 * an alpha-free 24-bit BMP, and a text file holding the output width and height.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace fentaren
{
    /// <summary>
    /// Holds the entry point and the conversion routines. There are no fields, so every routine
    /// works only on its own locals and arguments, and the routines can be called in any order.
    /// </summary>
    class Program
    {
        /// <param name="args">コマンドライン引数</param>
        static void Main(string[] args)
        {
            //=====================================================================
            //画像ファイルの変換 0:png → 幅,高さ,従来形式イメージ,jpg圧縮
            //                                					   png
            //				    1:png → 幅,高さ,従来形式イメージ png圧縮
            //					2:png → 幅,高さ,u/v形式イメージ,jpg圧縮,png
            //					3:png → 幅,高さ,u/v形式イメージ,jpg圧縮,png
            //					4:png → 幅,高さ,u/v形式イメージ  png圧縮
            //					5:png → 拡大縮小
            //					6:bmp → jpg
            //=====================================================================
            if (args.Length < 3)
            {
                // With fewer than three arguments the program exits silently, with no message and
                // no output file.
                return;
            }

            // A non-numeric first argument makes int.Parse throw here, outside any try block, so
            // the exception is not shown in a message box the way the routines' exceptions are.
            int Option = int.Parse(args[0]);

            // Modes outside 0 to 6 also exit silently.
            if (Option < 0 || Option > 6)
            {
                return;
            }

            /*↓ここから画像ファイル変換*/
            if (Option == 0)
            {
                // Mode 0 reads args[1] to args[6] in order: input PNG, JPEG output, raw alpha
                // output, quality, BMP output and result text file. Modes 2 and 3 use the same six
                // positions.
                png2jpg(args[1], args[2], args[3], args[4], args[5], args[6]);
            }
            // The mode tests are separate ifs rather than an else chain, but Option holds a single
            // value, so at most one routine runs per call.
            if (Option == 1)
            {
                //png2png
                png2png(args[1], args[2]);
            }
            // Mode 2 writes the same set of files as mode 0 but skips margin trimming.
            if (Option == 2)
            {
                png2jpg2(args[1], args[2], args[3], args[4], args[5], args[6]);
            }
            // Mode 3 trims an equal margin on every side instead of each side's own margin.
            if (Option == 3)
            {
                png2jpg3(args[1], args[2], args[3], args[4], args[5], args[6]);
            }
            // Mode 4 is the PNG-only counterpart of mode 3, just as mode 1 is for mode 0.
            if (Option == 4)
            {
                png2png3(args[1], args[2]);
            }
            // Mode 5 takes input, output and a scale in units of 1/10000.
            if (Option == 5)
            {
                pngresize(args[1], args[2], args[3]);
            }
            /*↓bmp to jpg*/
            if (Option == 6)
            {
                // Mode 6 takes input, JPEG output, target width, target height and quality.
                bmp2jpg(args[1], args[2], args[3], args[4], args[5]);
            }
        }/*end static void Main(string[] args)*/

        
        //***有効なコーデックを返す  
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            //GDI＋でサポートされているすべてのイメージコーデックの配列を返す
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            //配列をぐるぐるしながら、指定された形式のコーデック情報を探す
            foreach (ImageCodecInfo encoder in encoders)
            {
                // MIME types are compared with ordinary case-sensitive string equality, so the
                // caller must pass the exact lowercase form, such as "image/jpeg".
                if (encoder.MimeType == mimeType)
                {
                    // The first encoder with a matching MIME type wins.
                    return encoder;
                }
            }

            // Null means no installed encoder has this MIME type. Callers pass the result straight
            // to Bitmap.Save.
            return null;
        }/*end private static ImageCodecInfo GetEncoderInfo(String mimeType)*/


        /// <summary>
        /// Looks up an encoder by format GUID rather than by MIME type. The search and the null
        /// result when nothing matches are the same as in the string overload.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(System.Drawing.Imaging.ImageFormat f)
        {
            //GDI＋でサポートされているすべてのイメージコーデックの配列を返す
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            //配列をぐるぐるしながら、指定された形式のコーデック情報を探す
            foreach (ImageCodecInfo encoder in encoders)
            {
                if (encoder.FormatID == f.Guid)
                {
                    return encoder;
                }
            }

            return null;
        }/*end private static ImageCodecInfo GetEncoderInfo(System.Drawing.Imaging.ImageFormat f)*/


        /// <summary>
        /// Rescales the whole input to exactly swidth by sheight pixels and saves it as JPEG. The
        /// aspect ratio is not kept, so a 200x100 source drawn to 100x100 is squeezed horizontally.
        /// Returns 0 on success, and 1 on a quality outside 1 to 100, on an empty image, or on any
        /// exception.
        /// </summary>
        private static int bmp2jpg(string inputfilename,string jpegfilename,string swidth,string sheight,string squality)
        {
            int dw, dh;
            int width, height;
            int quality;
            Bitmap bmp = null;
            Bitmap dst = null;
            Graphics g = null;

            try
            {
                // A non-numeric quality throws here, and the catch block turns that into return 1.
                quality = int.Parse(squality);
                // Quality must be within 1 to 100. Both bounds are checked before the input file
                // is opened.
                if (quality < 1) return 1;
                if (quality > 100) return 1;
                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得
                // An early return here still runs the finally block, which releases the loaded
                // bitmap.
                if (width == 0 || height == 0) return 1;

                // The target size is parsed only after the image has loaded. A zero or negative
                // size makes the Bitmap constructor below throw, which the catch turns into 1.
                dw = int.Parse(swidth);
                dh = int.Parse(sheight);

                // The 24-bit target has no alpha channel, so any transparency in the source is
                // flattened when it is drawn.
                dst = new Bitmap(dw, dh, PixelFormat.Format24bppRgb);//縮小後のBitmapを作成
                g = Graphics.FromImage(dst);//縮小後のBitmapを作成
                Rectangle srcRect = new Rectangle(0, 0, width, height);//元の画像の比率
                Rectangle dstRect = new Rectangle(0, 0, dw, dh);//縮小後の画像の比率
                // Source and destination rectangles differ in size, so DrawImage scales the image
                // using the Graphics object's default interpolation settings.
                g.DrawImage(bmp, dstRect, srcRect, GraphicsUnit.Pixel);//元の画像を縮小して、縮小後のBitmapに描画する

                EncoderParameters ep = new EncoderParameters(1);//画質を指定するオブジェクトを作成
                // The encoder quality parameter must be a long, hence the cast from int.
                EncoderParameter qp = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);//画質を設定する
                ep.Param[0] = qp;//EncoderParameterオブジェクトに追加する
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");//JPEGコーデック情報を取得する
                dst.Save(jpegfilename, ici, ep);//JPEG形式で画像を保存する
                return 0;
            }
            catch (Exception ex)
            {
                // Shows the routine name, the message and the stack trace as three separate modal
                // boxes. Each blocks until it is dismissed, so a batch run stops here on every
                // failure.
                MessageBox.Show("bmp2jpg");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                // Runs on success, on the early returns and after the catch, and releases only the
                // objects that were actually created.
                if (bmp != null) bmp.Dispose();
                if (dst != null) dst.Dispose();
                if (g != null) g.Dispose();
            }
        }/*private static int bmp2jpg(string inputfilename,string jpegfilename,string swidth,string sheight,string squality)*/

        /// <summary>
        /// Crops the PNG to its nontransparent area and writes four files: a cropped 24-bit JPEG,
        /// the raw alpha bytes of the same area, a cropped 24-bit BMP, and a text file with the
        /// cropped width and height on separate lines. The alpha file holds exactly width times
        /// height bytes of the final size, one per pixel, with rows in bottom-up order. Returns 0
        /// on success and 1 on a quality outside 1 to 100 or on any exception.
        /// </summary>
        private static int png2jpg(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)
        {
            int firstBlank;
            bool inFirstBlank;
            int width;   //画素数
            int rowBlank;       //縦に濃くない列
            int x, y;
            int posX = 0;    //縦に濃くない列
            int lastBlank = 0;
            bool inLastBlank;

            Bitmap bmp = null;
            Bitmap retbmp = null;
            Bitmap retbmp2 = null;
            Bitmap retbmp3 = null;
            Bitmap retbmp4 = null;
            Graphics g = null;
            Graphics g2 = null;
            Graphics g3 = null;
            Graphics g4 = null;
            FileStream ra_file = null;
            System.IO.StreamWriter sw = null;

            int height;    //画素数
            int rightBlank = 0;    //右側の縦に濃くない列

            int width2; //jpgファイル用幅
            int height2;  //jpgファイル用高さ

            bool hasAlpha;

            int i;

            try
            {
                // The quality is checked before any file is touched, so a bad value leaves every
                // output file as it was.
                int quality = int.Parse(squality);

                if (quality < 1) return 1;
                if (quality > 100) return 1;

                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得

                // Makes a full-size copy without alpha. It is saved to bmpfilename at once, and
                // that file is replaced later by the cropped BMP.
                retbmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g = Graphics.FromImage(retbmp);//縮小後のBitmapを作成
                g.DrawImage(bmp, 0, 0);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成
                retbmp.Save(bmpfilename, ImageFormat.Bmp);

                hasAlpha = false;
                // Every pixel is checked with no early exit. hasAlpha is true if even one pixel
                // has alpha below 255.
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        // GetPixel is called once per pixel in each of the three scans below, so
                        // run time grows with three full passes over the image.
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 255)
                        {
                            hasAlpha = true;
                        }
                    }
                }

                //======================
                firstBlank = 0;
                inFirstBlank = true;
                posX = width;
                // firstBlank counts the leading rows in which every pixel has alpha 0. posX
                // becomes the smallest first column with nonzero alpha over all rows. A fully
                // transparent row gives rowBlank == width, which never lowers posX below width.
                for (y = 0; y < height; y++)
                {
                    // rowBlank starts at width, which means "no pixel with nonzero alpha in this
                    // row". Otherwise it becomes the index of the first such pixel from the left.
                    rowBlank = width;
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = x;
                            break;
                        }
                    }
                    if (rowBlank < posX)
                    {
                        posX = rowBlank;
                    }
                    // Leading blank rows are counted only until the first row with content.
                    // Example: rows 0 to 2 fully transparent and row 3 not gives firstBlank 3,
                    // even if later rows are empty.
                    if (inFirstBlank)
                    {
                        if (rowBlank == width)
                        {
                            firstBlank++;
                        }
                        else
                        {
                            inFirstBlank = false;
                        }
                    }
                }
                lastBlank = 0;
                inLastBlank = true;
                rightBlank = width;
                // Mirrors the first scan from the bottom and the right. Here rowBlank counts the
                // transparent pixels at the right end of the row. Example: width 100 with the last
                // nonzero alpha at x 94 gives rowBlank 5.
                for (y = height - 1; y >= 0; y--)
                {
                    rowBlank = width;
                    for (x = width - 1; x >= 0; x--)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = width - 1 - x;
                            break;
                        }
                    }
                    // rightBlank keeps the smallest right margin over all rows, so no row with
                    // content is cut.
                    if (rowBlank < rightBlank)
                    {
                        rightBlank = rowBlank;
                    }
                    if (inLastBlank)
                    {
                        // lastBlank counts trailing blank rows from the bottom until the first row
                        // with content.
                        if (rowBlank == width)
                        {
                            lastBlank++;
                        }
                        else
                        {
                            inLastBlank = false;
                        }
                    }
                }

                // An image with no pixel of nonzero alpha leaves firstBlank at height and posX at
                // width. In that case all margins are reset to 0, so the whole image is kept
                // rather than being cropped to nothing.
                if (firstBlank >= height || posX >= width || lastBlank >= height || rightBlank >= width)
                {
                    posX = 0;
                    firstBlank = 0;
                    rightBlank = 0;
                    lastBlank = 0;
                }

                // width2 and height2 are 0 or 1: an extra column or row added because no margin
                // was left to give up on that side.
                width2 = 0;    //横に何か文字が入っているか
                height2 = 0;
                // If any pixel is not fully opaque, one pixel of margin is kept at the bottom and
                // on the right. Where no margin exists on that side, the output grows by one
                // instead. Example: with rightBlank 0 on a 100-wide image and posX 10, width2 is 1
                // and the output is 91 wide.
                if (hasAlpha)
                {
                    if (lastBlank > 0)
                    {
                        lastBlank--;
                    }
                    else
                    {
                        height2 = 1;
                    }
                    if (rightBlank > 0)
                    {
                        rightBlank--;
                    }
                    else
                    {
                        width2 = 1;
                    }
                }

                // The buffer fits the longest possible row, width + width2. Each write uses only
                // the cropped length, which is never more than that.
                byte[] ra = new byte[width + width2];

                // FileMode.Create truncates an existing alpha file, so an earlier run's longer
                // output does not remain at its end.
                ra_file = new FileStream(alphafilename, FileMode.Create,FileAccess.Write);

                //alpha出力
                if (height2 != 0)
                {
                    // Only when a row was added at the bottom does this all-zero row come first.
                    // Because rows are written bottom-up, it becomes the new bottom row, which is
                    // fully transparent.
                    for (x = 0; x < (width + width2); x++)
                    {
                        ra[x] = 0;
                    }
                    ra_file.Write(ra, 0, (width - posX - rightBlank + width2));
                }
                // Rows from height - lastBlank on were trimmed as bottom margin. Alpha rows are
                // written bottom-up, from row height - lastBlank - 1 down to row firstBlank, one
                // byte per pixel. Each row is width - posX - rightBlank + width2 bytes. Example:
                // width 100, posX 10, rightBlank 5 and width2 0 give 85 bytes per row.
                for (y = height - lastBlank - 1; y >= firstBlank; y--)
                {
                    // The row is cleared each time so that, when width2 is 1, the extra last byte
                    // stays 0 and does not carry the previous row's value.
                    for (i = 0; i < (width + width2); i++)
                    {
                        ra[i] = 0;
                    }
                    // Only columns posX up to width - rightBlank - 1 are copied, shifted left by
                    // posX, so byte 0 of each row is column posX of the source.
                    for (x = posX; x < (width - rightBlank); x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        ra[x - posX] = c.A;
                    }
                    // Rows written here plus the optional extra row come to height - firstBlank -
                    // lastBlank + height2, which matches the height of the JPEG and BMP.
                    ra_file.Write(ra, 0, (width - posX - rightBlank + width2));
                }

                /*余白削除、一枚目のbmp*/
                retbmp2 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                // The source and destination rectangles have the same size, so the crop is copied
                // one to one without scaling. It starts at column posX and row firstBlank.
                g2 = Graphics.FromImage(retbmp2);//縮小後のBitmapを作成
                Rectangle srcRect = new Rectangle(posX, firstBlank, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//元の画像の比率
                Rectangle dstRect = new Rectangle(0, 0, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//縮小後の画像の比率
                g2.DrawImage(bmp, dstRect, srcRect, GraphicsUnit.Pixel);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成

                EncoderParameters ep = new EncoderParameters(1);//画質を指定するオブジェクトを作成
                EncoderParameter qp = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);//画質を設定する
                ep.Param[0] = qp;//EncoderParameterオブジェクトに追加する
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");//JPEGコーデック情報を取得する
                // The JPEG holds only color. Transparency is carried only by the alpha file
                // written above.
                retbmp2.Save(jpegfilename, ici, ep);//JPEG形式で画像を保存する

                /*二枚目のbmp*/
                retbmp3 = new Bitmap(width + width2, height + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                // A full-size canvas with room for the extra row and column. The original is drawn
                // at its top-left corner.
                g3 = Graphics.FromImage(retbmp3);//縮小後のBitmapを作成
                g3.DrawImage(bmp, 0, 0);

                // Same size as the JPEG, so the BMP, the JPEG and the alpha data all describe one
                // grid.
                retbmp4 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g4 = Graphics.FromImage(retbmp4);//縮小後のBitmapを作成
                // The cropped region is cut out of retbmp3 one to one, as for the JPEG; the extra
                // row or column stays empty.
                g4.DrawImage(retbmp3, new Rectangle(0, 0, width - posX - rightBlank, height - firstBlank - lastBlank), new Rectangle(posX, firstBlank, width - posX - rightBlank, height - firstBlank - lastBlank), GraphicsUnit.Pixel);//→出力ではalpha分が付かないため次の拡大が可能
                // Replaces the full-size BMP saved near the start with the cropped one.
                retbmp4.Save(bmpfilename, ImageFormat.Bmp);

                // width2 and height2 are reused here for the final output size. Example: width
                // 100, posX 10, rightBlank 5 and width2 0 give 85.
                width2 = width - posX - rightBlank + width2;  //packuner用width新
                height2 = height - firstBlank - lastBlank + height2; //packuner用height新

                // The text uses Shift_JIS and bare "\n" line ends. It reaches the file only when
                // the finally block closes the writer, which happens after the return statement.
                sw = new System.IO.StreamWriter(resultfile, false, System.Text.Encoding.GetEncoding("shift_jis"));
                sw.Write(width2.ToString() + "\n");
                sw.Write(height2.ToString() + "\n");
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("png2jpg");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                // Releases every bitmap, Graphics object and file that was created, whichever step
                // failed. The null checks skip objects that were never reached.
                if (bmp != null) bmp.Dispose();
                if (retbmp != null) retbmp.Dispose();
                if (retbmp2 != null) retbmp2.Dispose();
                if (retbmp3 != null) retbmp3.Dispose();
                if (retbmp4 != null) retbmp4.Dispose();
                if (g != null) g.Dispose();
                if (g2 != null) g2.Dispose();
                if (g3 != null) g3.Dispose();
                if (g4 != null) g4.Dispose();
                if (ra_file != null) ra_file.Close();
                if (sw != null) sw.Close();
            }
        }/*end private static int png2jpg(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)*/



        /// <summary>
        /// Applies png2jpg's margin trimming but saves a single PNG. The bitmap made with new
        /// Bitmap(width, height) is 32-bit ARGB, so the cropped area keeps its transparency. Writes
        /// no alpha, BMP or result file. Returns 0 or, on any exception, 1.
        /// </summary>
        private static int png2png(string inputfilename, string outputfilename)
        {
            /*png入力、png出力*/
            int firstBlank;
            bool inFirstBlank;
            int width;   //画素数
            int rowBlank;       //縦に濃くない列
            int x, y;
            int lastBlank = 0;
            int posX = 0;    //縦に濃くない列
            bool inLastBlank;

            Bitmap bmp = null;
            Bitmap retbmp3 = null;
            Graphics g3 = null;

            int height;    //画素数
            int rightBlank = 0;    //右側の縦に濃くない列
            bool hasAlpha;

            try
            {
                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得

                // Same full scan as in png2jpg. Any pixel with alpha below 255 sets hasAlpha.
                hasAlpha = false;
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 255)
                        {
                            hasAlpha = true;
                        }

                    }
                }

                // The left and top scan, as in png2jpg: posX is the smallest first-content column,
                // and firstBlank counts the leading rows with no nonzero alpha.
                firstBlank = 0;
                inFirstBlank = true;
                posX = width;
                for (y = 0; y < height; y++)
                {
                    rowBlank = width;
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = x;
                            break;
                        }
                    }
                    if (rowBlank < posX)
                    {
                        posX = rowBlank;
                    }
                    if (inFirstBlank)
                    {
                        if (rowBlank == width)
                        {
                            firstBlank++;
                        }
                        else
                        {
                            inFirstBlank = false;
                        }
                    }
                }

                // The right and bottom scan, as in png2jpg.
                lastBlank = 0;
                inLastBlank = true;
                rightBlank = width;
                for (y = height - 1; y >= 0; y--)
                {
                    rowBlank = width;
                    for (x = width - 1; x >= 0; x--)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = width - 1 - x;
                            break;
                        }
                    }
                    if (rowBlank < rightBlank)
                    {
                        rightBlank = rowBlank;
                    }
                    if (inLastBlank)
                    {
                        if (rowBlank == width)
                        {
                            lastBlank++;
                        }
                        else
                        {
                            inLastBlank = false;
                        }
                    }
                }

                // A fully transparent image is kept whole instead of being cropped to zero size.
                if (firstBlank >= height || posX >= width || lastBlank >= height || rightBlank >= width)
                {
                    posX = 0;
                    firstBlank = 0;
                    rightBlank = 0;
                    lastBlank = 0;
                }

                // When there is transparency, one pixel of bottom and right margin is kept, or a
                // row or column is added where none exists. Example: lastBlank 4 becomes 3, and
                // lastBlank 0 sets height2 to 1.
                int width2 = 0;    //横に何か文字が入っているか
                int height2 = 0;
                if (hasAlpha)
                {
                    if (lastBlank > 0)
                    {
                        lastBlank--;
                    }
                    else
                    {
                        height2 = 1;
                    }
                    if (rightBlank > 0)
                    {
                        rightBlank--;
                    }
                    else
                    {
                        width2 = 1;
                    }
                }

                /*余白削除*/
                retbmp3 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//null入出力Bitmapのサイズ変更後のBitmapを作成
                // Source and destination are the same size, so this is a one-to-one copy of the
                // cropped area.
                g3 = Graphics.FromImage(retbmp3);//縮小後のBitmapを作成
                Rectangle srcRect3 = new Rectangle(posX, firstBlank, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//元の画像の比率
                Rectangle dstRect3 = new Rectangle(0, 0, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//縮小後の画像の比率
                g3.DrawImage(bmp, dstRect3, srcRect3, GraphicsUnit.Pixel);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成

                // The PNG format is passed explicitly, so the extension of outputfilename does not
                // matter.
                retbmp3.Save(outputfilename, ImageFormat.Png);

                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("png2png");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                if (bmp != null) bmp.Dispose();
                if (retbmp3 != null) retbmp3.Dispose();
                if (g3 != null) g3.Dispose();
            }
        }/*end private static int png2png(string inputfilename, string outputfilename)*/


        /// <summary>
        /// Writes the same four files as png2jpg without any trimming: full-size alpha bytes with
        /// rows bottom-up, a 24-bit BMP, a JPEG of that same bitmap, and the full width and height
        /// as text. Returns 101 for quality below 1, 102 for above 100, 1 on any exception and 0 on
        /// success.
        /// </summary>
        private static int png2jpg2(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)
        {
            int x, y;
            int width;   //画素数
            int height;    //画素数
            Bitmap bmp = null;
            Bitmap retbmp2 = null;
            Graphics g2 = null;
            FileStream ra_file = null;
            System.IO.StreamWriter sw = null;
            try
            {
                int quality = int.Parse(squality);
                // These codes differ from the plain 1 that the other routines return for a bad
                // quality.
                if (quality < 1) return 101;
                if (quality > 100) return 102;

                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得

                // One byte per pixel in a row. No extra column is ever added here.
                byte[] ra = new byte[width];

                ra_file = new FileStream(alphafilename, FileMode.Create,FileAccess.Write);
                // The bottom row is written first, so the file holds width times height bytes in
                // bottom-up row order. Example: 64x32 gives 2048 bytes.
                for (y = height - 1; y >= 0; y--)
                {
                    for (x = 0; x < width; x++)
                    {
                        ra[x] = 0;
                    }
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        ra[x] = c.A;
                    }
                    // Each row overwrites all width bytes, so no byte from the previous row
                    // survives.
                    ra_file.Write(ra, 0, width);
                }

                //余白削除部分は中止(何故か処理に時間かかるので)
                //png to bmp、
                retbmp2 = new Bitmap(width, height, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                // The 24-bit target drops alpha. The same flattened bitmap feeds both the BMP and
                // the JPEG.
                g2 = Graphics.FromImage(retbmp2);//縮小後のBitmapを作成
                g2.DrawImage(bmp, 0, 0);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成
                // The BMP is saved before the JPEG. If the JPEG save throws, the BMP already
                // exists but the result file does not.
                retbmp2.Save(bmpfilename, ImageFormat.Bmp);

                EncoderParameters ep = new EncoderParameters(1);//画質を指定するオブジェクトを作成
                EncoderParameter qp = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);//画質を設定する
                ep.Param[0] = qp;//EncoderParameterオブジェクトに追加する
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");//JPEGコーデック情報を取得する
                retbmp2.Save(jpegfilename, ici, ep);//JPEG形式で画像を保存する

                // Same text format as png2jpg: width, then height, each followed by "\n", in
                // Shift_JIS.
                sw = new System.IO.StreamWriter(resultfile, false, System.Text.Encoding.GetEncoding("shift_jis"));
                sw.Write(width.ToString() + "\n");
                sw.Write(height.ToString() + "\n");

                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("png2jpg2");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                if (bmp != null) bmp.Dispose();
                if (retbmp2 != null) retbmp2.Dispose();
                if (g2 != null) g2.Dispose();
                if (ra_file != null) ra_file.Close();
                if (sw != null) sw.Close();
            }
        }/*private static int png2jpg2(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)*/


        /// <summary>
        /// Works like png2jpg, with the same four output files and return codes, but trims the same
        /// margin from every side. That margin is the smallest of the four measured ones, so the
        /// content stays centred as it was within its margins.
        /// </summary>
        private static int png2jpg3(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)
        {
            int firstBlank;
            bool inFirstBlank;
            int width;   //画素数
            int rowBlank;       //縦に濃くない列
            int x, y;
            int lastBlank = 0;
            int posX = 0;    //縦に濃くない列
            bool inLastBlank;

            Bitmap bmp = null;
            Bitmap retbmp = null;
            Bitmap retbmp2 = null;
            Bitmap retbmp3 = null;
            Bitmap retbmp4 = null;
            Graphics g = null;
            Graphics g2 = null;
            Graphics g3 = null;
            Graphics g4 = null;
            FileStream ra_file = null;
            System.IO.StreamWriter sw = null;

            int height;    //画素数
            int rightBlank = 0;    //右側の縦に濃くない列

            int width2; //jpgファイル用幅
            int height2;  //jpgファイル用高さ

            bool hasAlpha;
            int i;
            int minBlank;
            try
            {
                int quality = int.Parse(squality);

                if (quality < 1) return 1;
                if (quality > 100) return 1;

                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得

                // A full-size flattened BMP is saved here and later replaced by the cropped one.
                retbmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g = Graphics.FromImage(retbmp);//縮小後のBitmapを作成
                g.DrawImage(bmp, 0, 0);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成
                retbmp.Save(bmpfilename, ImageFormat.Bmp);
                //======追加●
                //GDIのメモリ管理で、pngに余分にalph位画像が付くため(gimpだとないのだが)
                //それを除去し、0→retbmpを画像出力して、余計な分幅を採る。
                //余白除去(固定サイズで撮ったスクリーンショットはそのままnull)
                //残りはjpgとalph

                hasAlpha = false;
                // The transparency scan is the same as in png2jpg.
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 255)
                        {
                            hasAlpha = true;
                        }
                    }
                }

                //======================
                firstBlank = 0;
                inFirstBlank = true;
                posX = width;
                // The left and top scan is the same as in png2jpg.
                for (y = 0; y < height; y++)
                {
                    rowBlank = width;
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = x;
                            break;
                        }
                    }
                    if (rowBlank < posX)
                    {
                        posX = rowBlank;
                    }
                    if (inFirstBlank)
                    {
                        if (rowBlank == width)
                        {
                            firstBlank++;
                        }
                        else
                        {
                            inFirstBlank = false;
                        }
                    }
                }
                lastBlank = 0;
                inLastBlank = true;
                rightBlank = width;
                // The right and bottom scan is the same as in png2jpg.
                for (y = height - 1; y >= 0; y--)
                {
                    rowBlank = width;
                    for (x = width - 1; x >= 0; x--)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = width - 1 - x;
                            break;
                        }
                    }
                    if (rowBlank < rightBlank)
                    {
                        rightBlank = rowBlank;
                    }
                    if (inLastBlank)
                    {
                        if (rowBlank == width)
                        {
                            lastBlank++;
                        }
                        else
                        {
                            inLastBlank = false;
                        }
                    }
                }
                // A fully transparent image gives zero margins and so is kept whole.
                if (firstBlank >= height || posX >= width || lastBlank >= height || rightBlank >= width)
                {
                    posX = 0;
                    firstBlank = 0;
                    rightBlank = 0;
                    lastBlank = 0;
                }

                // The margin used is the smallest of the four sides, so the same amount is trimmed
                // on every side. Example: posX 5, rightBlank 3, firstBlank 8 and lastBlank 2 all
                // become 2.
                minBlank = posX;
                if (minBlank > rightBlank) minBlank = rightBlank;
                if (minBlank > firstBlank) minBlank = firstBlank;
                if (minBlank > lastBlank) minBlank = lastBlank;
                posX = minBlank;
                rightBlank = minBlank;
                firstBlank = minBlank;
                lastBlank = minBlank;

                // The one-pixel adjustment runs after equalizing. Example: minBlank 2 with
                // hasAlpha gives posX 2, firstBlank 2, rightBlank 1 and lastBlank 1, so a 100x80
                // image becomes 97x77. With minBlank 0 the output instead grows by one row and one
                // column.
                width2 = 0; /*横に何か文字が入っているか*/
                height2 = 0;
                if (hasAlpha)
                {
                    if (lastBlank > 0)
                    {
                        lastBlank--;
                    }
                    else
                    {
                        height2 = 1;
                    }
                    if (rightBlank > 0)
                    {
                        rightBlank--;
                    }
                    else
                    {
                        width2 = 1;
                    }
                }

                // Sized for a full row plus the possible extra column, as in png2jpg.
                byte[] ra = new byte[width + width2];

                // Truncates any existing alpha file.
                ra_file = new FileStream(alphafilename, FileMode.Create,FileAccess.Write);

                //alpha出力
                if (height2 != 0)
                {
                    for (x = 0; x < (width + width2); x++)
                    {
                        ra[x] = 0;
                    }
                    // The added zero row goes first, so it becomes the bottom row in the bottom-up
                    // file.
                    ra_file.Write(ra, 0, (width - posX - rightBlank + width2));
                }
                // Rows from firstBlank up to height - lastBlank - 1 are kept. This range is empty
                // when the margins cover the whole height.
                for (y = height - lastBlank - 1; y >= firstBlank; y--)
                {
                    for (i = 0; i < (width + width2); i++)
                    {
                        ra[i] = 0;
                    }
                    // Copies columns posX to width - rightBlank - 1 into the start of the buffer.
                    // The extra column, if any, stays 0 from the clearing loop.
                    for (x = posX; x < (width - rightBlank); x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        ra[x - posX] = c.A;
                    }
                    // The row length always equals the width of the JPEG and the BMP.
                    ra_file.Write(ra, 0, (width - posX - rightBlank + width2));
                }

                //一枚目のbmp
                retbmp2 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g2 = Graphics.FromImage(retbmp2);//縮小後のBitmapを作成
                // A same-size copy of the equally trimmed area, with no scaling.
                Rectangle srcRect = new Rectangle(posX, firstBlank, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//元の画像の比率
                Rectangle dstRect = new Rectangle(0, 0, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//縮小後の画像の比率
                g2.DrawImage(bmp, dstRect, srcRect, GraphicsUnit.Pixel);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成

                EncoderParameters ep = new EncoderParameters(1);//画質を指定するオブジェクトを作成
                EncoderParameter qp = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);//画質を設定する
                ep.Param[0] = qp;//EncoderParameterオブジェクトに追加する
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");//JPEGコーデック情報を取得する
                // The JPEG quality is the value parsed and range-checked at the start.
                retbmp2.Save(jpegfilename, ici, ep);//JPEG形式で画像を保存する

                //二枚目
                retbmp3 = new Bitmap(width + width2, height + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                // A full-size canvas with room for the extra row and column, holding the flattened
                // original.
                g3 = Graphics.FromImage(retbmp3);//縮小後のBitmapを作成
                g3.DrawImage(bmp, 0, 0);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成

                // Same size as the JPEG, so the BMP and the alpha bytes line up with it.
                retbmp4 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2, PixelFormat.Format24bppRgb);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g4 = Graphics.FromImage(retbmp4);//縮小後のBitmapを作成
                // As in png2jpg, the cropped region is cut out of retbmp3 one to one.
                g4.DrawImage(retbmp3, new Rectangle(0, 0, width - posX - rightBlank, height - firstBlank - lastBlank), new Rectangle(posX, firstBlank, width - posX - rightBlank, height - firstBlank - lastBlank), GraphicsUnit.Pixel);//→出力ではalpha分が付かないため次の拡大が可能
                // Overwrites the full-size BMP written near the start.
                retbmp4.Save(bmpfilename, ImageFormat.Bmp);

                // The final size written to the result file. Its product equals the byte count of
                // the alpha file.
                int width3 = width - posX - rightBlank + width2;
                int height3 = height - firstBlank - lastBlank + height2;

                //↓Linux版の同様タグ部に合わせて出力
                sw = new System.IO.StreamWriter(resultfile, false, System.Text.Encoding.GetEncoding("shift_jis"));
                // Width, then height, each with a bare "\n", in Shift_JIS. The file is flushed
                // when the finally block closes the writer.
                sw.Write(width3.ToString() + "\n");
                sw.Write(height3.ToString() + "\n");
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("png2jpg3");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                // Every created object is released, on success and on failure alike.
                if (bmp != null) bmp.Dispose();
                if (retbmp != null) retbmp.Dispose();
                if (retbmp2 != null) retbmp2.Dispose();
                if (retbmp3 != null) retbmp3.Dispose();
                if (retbmp4 != null) retbmp4.Dispose();
                if (g != null) g.Dispose();
                if (g2 != null) g2.Dispose();
                if (g3 != null) g3.Dispose();
                if (g4 != null) g4.Dispose();
                if (ra_file != null) ra_file.Close();
                if (sw != null) sw.Close();
            }
        }/*end private static int png2jpg3(string inputfilename, string jpegfilename, string alphafilename, string squality, string bmpfilename, string resultfile)*/


        /// <summary>
        /// The PNG-only form of png2jpg3. It trims the smallest of the four margins equally from
        /// every side, applies the one-pixel adjustment, and saves a 32-bit ARGB PNG that keeps
        /// transparency. Returns 0 or, on any exception, 1.
        /// </summary>
        private static int png2png3(string inputfilename, string outputfilename)
        {
            /*png入力、png出力*/
            int firstBlank;
            bool inFirstBlank;
            int width;   //画素数
            int rowBlank;       //縦に濃くない列
            int x, y;
            int lastBlank = 0;
            int posX = 0;    //縦に濃くない列
            bool inLastBlank;

            Bitmap bmp = null;
            Bitmap retbmp3 = null;
            Graphics g3 = null;

            int height;    //画素数
            int rightBlank = 0;    //右側の縦に濃くない列
            int minBlank;
            bool hasAlpha;

            try
            {
                bmp = new Bitmap(inputfilename); //画像を読み込む
                width = bmp.Width; //画像の幅を取得
                height = bmp.Height; //画像の高さを取得

                // Marks the image as having transparency if any pixel's alpha is below 255.
                hasAlpha = false;
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 255)
                        {
                            hasAlpha = true;
                        }

                    }
                }

                // The left and top margin scan, as in png2png.
                firstBlank = 0;
                inFirstBlank = true;
                posX = width;
                for (y = 0; y < height; y++)
                {
                    rowBlank = width;
                    for (x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = x;
                            break;
                        }
                    }
                    if (rowBlank < posX)
                    {
                        posX = rowBlank;
                    }
                    if (inFirstBlank)
                    {
                        if (rowBlank == width)
                        {
                            firstBlank++;
                        }
                        else
                        {
                            inFirstBlank = false;
                        }
                    }
                }

                lastBlank = 0;
                inLastBlank = true;
                rightBlank = width;
                // The right and bottom margin scan, as in png2png.
                for (y = height - 1; y >= 0; y--)
                {
                    rowBlank = width;
                    for (x = width - 1; x >= 0; x--)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.A != 0)
                        {
                            rowBlank = width - 1 - x;
                            break;
                        }
                    }
                    if (rowBlank < rightBlank)
                    {
                        rightBlank = rowBlank;
                    }
                    if (inLastBlank)
                    {
                        if (rowBlank == width)
                        {
                            lastBlank++;
                        }
                        else
                        {
                            inLastBlank = false;
                        }
                    }
                }

                // A fully transparent image is kept whole.
                if (firstBlank >= height || posX >= width || lastBlank >= height || rightBlank >= width)
                {
                    posX = 0;
                    firstBlank = 0;
                    rightBlank = 0;
                    lastBlank = 0;
                }

                // Equalizes the margins to the smallest one. Example: margins 6, 4, 9 and 3 all
                // become 3.
                minBlank = posX;
                if (minBlank > rightBlank) minBlank = rightBlank;
                if (minBlank > firstBlank) minBlank = firstBlank;
                if (minBlank > lastBlank) minBlank = lastBlank;
                posX = minBlank;
                rightBlank = minBlank;
                firstBlank = minBlank;
                lastBlank = minBlank;

                int width2 = 0;    //横に何か文字が入っているか
                int height2 = 0;
                // Example: an equal margin of 3 with hasAlpha gives right and bottom margins of 2,
                // so a 50x50 image becomes 45x45.
                if (hasAlpha)
                {
                    if (lastBlank > 0)
                    {
                        lastBlank--;
                    }
                    else
                    {
                        height2 = 1;
                    }
                    if (rightBlank > 0)
                    {
                        rightBlank--;
                    }
                    else
                    {
                        width2 = 1;
                    }
                }

                /*余白削除*/
                retbmp3 = new Bitmap(width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//null入出力Bitmapのサイズ変更後のBitmapを作成
                g3 = Graphics.FromImage(retbmp3);//縮小後のBitmapを作成
                // The source rectangle starts at the equal margin and has the same size as the
                // destination, so no scaling happens.
                Rectangle srcRect3 = new Rectangle(posX, firstBlank, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//元の画像の比率
                Rectangle dstRect3 = new Rectangle(0, 0, width - posX - rightBlank + width2, height - firstBlank - lastBlank + height2);//縮小後の画像の比率
                g3.DrawImage(bmp, dstRect3, srcRect3, GraphicsUnit.Pixel);//元の画像を描画、GDIでalphチャンネルつけて読まれるので剥がした画像を作成

                // Saved explicitly as PNG, so alpha is preserved in the output.
                retbmp3.Save(outputfilename, ImageFormat.Png);

                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("png2png3");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                if (bmp != null) bmp.Dispose();
                if (retbmp3 != null) retbmp3.Dispose();
                if (g3 != null) g3.Dispose();
            }
        }/*end private static int png2png3(string inputfilename, string outputfilename)*/


        /// <summary>
        /// Scales an image by sscale / 10000, so 10000 means unchanged and 5000 means half size. A
        /// scale of 0 or 10000 copies the file byte for byte, overwriting the output. Returns 0 on
        /// success or a copy, and 1 on any exception.
        /// </summary>
        private static int pngresize(string inputfilename, string outputfilename, string sscale)
        {
            /*大きさを変更します*/

            int widthdst, heightdst;
            Bitmap bmp = null;
            Bitmap retbmp = null;
            Graphics g = null;

            try
            {
                // A non-numeric scale throws here and is reported through the catch, which returns
                // 1.
                int scale = int.Parse(sscale);

                if (scale == 0)
                {
                    // Scale 0 is treated like 10000: the output is an exact copy, not an empty
                    // image.
                    File.Copy(inputfilename, outputfilename, true);
                    return 0;
                }
                if (scale == 10000)
                {
                    File.Copy(inputfilename, outputfilename, true);
                    return 0;
                }

                /*たまに画像を読み込まないのでスケールをそのままにするか確保するか*/
                bmp = new Bitmap(inputfilename);

                int width = bmp.Width; //画像の幅を取得
                int height = bmp.Height; //画像の高さを取得
                // A zero-sized bitmap cannot be scaled, so the input is copied unchanged instead.
                if (width == 0 || height == 0)
                {
                    File.Copy(inputfilename, outputfilename, true);
                    return 0;
                }

                // Integer division truncates. Example: width 641 at scale 5000 gives 320.
                widthdst = width * scale / 10000;
                heightdst = height * scale / 10000;
                // Very small scales that round a side down to 0 are raised to 1 pixel, so the
                // Bitmap constructor gets a valid size. A negative scale still gives a negative
                // size, which throws and returns 1.
                if (widthdst == 0) widthdst = 1;
                if (heightdst == 0) heightdst = 1;

                retbmp = new Bitmap(widthdst, heightdst);
                g = Graphics.FromImage(retbmp);
                // Bicubic interpolation applies to both shrinking and enlarging.
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, 0, 0, widthdst, heightdst);
                // Save without a format chooses the encoder from the bitmap's own raw format, not
                // from the extension of outputfilename. For a bitmap created in memory, GDI+ falls
                // back to PNG.
                retbmp.Save(outputfilename);

                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("pngresize");
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
                return 1;
            }
            finally
            {
                // Releases the loaded and scaled bitmaps and the Graphics object. The early copy
                // paths create none of them, so the null checks skip those.
                if (bmp != null) bmp.Dispose();
                if (retbmp != null) retbmp.Dispose();
                if (g != null) g.Dispose();
            }
        }/*private static int pngresize(string inputfilename,string outputfilename,string sscale)*/

    }
}
