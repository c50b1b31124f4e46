/*
 * Runs the fentaren program end to end by calling its entry point through reflection with
 * command-line style arguments, on images drawn into a temporary folder, then checks the sizes,
 * pixels, alpha bytes and size text it writes. The first argument picks a mode: 0, 2 and 3 write a
 * JPEG, a raw alpha file, a BMP and a text file; 1 and 4 write a PNG; 5 resizes a PNG; 6 stretches
 * an image into a JPEG. Most expected numbers are traced from the margins around the drawn red
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

namespace fentaren.Tests
{
    /// <summary>
    /// Runs fentaren through its Main with a user's arguments, on images drawn here, and reads
    /// back what it writes. No test takes a path that reaches MessageBox.Show.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique, so tests cannot see each other's files; xUnit builds a
        /// new instance per test, so each test gets its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "fentaren-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive, so it removes every output a test wrote; it needs all
            // bitmaps opened on those files to be disposed first.
            Directory.Delete(dir, true);
        }

        string F(string name)
        {
            return Path.Combine(dir, name);
        }

        static void Run(params string[] args)
        {
            // The args array is wrapped in an object array so Main receives it as its one string[]
            // parameter rather than each string as a separate argument.
            Assembly.Load("fentaren").EntryPoint.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// A transparent PNG with an opaque red rectangle.
        /// </summary>
        string Png(int width, int height, Rectangle opaque)
        {
            // Every call writes the same in.png, so a later call overwrites an image an earlier
            // call returned.
            string path = F("in.png");
            using (Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Transparent);
                    g.FillRectangle(Brushes.Red, opaque);
                }
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// 100x80, opaque from x 10 to 79 and y 8 to 69 (margins: left 10, top 8, right 20,
        /// bottom 10).
        /// </summary>
        string ReferencePng()
        {
            return Png(100, 80, new Rectangle(10, 8, 70, 62));
        }

        /// <summary>
        /// Runs mode 0, 2 or 3 into o.jpg, o.alpha, o.bmp and o.txt and returns o.txt's text.
        /// </summary>
        string RunJpgMode(string mode, string png)
        {
            Run(mode, png, F("o.jpg"), F("o.alpha"), "80", F("o.bmp"), F("o.txt"));
            // The program writes width and height as digits, each followed by a newline, so the
            // Shift_JIS text compares equal to a plain string.
            return File.ReadAllText(F("o.txt"), Encoding.GetEncoding("shift_jis"));
        }

        static Size SizeOf(string path)
        {
            // Disposing the bitmap releases its hold on the file, so a later run can overwrite it
            // and Dispose can delete the folder.
            using (Bitmap b = new Bitmap(path))
            {
                return b.Size;
            }
        }

        [Fact]
        public void Png2jpgCropsEachMarginByItsOwn()
        {
            // Mode 0 keeps the 70x62 rectangle plus one transparent column and row: 70+1=71 and
            // 62+1=63.
            Assert.Equal("71\n63\n", RunJpgMode("0", ReferencePng()));

            // The alpha file holds one byte per pixel, 71*63 bytes.
            Assert.Equal(71 * 63, new FileInfo(F("o.alpha")).Length);
            using (Bitmap jpg = new Bitmap(F("o.jpg")))
            using (Bitmap bmp = new Bitmap(F("o.bmp")))
            {
                Assert.Equal(new Size(71, 63), jpg.Size);
                Assert.Equal(new Size(71, 63), bmp.Size);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                // The kept transparent corner comes out black in the BMP.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(70, 62).ToArgb());
                // JPEG is lossy, so only thresholds are checked rather than exact colours.
                Assert.True(jpg.GetPixel(0, 0).R > 200);
                Assert.True(jpg.GetPixel(70, 62).R < 60);
            }
        }

        [Fact]
        public void Png2pngCropsAndKeepsAlpha()
        {
            Run("1", ReferencePng(), F("o.png"));

            using (Bitmap b = new Bitmap(F("o.png")))
            {
                Assert.Equal(new Size(71, 63), b.Size);
                Assert.Equal(255, b.GetPixel(0, 0).A);
                // The extra column and row stay fully transparent, which shows that alpha is kept.
                Assert.Equal(0, b.GetPixel(70, 62).A);
            }
        }

        [Fact]
        public void Png2jpg2KeepsTheFullSize()
        {
            Assert.Equal("100\n80\n", RunJpgMode("2", ReferencePng()));

            // Mode 2 does no cropping, so the alpha file has 100*80=8000 bytes.
            Assert.Equal(8000, new FileInfo(F("o.alpha")).Length);
            Assert.Equal(new Size(100, 80), SizeOf(F("o.jpg")));
            Assert.Equal(new Size(100, 80), SizeOf(F("o.bmp")));
        }

        [Fact]
        public void Png2jpg3CropsTheSmallestMarginOnEverySide()
        {
            // The smallest margin is the top one, 8, so 8 is cut from every side: 100-16+1=85 and
            // 80-16+1=65.
            Assert.Equal("85\n65\n", RunJpgMode("3", ReferencePng()));

            Assert.Equal(85 * 65, new FileInfo(F("o.alpha")).Length);
            Assert.Equal(new Size(85, 65), SizeOf(F("o.jpg")));
            using (Bitmap bmp = new Bitmap(F("o.bmp")))
            {
                Assert.Equal(new Size(85, 65), bmp.Size);
                // 10-8 leaves two black columns at the left, so red starts at x 2 in row 0, since
                // the top margin is fully cut.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(1, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(2, 0).ToArgb());
            }
        }

        [Fact]
        public void Png2png3CropsTheSmallestMarginOnEverySide()
        {
            Run("4", ReferencePng(), F("o.png"));

            Assert.Equal(new Size(85, 65), SizeOf(F("o.png")));
        }

        [Fact]
        public void CropKeepsAnOpaqueImageAndGrowsATransparentOne()
        {
            string opaque = Png(40, 30, new Rectangle(0, 0, 40, 30));
            Assert.Equal("40\n30\n", RunJpgMode("0", opaque));
            Assert.Equal(40 * 30, new FileInfo(F("o.alpha")).Length);
            Run("1", opaque, F("o.png"));
            Assert.Equal(new Size(40, 30), SizeOf(F("o.png")));

            // With nothing opaque, the cropped size still grows by one in each direction, giving
            // 41x31.
            string transparent = Png(40, 30, Rectangle.Empty);
            Assert.Equal("41\n31\n", RunJpgMode("0", transparent));
            Assert.Equal(41 * 31, new FileInfo(F("o.alpha")).Length);
            Run("1", transparent, F("o.png"));
            Assert.Equal(new Size(41, 31), SizeOf(F("o.png")));
        }

        [Fact]
        public void AlphaRowsRunBottomUp()
        {
            RunJpgMode("0", ReferencePng());

            byte[] alpha = File.ReadAllBytes(F("o.alpha"));
            // The first row is the kept transparent row below the rectangle, the last its top.
            Assert.All(new ArraySegment<byte>(alpha, 0, 71), a => Assert.Equal(0, a));
            // Row 62 is the last row in the file and the top row of the rectangle; its first byte
            // is opaque, and its last byte, in the kept right column, is transparent.
            Assert.Equal(255, alpha[62 * 71]);
            Assert.Equal(0, alpha[62 * 71 + 70]);
        }

        [Fact]
        public void Mode3TrimsTheSmallestMarginWhereMode0TrimsEach()
        {
            // Margins: left 6, top 9, right 3, bottom 12; one pixel stays at the right and bottom.
            string png = Png(60, 50, new Rectangle(6, 9, 51, 29));

            // Mode 0 gives 51+1 by 29+1; mode 3 cuts the right margin, 3, from every side:
            // 60-6+1=55 and 50-6+1=45.
            Assert.Equal("52\n30\n", RunJpgMode("0", png));
            Assert.Equal("55\n45\n", RunJpgMode("3", png));
        }

        [Fact]
        public void PngresizeHalvesAndKeepsAlpha()
        {
            // A scale of 5000 halves 100x80 to 50x40.
            Run("5", ReferencePng(), F("o.png"), "5000");

            using (Bitmap b = new Bitmap(F("o.png")))
            {
                Assert.Equal(new Size(50, 40), b.Size);
                // Pixel (1,1) lies in the transparent margin and pixel (25,20) inside the
                // rectangle.
                Assert.Equal(0, b.GetPixel(1, 1).A);
                Assert.Equal(255, b.GetPixel(25, 20).A);
            }
        }

        [Fact]
        public void Bmp2jpgStretchesToTheGivenSize()
        {
            using (Bitmap b = new Bitmap(64, 48, PixelFormat.Format24bppRgb))
            {
                b.Save(F("in.bmp"), ImageFormat.Bmp);
            }

            // The arguments after the paths are width 32, height 24 and quality 80.
            Run("6", F("in.bmp"), F("o.jpg"), "32", "24", "80");

            Assert.Equal(new Size(32, 24), SizeOf(F("o.jpg")));
        }

        [Fact]
        public void QualityOutside1To100WritesNoFile()
        {
            string png = ReferencePng();
            foreach (string quality in new[] { "0", "101" })
            {
                foreach (string mode in new[] { "0", "2", "3" })
                {
                    Run(mode, png, F("o.jpg"), F("o.alpha"), quality, F("o.bmp"), F("o.txt"));
                }
                Run("6", png, F("o.jpg"), "32", "24", quality);
            }

            // Only the input remains, so none of the runs with quality 0 or 101 wrote even one of
            // their outputs.
            Assert.Equal(new[] { png }, Directory.GetFiles(dir));
        }

        [Fact]
        public void PngresizeCopiesAtScale0And10000()
        {
            string png = ReferencePng();
            byte[] original = File.ReadAllBytes(png);
            foreach (string scale in new[] { "0", "10000" })
            {
                Run("5", png, F(scale + ".png"), scale);

                // At scale 0 and at 10000 the output is byte for byte the input file.
                Assert.Equal(original, File.ReadAllBytes(F(scale + ".png")));
            }
        }
    }
}
