using System.Text;
using System.Text.RegularExpressions;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Reads the PDF/A conformance a PDF declares in its XMP metadata (pdfaid:part and pdfaid:conformance).
    /// </summary>
    internal static class Pdfa
    {
        private static readonly Regex PartPattern = new Regex(@"pdfaid:part\s*(=\s*[""'](?<v>\d)[""']|>\s*(?<v>\d)\s*<)", RegexOptions.Compiled);
        private static readonly Regex ConformancePattern = new Regex(@"pdfaid:conformance\s*(=\s*[""'](?<v>[ABUabu])[""']|>\s*(?<v>[ABUabu])\s*<)", RegexOptions.Compiled);

        /// <summary>
        /// The PDF/A format of the file, or null if it is no PDF or declares none that <see cref="PdfaFormats"/> knows.
        /// </summary>
        public static PdfaFormats? GetPdfaVersion(byte[] data)
        {
            if (data == null || data.Length < 5)
            {
                return null;
            }

            string text = Encoding.Latin1.GetString(data);
            if (!text.StartsWith("%PDF"))
            {
                return null;
            }

            Match part = PartPattern.Match(text);
            Match conformance = ConformancePattern.Match(text);
            if (!part.Success || !conformance.Success)
            {
                return null;
            }

            switch (part.Groups["v"].Value + conformance.Groups["v"].Value.ToUpperInvariant())
            {
                case "1A": return PdfaFormats.PDF1A;
                case "1B": return PdfaFormats.PDF1B;
                case "2A": return PdfaFormats.PDF2A;
                case "2B": return PdfaFormats.PDF2B;
                case "2U": return PdfaFormats.PDF2U;
                case "3A": return PdfaFormats.PDF3A;
                case "3B": return PdfaFormats.PDF3B;
                case "3U": return PdfaFormats.PDF3U;
                default: return null;
            }
        }
    }
}
