/*
 * Creates a fresh temporary directory, and merges PDF documents page by page with PdfSharp.
 */
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace SYDAFEN.Common.Utility.IO.Files
{
    public static class PdfUtils
    {
        public static string GetTemporaryDirectory()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // GetRandomFileName makes a name without touching the disk. Deleting any file of that
            // name clears the path for CreateDirectory.
            File.Delete(tempDirectory);
            System.IO.Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// Merges two or more PDF files into one.
        /// </summary>
        public static void MergePdfs(string targetPath, params string[] pdfs)
        {
            using (PdfDocument targetDoc = new PdfDocument())
            {
                foreach (string pdf in pdfs)
                {
                    // PdfSharp needs Import mode to copy pages into another document. Pages are
                    // appended in the order the pdfs arguments are given.
                    using (PdfDocument pdfDoc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                    {
                        for (int i = 0;  i < pdfDoc.PageCount; i++)
                        {
                            targetDoc.AddPage(pdfDoc.Pages[i]);
                        }
                    }
                }
                targetDoc.Save(targetPath);
            }
        }
}
}
