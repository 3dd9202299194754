using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

namespace pdftoimage.Tests
{
    public class ProgramTests
    {
        // Runs Main in a fresh folder holding the sample as back.pdf and gives the sizes of pages 1 and 2.
        private static string Run(params string[] args)
        {
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "sample.pdf"), "back.pdf");
            Assembly.Load("pdftoimage").EntryPoint.Invoke(null, new object[] { args });
            using (Bitmap one = new Bitmap("1back.Png"))
            using (Bitmap two = new Bitmap("2back.Png"))
            {
                return one.Size + " " + two.Size;
            }
        }

        [Fact]
        public void SavesEachPageAsPngDrawnOnWhite()
        {
            Assert.Equal("{Width=200, Height=100} {Width=100, Height=200}", Run("0", "1", "2"));
            using (Bitmap page = new Bitmap("1back.Png"))
            {
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(50, 50).ToArgb());
            }
        }

        [Fact]
        public void AppliesZoomCodesAndPageRules()
        {
            // Code 2 is 50%; page 0 starts at 1 and page 9 is cut to the last page.
            Assert.Equal("{Width=100, Height=50} {Width=50, Height=100}", Run("2", "0", "9"));
            // An unknown code keeps 100%, and a reversed range is swapped.
            Assert.Equal("{Width=200, Height=100} {Width=100, Height=200}", Run("9", "2", "1"));
            // Both ends are clamped before the swap, so 5 and 0 export pages 1 to 2.
            Assert.Equal("{Width=200, Height=100} {Width=100, Height=200}", Run("0", "5", "0"));
        }
    }
}
