/*
 * Base class for the Aderant Expert extraction agents. By default it streams every row of TData
 * from the legacy database and leaves conversion to subclasses. It also holds shared helpers that
 * build packet IDs by passing a packet name or a work-type prefix, together with a source ID or
 * reference code, to Frame.PrefixId. String aliases for contact-category names sit alongside them,
 * so every subclass that builds an ID for the same kind of entity builds it the same way.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>
/// TOptions must be a reference type, and the base's third type argument is fixed to NoAgentArgs
/// for every subclass.
/// </summary>
internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Both are required init-only properties, so whoever creates an agent must set them in the
    /// object initializer. Their getters are protected, so only subclasses can read them.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// The text given where the source has none; it is not in this repository, so it gives its own
    /// name.
    /// </summary>
    protected const string NotAvailable = nameof(NotAvailable);

    /// <summary>
    /// This is the default item source: it streams all records of TData from LegacyDb.ListAsync and
    /// passes the token on. Subclasses whose items come from elsewhere override it, as
    /// StaticDataAgent does.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Each prefix is the ToString of an AFWorkType value, computed once when the type is
    /// initialized. As statics of a generic class, each closed Agent&lt;TData, TOptions&gt; type
    /// holds its own copy of the same value. StaticDataAgent uses these same strings as the Ids of
    /// the activity-tag categories.
    /// </summary>
    protected static string GetActivityTagActivityId_Prefix { get; } = AFWorkType.ActivityId.ToString();
    protected static string GetActivityTagActivitySetId_Prefix { get; } = AFWorkType.ActivitySetId.ToString();
    protected static string GetActivityTagCostId_Prefix { get; } = AFWorkType.CostId.ToString();
    protected static string GetActivityTagPhaseId_Prefix { get; } = AFWorkType.PhaseId.ToString();
    protected static string GetActivityTagTaskId_Prefix { get; } = AFWorkType.TaskId.ToString();
    protected static string GetActivityTagTaskSetId_Prefix { get; } = AFWorkType.TaskSetId.ToString();

    /// <summary>
    /// Document IDs take the matching PacketNames entry as their prefix. The nullable id goes to
    /// Frame.PrefixId as given, so what a null id yields is decided there.
    /// </summary>
    protected static string GetDocumentCategory1Id(long? Id)
        => Frame.PrefixId(PacketNames.DocumentCategory1, Id);

    protected static string GetDocumentCategory2Id(long? Id)
        => Frame.PrefixId(PacketNames.DocumentCategory2, Id);

    protected static string GetDocumentId(long? Id)
        => Frame.PrefixId(PacketNames.Document, Id);

    protected static string GetDocumentFileId(long? Id)
        => Frame.PrefixId(PacketNames.DocumentFile, Id);

    protected static string GetDocumentFileVersionId(long? Id)
        => Frame.PrefixId(PacketNames.DocumentFileVersion, Id);

    /// <summary>
    /// Activity-tag IDs are keyed by reference code instead of a numeric id and prefixed with the
    /// work-type string above. As a result, a tag ID shares its prefix with the Id of its category.
    /// </summary>
    protected static string GetActivityTagActivityId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagActivityId_Prefix, ReferenceCode);

    protected static string GetActivityTagActivitySetId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagActivitySetId_Prefix, ReferenceCode);

    protected static string GetActivityTagCostId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagCostId_Prefix, ReferenceCode);

    protected static string GetActivityTagPhaseId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagPhaseId_Prefix, ReferenceCode);

    protected static string GetActivityTagTaskId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagTaskId_Prefix, ReferenceCode);

    protected static string GetActivityTagTaskSetId(string ReferenceCode)
        => Frame.PrefixId(GetActivityTagTaskSetId_Prefix, ReferenceCode);

    /// <summary>
    /// These properties copy contact-category constants so subclasses can use them by short names.
    /// ClosingUser is the only public one, and RelatedUser_Closing below holds the same value.
    /// </summary>
    public static string ClosingUser { get; } = ContactCategoryPacketNames.ClosingUser;
    protected static string ContactCategory_Acct_Firm { get; } = ContactCategory.Acct_Firm;
    protected static string ContactCategory_Acquisition { get; } = ContactCategory.Acquisition;
    protected static string ContactCategory_Affiliation { get; } = ContactCategory.Affiliation;
    protected static string ContactCategory_Client_Cont { get; } = ContactCategory.Client_Cont;
    protected static string ContactCategory_Clnt_Refer { get; } = ContactCategory.Clnt_Refer;
    protected static string ContactCategory_Competition { get; } = ContactCategory.Competition;
    protected static string ContactCategory_Employee { get; } = ContactCategory.Employee;
    protected static string ContactCategory_Mailing { get; } = ContactCategory.Mailing;
    protected static string ContactCategory_Matt_Refer { get; } = ContactCategory.Matt_Refer;
    protected static string ContactCategory_Name_Link { get; } = ContactCategory.Name_Link;
    protected static string ContactCategory_Party { get; } = ContactCategory.Party;
    protected static string ContactCategory_Payee { get; } = ContactCategory.Payee;
    protected static string ContactCategory_Payor { get; } = ContactCategory.Payor;
    protected static string ContactCategory_Policy { get; } = ContactCategory.Policy;
    protected static string ContactCategory_Rolodex { get; } = ContactCategory.Rolodex;
    protected static string ContactCategory_Vendor_Cont { get; } = ContactCategory.Vendor_Cont;

    protected static string RelatedUser_Closing { get; } = ContactCategoryPacketNames.ClosingUser;
}
