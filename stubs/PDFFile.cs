// Stand-in for PDFFile of O2S.Components.PDFRender4NET, which no package registry serves.
// It hands reading and rendering the PDF on to Docnet.Core (PDFium).
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile
    {
        private string path;

        public int PageCount { get; private set; }

        public static PDFFile Open(string path)
        {
            using (IDocReader reader = DocLib.Instance.GetDocReader(path, new PageDimensions(1)))
            {
                return new PDFFile { path = path, PageCount = reader.GetPageCount() };
            }
        }

        // size is a zoom percentage: at 100 one PDF point is one pixel.
        public Bitmap GetPageImage(int pageIndex, float size)
        {
            using (IDocReader reader = DocLib.Instance.GetDocReader(path, new PageDimensions(size / 100)))
            using (IPageReader page = reader.GetPageReader(pageIndex))
            using (Bitmap drawn = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), PixelFormat.Format32bppArgb))
            {
                // PDFium draws the page in BGRA on a transparent background; it is laid on white.
                byte[] bgra = page.GetImage();
                BitmapData data = drawn.LockBits(new Rectangle(Point.Empty, drawn.Size), ImageLockMode.WriteOnly, drawn.PixelFormat);
                Marshal.Copy(bgra, 0, data.Scan0, bgra.Length);
                drawn.UnlockBits(data);
                Bitmap bitmap = new Bitmap(drawn.Width, drawn.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(drawn, 0, 0);
                }
                return bitmap;
            }
        }

        public void Dispose()
        {
        }
    }
}
