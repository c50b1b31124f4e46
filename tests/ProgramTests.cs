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
        readonly string dir = Path.Combine(Path.GetTempPath(), "fentaren-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string F(string name)
        {
            return Path.Combine(dir, name);
        }

        static void Run(params string[] args)
        {
            Assembly.Load("fentaren").EntryPoint.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// A 100x80 PNG, transparent but for an opaque rectangle from x 10 to 79 and y 8 to 69
        /// (margins: left 10, top 8, right 20, bottom 10).
        /// </summary>
        string ReferencePng()
        {
            string path = F("in.png");
            using (Bitmap b = new Bitmap(100, 80, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Transparent);
                    g.FillRectangle(Brushes.Red, 10, 8, 70, 62);
                }
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        static Size SizeOf(string path)
        {
            using (Bitmap b = new Bitmap(path))
            {
                return b.Size;
            }
        }

        static string Result(string path)
        {
            return File.ReadAllText(path, Encoding.GetEncoding("shift_jis"));
        }

        [Fact]
        public void Png2jpg2KeepsTheFullSize()
        {
            Run("2", ReferencePng(), F("o.jpg"), F("o.alpha"), "80", F("o.bmp"), F("o.txt"));

            Assert.Equal("100\n80\n", Result(F("o.txt")));
            Assert.Equal(8000, new FileInfo(F("o.alpha")).Length);
            Assert.Equal(new Size(100, 80), SizeOf(F("o.jpg")));
            Assert.Equal(new Size(100, 80), SizeOf(F("o.bmp")));
        }

        [Fact]
        public void PngresizeHalvesAndKeepsAlpha()
        {
            Run("5", ReferencePng(), F("o.png"), "5000");

            using (Bitmap b = new Bitmap(F("o.png")))
            {
                Assert.Equal(new Size(50, 40), b.Size);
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

                Assert.Equal(original, File.ReadAllBytes(F(scale + ".png")));
            }
        }
    }
}
