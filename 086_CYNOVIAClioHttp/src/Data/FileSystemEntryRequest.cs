/*
 * Holds the Optional fields of a file system entry request. FolderRequest reuses the base class
 * content and adds the parent type, so a folder body is the base body plus one key.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;
public partial class FileSystemEntryRequest : RequestBase
{
    protected override object GetNextContent() => GetBaseContent();
    public Optional<long?> Parent_Id { get; set; } = new();
    public Optional<long?> Document_Category_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Received_At { get; set; } = new();
    public Optional<string> Name { get; set; } = new();
    public Optional<bool?> Restore { get; set; } = new();
    public Optional<List<ExternalPropertyRequest>> External_Properties { get; set; } = new();
    public Optional<string> Author { get; set; } = new();
}

public class FolderRequest : FileSystemEntryRequest
{
    protected override object GetNextContent()
    {
        External_Properties
            .Convert<ExternalPropertyRequest>()
            ;
        // The key parent.type contains a dot and is passed to AddProperty as written.
        return GetBaseContent()
            .AddProperty(Parent_Type, "parent.type")
            ;
    }
    public Optional<FileSystemEntryParentType> Parent_Type { get; set; } = new();
}
