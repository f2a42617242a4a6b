/*
 * Builds a multipart form body for an import request. RequestBase subclasses produce an
 * ExpandoObject instead, so this class implements ICustomContent for MultipartFormDataContent
 * directly. Each Optional member adds a form part only when GetValue reports a value. File parts
 * are byte content with a file name, and enum parts are lower case strings, all under data[...]
 * field names.
 */
using System.Data;
using System.Net.Http;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class ImportDetailRequest
    : ICustomContent<MultipartFormDataContent>
{
    object? ICustomContent<MultipartFormDataContent>.GetNextContent() => ToMultipartContent();
    /// <summary>
    /// Returns a new MultipartFormDataContent on every call; it is IDisposable, so the caller must
    /// dispose it along with the parts added to it.
    /// </summary>
    public MultipartFormDataContent ToMultipartContent()
    {
        var content = new MultipartFormDataContent();
        if (DataFile_Content.GetValue(out var bytes))
        {
            var httpContent = new ByteArrayContent(bytes);
            // The candidate names are the caller's DataFile_FileName and then the default
            // MyFile.csv, passed through WhereIsNotBlank and Coalesce to pick one.
            var fileName = new[]
                {
                    DataFile_FileName.Value,
                    "MyFile.csv",
                }
                .WhereIsNotBlank()
                .Coalesce()
                ;
            content.Add(
                content: httpContent,
                name: $"data[data_file]",
                fileName: fileName
            );
        }
        if (DataFile_FileType.GetValue(out var fileType))
        {
            // Interpolation followed by ToLowerInvariant sends an enum member named, say, Csv as
            // csv.
            content.Add(new StringContent($"{fileType}".ToLowerInvariant()), "data[file_type]");
        }
        if (Importer_Type.GetValue(out var importerType))
        {
            content.Add(new StringContent($"{importerType}".ToLowerInvariant()), "data[importer_type]");
        }
        if (Source.GetValue(out var source))
        {
            content.Add(new StringContent($"{source}".ToLowerInvariant()), "data[source]");
        }
        if (DataFile_FileType.GetValue(out var importTypeOutput))
        {
            content.Add(
                content: new StringContent($"{importTypeOutput}".ToLowerInvariant()),
                name: $"data[file_type]"
            );
        }
        if (MappingFile_Content.GetValue(out var mappingFile))
        {
            var httpContent = new ByteArrayContent(mappingFile);
            // Same naming as the data file part, with MyFile.json as the default.
            var fileName = new[]
                {
                    MappingFile_FileName.Value,
                    "MyFile.json",
                }
                .WhereIsNotBlank()
                .Coalesce()
                ;
            content.Add(
                content: httpContent,
                name: $"data[mapping_file]",
                fileName: fileName
            );
        }
        return content;
    }
    public Optional<string> DataFile_FileName { get; set; } = new();
    public Optional<byte[]> DataFile_Content { get; set; } = new();
    public Optional<ImportDetailFileType> DataFile_FileType { get; set; } = new();
    public Optional<ImportDetailImporterType> Importer_Type { get; set; } = new();
    public Optional<string> MappingFile_FileName { get; set; } = new();
    public Optional<byte[]> MappingFile_Content { get; set; } = new();
    public Optional<ImportDetailSource> Source { get; set; } = new();
    public Optional<string> SpecializedMapping { get; set; } = new();
}
