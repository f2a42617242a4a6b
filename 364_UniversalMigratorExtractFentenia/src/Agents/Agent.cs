/*
 * Base for agents that stream records of one type from the legacy database, through
 * `GetItemsAsync`, for subclasses to convert into frames. It also gives them helpers for those
 * conversions: turning a contact id into the cached contact's shared item id, re-rooting document
 * paths, reading file text and building prefixed office ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    // dependencies
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    // base
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

    
    
    protected static string GetContactId(string ContactId, ContactOutlookItemCache Contacts)
    {
        string @out=""; 
        // If the text does not parse as a Guid, the result stays empty.
        if (ContactId.Parse().AsGuid().TryGetValue(out var id)) @out = GetContactId(id, Contacts);
        return @out; 
    }

    /// <summary>
    /// A missing contact gives null, and interpolating null yields an empty string.
    /// </summary>
    protected static string GetContactId(Guid? ContactId, ContactOutlookItemCache Contacts) => $"{Contacts.ById.TryGetValue(ContactId, null)?.SharedItemId}";

    protected static string GetFileName(string FullPath, Include_DocumentContent_RootPath Include_DocumentContent)
    {
        string @out = ""; 
        if (FullPath.IsNotBlank()) {
            // Example: "a/b/c/d.txt" splits to a, b, c, d.txt; skipping two leaves c/d.txt joined
            // under the content root.
            var parts = FullPath.SplitPath(StringSplitOptions.RemoveEmptyEntries).Skip(2).ToList(); 
            @out = Include_DocumentContent.JoinPath(parts);
        }
        return @out;

    }

    protected static string GetFileContent(string FileName)
    {
        string @out = ""; 
        if (FileName.IsNotBlank())
        {
            // A missing file yields an empty string rather than an exception.
            if (File.Exists(FileName)) @out = File.ReadAllText(FileName); 
        }

        return @out; 
    }

    protected static string GetInvalidNoteComment(string SourceFile) 
        => InvalidNoteComment + SourceFile;

    /// <summary>
    /// A null id interpolates as empty before the prefix is added.
    /// </summary>
    protected string GetOfficeId(Guid? Id) => Frame.PrefixId(OfficePacket.ModelType, $"{Id}");
}
