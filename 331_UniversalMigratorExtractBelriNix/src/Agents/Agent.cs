/*
 * Reads legacy rows for an extractor agent and maps legacy identifiers, parent references and
 * statuses into the migration's packet vocabulary. Items come from LegacyDb.ListAsync, so LegacyDb
 * must be set before enumeration starts. The static helpers are shared by derived agents: ID
 * helpers pass a raw legacy ID to Frame.PrefixId with a CollisionCategory, and GetParent combines
 * that prefixing with GetParentType to give a matching (Id, Type) pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;
using Frame = UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    /// <summary>
    /// Required init-only dependency, readable only by derived agents; GetItemsAsync reads every
    /// item from it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync (CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    protected static string GetPhoneLogId (string Id)
    {
        return Frame.PrefixId(CollisionCategory.PhoneLog, Id);
    }

    protected static string GetMailLogMId (string Id)
    {
        return Frame.PrefixId(CollisionCategory.MailLogM, Id);
    }

    protected static string GetEmailMId (string Id)
    {
        return Frame.PrefixId(CollisionCategory.EmailM, Id);
    }
    /// <summary>
    /// Only phone log, mail log and email parents get a prefixed ID; every other type keeps its raw
    /// legacy ID.
    /// </summary>
    protected static (string Id, string Type) GetParent (PolymorphicReference Input)
    {
        string id = Input.Id;

        id = Input.Type switch
        {
            ObjectType.PhoneLog => GetPhoneLogId(id),
            ObjectType.MailLogM => GetMailLogMId(id),
            ObjectType.EmailM => GetEmailMId(id),
            _ => id,
        };

        // Worked case: a Matter reference with ID "17" gives ("17", MatterPacket), and a PhoneLog
        // reference gives (its prefixed ID, CommunicationPacket).
        var type = GetParentType(Input.Type);

        // An unmapped object type yields an empty type, so the ID is cleared too and the pair is
        // never half filled.
        if (type.IsBlank())
        {
            id = "";
        }

        return (id, type);
    }

    /// <summary>
    /// Three communication kinds (mail log, phone log, email) share CommunicationPacket; unmapped
    /// types give "".
    /// </summary>
    protected static string GetParentType(ObjectType Input)
    {
        return Input switch
        {
            ObjectType.Matter => MigrationDbContextTables.MatterPacket,
            ObjectType.Contact => MigrationDbContextTables.ContactPacket,
            ObjectType.User => MigrationDbContextTables.UserPacket,
            ObjectType.ToDos => MigrationDbContextTables.TaskEntryPacket,
            ObjectType.MailLogM => MigrationDbContextTables.CommunicationPacket,
            ObjectType.PhoneLog => MigrationDbContextTables.CommunicationPacket,
            ObjectType.EmailM => MigrationDbContextTables.CommunicationPacket,
            _ => "",
        };
    }

    protected static PacketStatus GetPacketStatus(bool IsActive)
    {
        return IsActive ? PacketStatus.Active : PacketStatus.Deleted;
    }

    /// <summary>
    /// An open task is Active, an archived task is Deleted, a task in the Deleted state becomes
    /// Temporary, and any other value is Deleted.
    /// </summary>
    protected static PacketStatus GetPacketStatus (TaskEntryStatus Input)
    {
        return Input switch
        {
            TaskEntryStatus.Open => PacketStatus.Active,
            TaskEntryStatus.Archived => PacketStatus.Deleted,
            TaskEntryStatus.Deleted => PacketStatus.Temporary,
            _ => PacketStatus.Deleted,
        };
    }

    /// <summary>
    /// Generation_Id and Generation hold the same custom field key.
    /// </summary>
    protected static string CustomField_Generation_Id { get; } = "crimsonexport-04";

    protected static string CustomField_Generation { get; } = "crimsonexport-04";

    protected static string CustomField_ClosedReason { get; } = "crimsonexport-13";

    protected static string CustomField_MatterCategory { get; } = "crimsonexport-23";

    /// <summary>
    /// The input is not inspected; every calendar status maps to Deleted.
    /// </summary>
    protected static PacketStatus GetPacketStatus (CalendarEntryStatus Input)
    {
        return PacketStatus.Deleted;
    }

    /// <summary>
    /// The four document ID helpers each use their own collision category.
    /// </summary>
    protected static string GetDocumentCategory1Id(long? Id)
    {
        return Frame.PrefixId(CollisionCategory.DocumentFolders, Id);
    }

    protected static string GetDocumentCategory2Id(long? Id)
    {
        return Frame.PrefixId(CollisionCategory.DocumentCategory, Id);
    }

    protected static string GetDocumentFileId(long? Id)
    {
        return Frame.PrefixId(CollisionCategory.DocumentTenantBlobs, Id);
    }

    protected static string GetDocumentFileVersionId(long? Id)
    {
        return Frame.PrefixId(CollisionCategory.DocumentTenantBlobs_Version, Id);
    }

    /// <summary>
    /// Returns the Subject of the first cache entry for the option ID, or "" when no entry comes
    /// back or its Subject is null.
    /// </summary>
    protected static string GetPickListItemValue (string PickListOption_Id, ValidPicklistItemCache Cache)
    {
        return Cache.ByIds[PickListOption_Id].FirstOrDefault()?.Subject ?? "";
    }

    /// <summary>
    /// Resolves a reference code to an office ID through the cache. An unknown code still goes
    /// through prefixing with an empty ID.
    /// </summary>
    protected static string GetOfficeId (OfficeCache_ByReferenceCode Cache, string ReferenceCode)
    {
        var id = "";

        var office = Cache.ByIds[ReferenceCode].FirstOrDefault();

        if (office != null)
        {
            id = office.Id;
        }

        return GetOfficeId(id);
    }

    protected static string GetOfficeId(string Id)
    {
        return Frame.PrefixId(CollisionCategory.Office, Id);
    }
}
