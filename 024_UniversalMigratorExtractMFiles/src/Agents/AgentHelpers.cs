/*
 * Builds the string ids used for migration frames from M-Files API JSON objects, tagging each with
 * a kind word ("object", "property", "objectType", "valuelist", "user", "file") through
 * Frame.AggregateId or Frame.PrefixId. Each JSON overload reads its numbers null-safely and passes
 * them to a long? overload, which returns an empty string when a required part is null. It also
 * builds the errors for value list items that lack a display id or a name.
 */
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles.Agents;

internal static class AgentHelpers
{
    /// <summary>
    /// An object is keyed by its version's type id and id, so a null Input, Version or either field
    /// gives an empty string.
    /// </summary>
    public static string GetObjectId(ObjectJson? Input) => GetObjectId(Input?.Version?.TypeId, Input?.Version?.Id);

    /// <summary>
    /// A value list item uses its value list id as the type part, so it shares the "object" id
    /// space with objects.
    /// </summary>
    public static string GetObjectId(ValueListItemJson? Input) => GetObjectId(Input?.ValueListId, Input?.Id);

    public static string GetObjectId(LookupJson? Input) => GetObjectId(Input?.ObjectType, Input?.Id);

    /// <summary>
    /// Both parts must be present: (TypeId 0, Id 42) aggregates "object", "0" and "42", while
    /// (null, 42) returns "".
    /// </summary>
    public static string GetObjectId(long? TypeId, long? Id)
    {
        string value = string.Empty;
        if (TypeId is not null && Id is not null)
        {
            value = Frame.AggregateId("object", $"{TypeId}", $"{Id}");
        }
        return value;
    }

    public static string GetPropertyDefinitionId(long? ObjectType, long? PropertyId)
    {
        string value = string.Empty;
        if (ObjectType is not null && PropertyId is not null)
        {
            value = Frame.AggregateId("property", $"{ObjectType}", $"{PropertyId}");
        }
        return value;
    }

    public static string GetObjectDefinitionId(ObjectDefinitionBaseJson? Input) => GetObjectDefinitionId(Input?.Id);

    public static string GetObjectDefinitionId(long? Id) => Frame.PrefixId("objectType", Id);

    public static string GetDocumentCategoryId(ValueListItemJson? Input) => GetDocumentCategoryId(Input?.Id);

    public static string GetDocumentCategoryId(long? Id)
    {
        string value = string.Empty;
        if (Id is not null)
        {
            value = Frame.AggregateId("valuelist", $"{Id}");
        }
        return value;
    }

    public static string GetUserId(ValueListItemJson? Input) => GetUserId(Input?.Id);

    public static string GetUserId(long? Id)
    {
        string value = string.Empty;
        if (Id is not null)
        {
            value = Frame.AggregateId("user", $"{Id}");
        }
        return value;
    }

    public static string GetFileId(FileJson? Input) => GetFileId(Input?.Id);

    public static string GetFileId(long? Id)
    {
        string value = string.Empty;
        if (Id is not null)
        {
            value = Frame.AggregateId("file", $"{Id}");
        }
        return value;
    }

    public static string GetFileVersionId(FileJson? Input) => GetFileVersionId(Input?.Id, Input?.Version);

    public static string GetFileVersionId(long? Id, long? Version)
    {
        string value = string.Empty;
        if (Id is not null && Version is not null)
        {
            // Uses the same "file" tag as GetFileId but adds the version as a third part, so a
            // file and each of its versions get different ids.
            value = Frame.AggregateId("file", $"{Id}", $"{Version}");
        }
        return value;
    }

    public static Exception NoDisplayIdException(ValueListItemJson Input) => new InvalidOperationException($"Value list item {Input.Id} of value list {Input.ValueListId} has no display id.");

    public static Exception NoNameException(ValueListItemJson Input) => new InvalidOperationException($"Value list item {Input.Id} of value list {Input.ValueListId} has no name.");
}
