/*
 * Holds the settings of one extraction run as init-only properties, fixed once the record is built
 * and only read after that. InvokeAsync is the way in: it passes this record to a new
 * MigrationEngine, which reads the settings and yields the results. Because this is a record, a
 * with expression gives a changed copy and leaves the original's properties as they were.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer;

/// <summary>
/// Options for one extraction run against the case-management web API: how to sign in, and which
/// record kinds to extract. A setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
    : ExtractorEngineOptionsBase
{
    /// <summary>
    /// Each way of signing in has its own property, and this record has no rule for choosing among
    /// them when several are set.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Browser Authorization_Browser { get; init; }

    public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

    public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }

    /// <summary>
    /// Every Include_ property has its own type, so one option cannot be assigned to another
    /// option's property.
    /// </summary>
    public Include_User Include_User { get; init; }

    public Include_ContactCategory Include_ContactCategory { get; init; }

    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Include_ContactNote Include_ContactNote { get; init; }

    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Include_MatterNote Include_MatterNote { get; init; }

    public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

    /// <summary>
    /// Document categories can also come out as tags, and Include_Tag controls those on its own;
    /// turning this option off does not stop them.
    /// </summary>
    public Include_DocumentCategory Include_DocumentCategory { get; init; }

    public Include_DocumentFolder Include_DocumentFolder { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

    /// <summary>
    /// The document walk checks this with Includes_Current before it emits a file's current content
    /// as a version with its display order.
    /// </summary>
    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    public Include_TaskEntry Include_TaskEntry { get; init; }

    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

    public Include_Reminder Include_Reminder { get; init; }

    public Include_ReminderParticipatingUser Include_ReminderParticipatingUser { get; init; }

    public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { get; init; }

    /// <summary>
    /// For each document category this emits a tag packet with the category's id, even when
    /// Include_DocumentCategory is off.
    /// </summary>
    public Include_Tag Include_Tag { get; init; }

    /// <summary>
    /// For each category on a document file, the document walk emits one link, and its id combines
    /// the file id with the tag id.
    /// </summary>
    public Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { get; init; }

    public Include_NoteCategory Include_NoteCategory { get; init; }

    public Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { get; init; }

    public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }

    /// <summary>
    /// A CSV of the matters to extract the documents of; without one every matter's documents are.
    /// </summary>
    public Filter_Ids_FromCsv_CachePath<MatterPacket> Filter_MatterIds_FromCsv { get; init; }

    /// <summary>
    /// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
    {
        // Every call builds its own engine and passes it this record by reference, so no engine is
        // kept on the options between runs.
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
