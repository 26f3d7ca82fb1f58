/*
 * Stand-in for the Pechkin package, which NuGet here does not serve. It hands the HTML to
 * HtmlRenderer.PdfSharp and returns the PDF's bytes.
 */
using System.IO;
using PdfSharp;
using TheArtOfDev.HtmlRenderer.PdfSharp;

namespace Pechkin
{
    public class GlobalConfig
    {
    }

    public class SimplePechkin
    {
        public SimplePechkin(GlobalConfig config)
        {
        }

        public byte[] Convert(string html)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                PdfGenerator.GeneratePdf(html, PageSize.A4).Save(stream);
                return stream.ToArray();
            }
        }
    }
}
