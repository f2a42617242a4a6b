// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

// ***

internal class InvoiceAllocationCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoiceAllocation>;

/// <summary>
/// Indexes the InvoiceAllocationCache records by the invoice each allocation belongs to, taken from
/// InvoiceId.
/// </summary>
internal class InvoiceAllocationCache_ByInvoiceId : AsyncLookup<long, InvoiceAllocation>.FromQuery<InvoiceAllocationCache>
{
    protected override long GetId ( InvoiceAllocation Input ) => Input.InvoiceId;
}

// ***

internal class PropertyCache : LegacyDatabaseDictionary<LegacyDatabase, long, Property>;

internal class PropertyValueCache : LegacyDatabaseDictionary<LegacyDatabase, long, PropertyValue>;

/// <summary>
/// Indexes the PropertyValueCache records by PropertyId alone, without regard to Subject.
/// </summary>
internal class PropertyValueCache_ByProperty : AsyncLookup<long, PropertyValue>.FromQuery<PropertyValueCache>
{
    protected override long GetId ( PropertyValue Input ) => Input.PropertyId;
}

internal class PropertyValueCache_ByPropertyBySubject : AsyncLookup<(long PropertyId, string Subject), PropertyValue>.FromQuery<PropertyValueCache>
{
    /// <summary>
    /// Subject is upper-cased with the invariant culture, and GetValues upper-cases its argument
    /// the same way, so "Phone" and "PHONE" give the same key.
    /// </summary>
    protected override (long PropertyId, string Subject) GetId ( PropertyValue Input ) => (Input.PropertyId, Input.Subject.ToUpperInvariant());

    /// <summary>
    /// Returns an empty sequence without touching the index when PropertyId is null or Subject is
    /// null, empty or blank; otherwise it looks up the pair of PropertyId and upper-cased Subject.
    /// </summary>
    public IEnumerable<PropertyValue> GetValues ( long ? PropertyId , string Subject )
    {
        var x = Enumerable.Empty<PropertyValue>();
        if ( PropertyId.HasValue )
        {
            var PropertyIdValue = PropertyId.Value;
            // The ?. operator keeps a null Subject as null, and the blank check on the next line
            // then rejects it.
            var SubjectKey = Subject?.ToUpperInvariant();
            if ( SubjectKey.IsNotBlank() ) x = ByIds.TryGetValue((PropertyIdValue, SubjectKey));
        }
        return x;
    }
}

// ***

internal class MatterPropertyValueCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterPropertyValue>;

internal class MatterPropertyValueCache_ByMatterByProperty : AsyncLookup<(long MatterId, long PropertyId), MatterPropertyValue>.FromQuery<MatterPropertyValueCache>
{
	/// <summary>
	/// The composite key pairs matter and property, so one lookup finds a matter's values for a
	/// single property.
	/// </summary>
	protected override (long MatterId, long PropertyId) GetId ( MatterPropertyValue Input ) => (Input.MatterId, Input.PropertyId);
}

// ***

internal class LedgerEntryCache : LegacyDatabaseDictionary<LegacyDatabase, long, LedgerEntry>;

internal class LedgerEntryCache_ByInvoiceId : AsyncLookup<long ? , LedgerEntry>.FromQuery<LedgerEntryCache>
{
    /// <summary>
    /// The key is nullable, so a ledger entry with no invoice gives a null key.
    /// </summary>
    protected override long ? GetId ( LedgerEntry Input ) => Input.InvoiceId;
}

// ***

internal class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice>;

// ***

internal class WorkItemEntryCache : LegacyDatabaseDictionary<LegacyDatabase, long, WorkItemEntry>;

// ***

internal class DisbursementCache : LegacyDatabaseDictionary<LegacyDatabase, long, Disbursement>;

// ***

internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client>;

// ***

internal class AssociationTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, AssociationType>;

// ***

internal class EntityCache : LegacyDatabaseDictionary<LegacyDatabase, long, Entity>;

internal class EntityCache_ByUserId : AsyncLookup<long ? , Entity>.FromQuery<EntityCache>
{
	/// <summary>
	/// Entities with no linked user give a null key.
	/// </summary>
	protected override long ? GetId ( Entity Input ) => Input.UserId;
}

// ***

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>;

internal class UserCache_ByUserName : AsyncLookup<string , User>.FromQuery<UserCache>
{
	/// <summary>
	/// UserName is used as the key unchanged, with no upper-casing as is done for Subject above.
	/// </summary>
	protected override string GetId ( User Input ) => Input.UserName;
}

// ***
