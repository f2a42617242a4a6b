namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// The rows of one legacy record kind by their id, read once from the legacy database.
/// </summary>
internal class Cache<T> : LegacyDatabaseDictionary<LegacyDatabase, long, T>
{
}

// The record kinds that the agents look up by id; each adds no members to the base cache.

internal class AdjusterCache : Cache<ContactRelatedContact_Adjuster>
{
}

internal class InsuranceCache : Cache<Insurance>
{
}

internal class EmailAddressCache : Cache<EmailAddressData>
{
}

internal class PhoneDataCache : Cache<PhoneData>
{
}

internal class PostalAddressCache : Cache<PostalAddress>
{
}

internal class WebsiteAddressDataCache : Cache<WebsiteAddressData>
{
}

internal class ClerkContactReferenceCache : Cache<ContactReference_Clerk>
{
}

internal class CourtHouseContactReferenceCache : Cache<ContactReference_CourtHouse>
{
}

internal class DefendantContactReferenceCache : Cache<ContactReference_Defendant>
{
}

internal class ExpertWitnessContactReferenceCache : Cache<ContactReference_ExpertWitness>
{
}

internal class JudgeContactReferenceCache : Cache<ContactReference_Judge>
{
}

internal class MediatorContactReferenceCache : Cache<ContactReference_Mediator>
{
}

/// <summary>
/// The matters, grouped by id (a matter id may come on more than one row).
/// </summary>
internal class MatterCache : LegacyDatabaseLookup<LegacyDatabase, long, Matter>
{
}

/// <summary>
/// The defendant participations of all matters, read once; <see cref="MatterParticipatingContact_Defendant_Cache_ByContactId"/>
/// regroups them by defendant.
/// </summary>
internal class MatterParticipatingContact_Defendant_Cache : Cache<MatterParticipatingContact_Defendant>
{
}
