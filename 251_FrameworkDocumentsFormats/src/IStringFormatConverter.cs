/*
 * Contract for converters that return text, read from a stream, a string with optional encoding,
 * bytes or a file name.
 */
using System.IO;
using System.Text;

namespace Framework.Documents.Formats {
    public interface IStringFormatConverter {
        string ConvertFromStream(Stream Input);
        string ConvertFromContent(string Input, Encoding Encoding = null);
        string ConvertFromContent(byte[] Input);
        string ConvertFromFileName(string Input);
    }
}
