/*
 * Defaults for text output: CRLF line breaks and a page-separator format with one {0} slot. Also a
 * contract for converters that write to a stream from a stream, text, bytes or a file name.
 */
using System.IO;
using System.Text;

namespace Framework.Documents.Formats {
    public static class ConvertToTextDefaults {
        public const string
        LinesSeparator = "\r\n",
        PagesSeparator = "----------- Page{0} ------------";
    }
    public interface
    IStreamFormatConverter {
        void ConvertFromStream(Stream Input, Stream Output);
        void ConvertFromContent(string Input, Stream Output, Encoding Encoding = null);
        void ConvertFromContent(byte[] Input, Stream Output);
        void ConvertFromFileName(string Input, Stream Output);
    }
}
