/*
 * Immutable record holding the optional extra settings of a custom field; every member is nullable
 * so absent values stay null, and its debugger display extends the base one with the subject.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

using System.Collections.Immutable;

public record CustomFieldDefinitionJsonDetails : JsonBase
{
    public object? AutoFolderPathList { get; init; }
    public ImmutableArray<object>? AutoHashtags { get; init; }
    public long? MultipleChoiceDisplayType { get; init; }
    public string? To { get; init; }
    public string? Cc { get; init; }
    public string? Subject { get; init; }
    public string? Body { get; init; }
    public string? Title { get; init; }
    public string? Link { get; init; }
    public bool? OpenInNewTab { get; init; }
    public string? Icon { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Subject is appended after whatever the base builder has already added.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

}
