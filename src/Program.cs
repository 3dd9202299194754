/*
 * Renders a range of pages from back.pdf in the working directory to image files through
 * PDFRender4NET. Main reads a zoom code and a page range from the command line and hands them to
 * PdfToPng. PdfToPng maps the code to a render size, clamps and orders the page range, then
 * renders, saves and disposes one page at a time.
 */
using System;
using System.Text;
using O2S.Components.PDFRender4NET;
using System.Drawing.Imaging;

namespace pdftoimage
{
    class Program
    {
        static void Main(string[] args)
        {
            // Makes the code-page encodings available to Encoding lookups before the PDF is
            // opened.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // args[0] is the zoom code, args[1] the first page and args[2] the last page; non-numeric
            // text makes Convert throw.
            int zoomCode = Convert.ToInt32(args[0]);
            int startPageNum = Convert.ToInt32(args[1]);
            int endPageNum = Convert.ToInt32(args[2]);

            // With "./" and "back", page 3 is saved as "./3back.Png".
            PdfImageExporter.PdfToPng("back.pdf", "./", "back", startPageNum, endPageNum, ImageFormat.Png, zoomCode);
        }
    }

    class PdfImageExporter
    {

        //参数1：pdf文件输入路径
        //参数2：图片输出路径
        //参数3：图片名称
        //参数4：起始页码
        //参数5：结束页码
        //参数6：图片格式
        public static void PdfToPng(string pdfInputPath, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat, int zoomCode)
        {
            PDFFile pdfFile = PDFFile.Open(pdfInputPath);
            // Codes outside 0 to 7 keep this default, so zoomCode 9 renders at 100.
            float size = 100F;
            if (zoomCode == 0)
            {
                size = 100F;
            }
            else if (zoomCode == 1)
            {
                size = 25F;
            }
            else if (zoomCode == 2)
            {
                size = 50F;
            }
            else if (zoomCode == 3)
            {
                size = 75F;
            }
            else if (zoomCode == 4)
            {
                size = 150F;
            }
            else if (zoomCode == 5)
            {
                size = 200F;
            }
            else if (zoomCode == 6)
            {
                size = 400F;
            }
            else if (zoomCode == 7)
            {
                size = 800F;
            }

            if (!System.IO.Directory.Exists(imageOutputPath))
            {
                System.IO.Directory.CreateDirectory(imageOutputPath);
            }
            // A zero or negative page is page 1.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum <= 0)
            {
                endPageNum = 1;
            }
            // A page beyond the document is cut to its final page.
            if (endPageNum > pdfFile.PageCount)
            {
                endPageNum = pdfFile.PageCount;
            }
            if (startPageNum > pdfFile.PageCount)
            {
                startPageNum = pdfFile.PageCount;
            }
            // After clamping, a reversed range is swapped rather than rejected, so start 5 and end
            // 2 render pages 2 to 5.
            if (startPageNum > endPageNum)
            {
                int tempPageNum = startPageNum;
                startPageNum = endPageNum;
                endPageNum = tempPageNum;
            }
            for (int i = startPageNum; i <= endPageNum; i++)
            {
                // The library takes a zero-based page index, so page i is index i - 1.
                System.Drawing.Bitmap bitmap = pdfFile.GetPageImage(i - 1, size);
                // The parts are joined with no separator, so imageOutputPath must end in one.
                bitmap.Save(imageOutputPath + i.ToString() + imageName + "." + imageFormat.ToString(), imageFormat);
                // Each bitmap is released before the next page is rendered.
                bitmap.Dispose();
            }
            pdfFile.Dispose();
        }
    }
}
