/*
 * Builds a legacy database view whose extraction sources come from one registration per legacy
 * record type. Each registration pairs the required, init-only schema detector with that type's
 * static ListAsync. The public listing methods read custom field definitions and record relations
 * straight from the base class connection. They pass along its connection string and connection
 * type together with the detector's value, so the detector must be assigned before any of them
 * run. ListRelatedEntityAsync joins the automatic and explicit relation listings into one stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

#nullable enable

namespace UniversalMigrator.Extract.TimeMatters;

/// <summary>
/// Represents legacy database.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
    /// <summary>
    /// Schema detector to use internally.
    /// </summary>
    public required LegacyDatabasePopularSchemaDetector SchemaDetector { protected get; init; }

    /// <summary>
    /// Returns tables expected in database to invoke extractor on.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources()
    {
        // A new invokers collection is created on every call, so registrations never carry over
        // between calls and each result holds exactly the twenty-two record types added below.
        var result = new LegacyDatabaseInvokers();
        // Each Add call is keyed by its generic record type and receives the same SchemaDetector
        // instance along with that type's ListAsync method group. Reading is therefore deferred
        // until the base class invokes the source, rather than happening here.
        result.Add<Legacy.Activity>(SchemaDetector, Legacy.Activity.ListAsync);
        result.Add<Legacy.ActivityCategory>(SchemaDetector, Legacy.ActivityCategory.ListAsync);
        result.Add<Legacy.CalendarEntry>(SchemaDetector, Legacy.CalendarEntry.ListAsync);
        result.Add<Legacy.BillingConfig>(SchemaDetector, Legacy.BillingConfig.ListAsync);
        result.Add<Legacy.Code>(SchemaDetector, Legacy.Code.ListAsync);
        result.Add<Legacy.Contact>(SchemaDetector, Legacy.Contact.ListAsync);
        result.Add<Legacy.Document>(SchemaDetector, Legacy.Document.ListAsync);
        result.Add<Legacy.EmailCommunication>(SchemaDetector, Legacy.EmailCommunication.ListAsync);
        result.Add<Legacy.EmailCommunicationAttachment>(SchemaDetector, Legacy.EmailCommunicationAttachment.ListAsync);
        result.Add<Legacy.EmailCommunicationAttachmentLink>(SchemaDetector, Legacy.EmailCommunicationAttachmentLink.ListAsync);
        result.Add<Legacy.EmailCommunicationMatterLink>(SchemaDetector, Legacy.EmailCommunicationMatterLink.ListAsync);
        result.Add<Legacy.Invoice>(SchemaDetector, Legacy.Invoice.ListAsync);
        result.Add<Legacy.Matter>(SchemaDetector, Legacy.Matter.ListAsync);
        result.Add<Legacy.MatterStage>(SchemaDetector, Legacy.MatterStage.ListAsync);
        result.Add<Legacy.Note>(SchemaDetector, Legacy.Note.ListAsync);
        result.Add<Legacy.PhoneCommunication>(SchemaDetector, Legacy.PhoneCommunication.ListAsync);
        result.Add<Legacy.PostalMailCommunication>(SchemaDetector, Legacy.PostalMailCommunication.ListAsync);
        result.Add<Legacy.Preference>(SchemaDetector, Legacy.Preference.ListAsync);
        result.Add<Legacy.Staff>(SchemaDetector, Legacy.Staff.ListAsync);
        result.Add<Legacy.StaffGroupMember>(SchemaDetector, Legacy.StaffGroupMember.ListAsync);
        result.Add<Legacy.TaskEntry>(SchemaDetector, Legacy.TaskEntry.ListAsync);
        result.Add<Legacy.User>(SchemaDetector, Legacy.User.ListAsync);
        // To pull another legacy table into extraction, add one more Add line of the same shape
        // before this return; the base class only sees types registered in this collection.
        return result;
    }

    /// <summary>
    /// Lists all property config for specific <paramref name="Table"/>.
    /// </summary>
    public IAsyncEnumerable<Legacy.CustomFieldDefinition> ListPropertyConfigAsync(string Table, CancellationToken Token = default)
        => Legacy.CustomFieldDefinition.ListAsync(Connection.ConnectionString, Connection.ConnectionType, SchemaDetector.Value, Table, Token);

    /// <summary>
    /// Lists all relation config between categories.
    /// </summary>
    public IAsyncEnumerable<Legacy.AutomaticRelatedEntity> ListAutomaticRelatedEntityAsync(string? PrimaryRecordType, string? RelatedRecordType, bool? Bidirectional = default, CancellationToken Token = default)
        => Legacy.AutomaticRelatedEntity.ListAsync(Connection.ConnectionString, Connection.ConnectionType, SchemaDetector.Value, PrimaryRecordType, RelatedRecordType, Bidirectional, Token);

    /// <summary>
    /// Lists all record relation defined explicitly.
    /// </summary>
    public IAsyncEnumerable<Legacy.SpecificRelatedEntity> ListSpecificRelatedEntityAsync(string? PrimaryRecordType, string? RelatedRecordType, bool? Bidirectional = default, CancellationToken Token = default)
        => Legacy.SpecificRelatedEntity.ListAsync(Connection.ConnectionString, Connection.ConnectionType, SchemaDetector.Value, PrimaryRecordType, RelatedRecordType, Bidirectional, Token);

    /// <summary>
    /// Lists all record relation.
    /// </summary>
    public async IAsyncEnumerable<Legacy.RelatedEntity> ListRelatedEntityAsync(string? PrimaryRecordType, string? RelatedRecordType, bool? Bidirectional = default, CancellationToken Token = default)
    {
        // Automatic relations are yielded in full first, then explicit ones, with both listings
        // given the same filters and token. Nothing is deduplicated, so a relation present in both
        // listings appears twice. If the consumer stops early, the explicit listing is never
        // enumerated.
        foreach (IAsyncEnumerable<Legacy.RelatedEntity> i in new IAsyncEnumerable<Legacy.RelatedEntity>[] {
            Legacy.AutomaticRelatedEntity.ListAsync(Connection.ConnectionString, Connection.ConnectionType, SchemaDetector.Value, PrimaryRecordType, RelatedRecordType, Bidirectional, Token),
            Legacy.SpecificRelatedEntity.ListAsync(Connection.ConnectionString, Connection.ConnectionType, SchemaDetector.Value, PrimaryRecordType, RelatedRecordType, Bidirectional, Token) })
        await foreach (Legacy.RelatedEntity j in i.DefaultAwait())
            yield return j;
    }
}
