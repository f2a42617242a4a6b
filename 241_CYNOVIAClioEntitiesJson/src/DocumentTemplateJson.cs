/*
 * Template file metadata with id references to its category and last editor; its debugger display
 * shows the file name and the size in kilobytes.
 */
using static System.Data.IdRecordType;

namespace CYNOVIA.Clio.Entities.Json;

public record DocumentTemplateJson :
    JsonBase<long, DocumentTemplateJson>
{
    public required long Size { get; init; }

    public required String Content_Type { get; init; }

    public required String FileName { get; init; }

    public required IdReferenceJson<long, DocumentCategoryJson> Document_Category { get; init; }

    public required IdReferenceJson<long, UserJson> Last_Modified_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.FileName)
            .Postfix.Add($"{this.Size / 1024}kb");
}
