/*
 * Builds two case-insensitive lookups between Dynamics table names and Universal Migrator packet
 * types and answers queries in both directions. InitializeAsync builds the fixed pair list through
 * GetMap, which reads the ByListName cache, and freezes it into DynamicsToUm and UmToDynamics.
 * Both lookups stay empty until that runs. GetUniversalType first normalises a name through the
 * two entity-definition caches and then looks it up.
 */
using System.Collections.Frozen;
using UniversalMigrator.Connectivity.DynamicsBase;
using static UniversalMigrator.Connectivity.Tornedex.EndpointTables;
using static UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;
using static UniversalMigrator.Storage.MigrationDbContextTables;
namespace UniversalMigrator.Common.Tornedex.Caching;

public class TableTypeResolver : AsyncInitializer
{
    public required EntityDefinitionCache_ByItemName ByItemName { protected get; init; }

    public required EntityDefinitionCache_ByListName ByListName { protected get; init; }

    protected FrozenDictionary<string, FrozenSet<string>> DynamicsToUm { get; private set; } = FrozenDictionary<string, FrozenSet<string>>.Empty;

    protected FrozenDictionary<string, FrozenSet<string>> UmToDynamics { get; private set; } = FrozenDictionary<string, FrozenSet<string>>.Empty;

    /// <summary>
    /// Each fixed pair is emitted once under its table name and again under the item name from the
    /// list-name cache when that name is not blank, so both spellings resolve. For (Email,
    /// CommunicationPacket) with an item name present, two pairs come out, and both map to
    /// CommunicationPacket.
    /// </summary>
    private (string DynamicsType, string UmType)[] GetMap() =>
        new (string DynamicsType, string UmType)[]
        {
            (Account, ContactPacket),
            (ActivityMimeAttachment, DocumentFilePacket),
            (Appointment, CalendarEntryPacket),
            (Contact, ContactPacket),
            (Email, CommunicationPacket),
            (PhoneCall, CommunicationPacket),
            (EndpointTablesBase.Role, UserCategoryPacket),
            (RoleMember, UserCategoryParticipatingEntityPacket),
            (SystemUser, UserPacket),
            (TaskEntry, TaskEntryPacket),
            (Team, UserCategoryPacket),
            (TeamMember, UserCategoryParticipatingEntityPacket),

            (ArInvoice, ArInvoicePacket),
            (Connectivity.Tornedex.EndpointTables.BankAccount, GlBankAccountPacket),
            (Credit, ArPaymentPacket),
            (CreditAllocation, ArPaymentAllocationPacket),
            (ExpenseActivity, ExpenseActivityPacket),
            (ExpenseActivityTemplate, ExpenseActivityTemplatePacket),
            (FeeActivity, FeeActivityPacket),
            (FeeActivityTemplate, FeeActivityTemplatePacket),
            (Matter, MatterPacket),
            (MatterRate, RateClassParticipatingEntityPacket),
            (OpposingParty, MatterParticipatingEntityPacket),
            (Connectivity.Tornedex.EndpointTables.Payment, ArPaymentPacket),
            (PaymentAllocation, ArPaymentAllocationPacket),
            (TimeActivity, TimeActivityPacket),
            (TimeActivityTemplate, TimeActivityTemplatePacket),
            (UtbmsCode, ActivityTagPacket),
            (WriteOff, ArPaymentPacket),
        }
        .Select
        (
            x => new
            {
                X = x,
                Values =
                    new[]
                    {
                        x.DynamicsType,
                        ByListName.ById.TryGetValue(x.DynamicsType)?.Name_Item
                    }
                    .WhereIsNotBlank()
            }
        )
        .SelectMany
        (
            x => x.Values,
            (x, y) => (DynamicsType: y, x.X.UmType)
        )
        .ToArray();

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        var Map = GetMap();
        // Several tables share one packet type, so the values are sets: Email and PhoneCall both
        // land under CommunicationPacket in UmToDynamics. In this direction each table name maps
        // to a single packet type unless an item name repeats another table's name.
        DynamicsToUm =
            Map
            .ToLookup(x => x.DynamicsType, x => x.UmType, StringComparer.InvariantCultureIgnoreCase)
            .ToFrozenDictionary(x => x.Key, x => x.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase), StringComparer.InvariantCultureIgnoreCase);
        UmToDynamics =
            Map
            .ToLookup(x => x.UmType, x => x.DynamicsType, StringComparer.InvariantCultureIgnoreCase)
            .ToFrozenDictionary(x => x.Key, x => x.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase), StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// An unknown packet type returns the empty set rather than null.
    /// </summary>
    public FrozenSet<string> GetDynamicsTypes(string UniversalType) => UmToDynamics.TryGetValue(UniversalType) ?? FrozenSet<string>.Empty;

    public string GetUniversalType(string DynamicsType)
    {
        // An item name is first swapped for its list name. The second step does the same through
        // the list-name cache. A name that neither cache knows is left unchanged.
        DynamicsType = ByItemName.ById.TryGetValue(DynamicsType)?.Name_List ?? DynamicsType;
        DynamicsType = ByListName.ById.TryGetValue(DynamicsType)?.Name_List ?? DynamicsType;
        // When the name is found, Coalesce reduces its set, normally holding one packet type, to a
        // single string. An unknown name passes an empty set instead.
        return
            DynamicsToUm
            .TryGetValue
            (
                DynamicsType
            )
            .EmptyIfNull()
            .Coalesce();
    }
}
