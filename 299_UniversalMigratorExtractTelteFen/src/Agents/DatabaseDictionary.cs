/*
 * Declares the typed caches and keyed lookups the extract agents use over the legacy database.
 * Each cache class is a LegacyDatabaseDictionary keyed by long for one legacy entity type. Each
 * lookup class derives from AsyncLookup bound by FromQuery to one of those caches, and overrides
 * GetId to choose the key that entities are grouped or found by.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;


using TelteFenLegacy = Legacy;

#region cache
/// <summary>
/// Each of these cache declarations has no body, so its behaviour comes entirely from the generic
/// base with its key and entity arguments.
/// </summary>
internal class PersonCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.Person>;

internal class ParticipantRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.ParticipantRole>;

internal class PracticeArea1Cache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.PracticeArea1>;

internal class PracticeArea2Cache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.PracticeArea2>;

internal class PracticeArea3Cache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.PracticeArea3>;

internal class ContactMatterNoteTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.ContactMatterNoteType>;

internal class IncidentCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.Incident>;

internal class ContactPhoneNumberTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.ContactPhoneNumberType>;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, TelteFenLegacy.User>;


#endregion

#region lookup

/// <summary>
/// The key is nullable because PersonContactId is nullable, so users without a linked person
/// contact get a null key.
/// </summary>
internal class UserCache_ByContactId : AsyncLookup<long?, TelteFenLegacy.User, TelteFenLegacy.User>.FromQuery<UserCache>
{
    protected override long? GetId(TelteFenLegacy.User Input) => Input.PersonContactId;
}

/// <summary>
/// A composite key is used here so a phone number type is found only when both its Id and its
/// ContactKind match.
/// </summary>
internal class ContactPhoneNumberTypeCache_ByIdByContactKind : AsyncLookup<(long, TelteFenLegacy.ContactKind), TelteFenLegacy.ContactPhoneNumberType, TelteFenLegacy.ContactPhoneNumberType>.FromQuery<ContactPhoneNumberTypeCache>
{
    protected override (long, TelteFenLegacy.ContactKind) GetId(TelteFenLegacy.ContactPhoneNumberType Input) => (Input.Id, Input.ContactKind);
}

#endregion
