/*
 * Declares an ApiQuery subclass for each CasePacer JSON type and, for the types looked up by id,
 * an AsyncDictionary cache keyed by long that is filled from that query. Each cache names its
 * query as the FromQuery type argument, so a cache and its query carry the same JSON type. One
 * AsyncLookup groups lawsuit parties by lawsuit id and is built on the party cache rather than on
 * a query, so it sits one step after the party query in the chain. Types with no cache here, such
 * as appointments, lawsuits and persons, have only their query.
 */
using UniversalMigrator.Connectivity.CasePacer;

namespace UniversalMigrator.Common.CasePacer;

// The queries stream a JSON type from its endpoint on every read; the caches load one once and keep
// it by id (see AsyncDictionary and AsyncLookup).

public class AppointmentApiQuery : ApiQuery<AppointmentJson>;

public class AppointmentEventType1ApiQuery : ApiQuery<AppointmentEventType1Json>;

public class AppointmentEventType2ApiQuery : ApiQuery<AppointmentEventType2Json>;

public class AppointmentTypeApiQuery : ApiQuery<AppointmentTypeJson>;

public class AppointmentTypeCustomApiQuery : ApiQuery<AppointmentTypeCustomJson>;

public class CustomFieldTypeApiQuery : ApiQuery<CustomFieldTypeJson>;

/// <summary>
/// Each cache is paired with its query by type argument, so adding a cache for another JSON type
/// means declaring that type's query first and passing it here.
/// </summary>
public class CustomFieldTypeApiCache : AsyncDictionary<long, CustomFieldTypeJson>.FromQuery<CustomFieldTypeApiQuery>;

public class FirmCustomFieldDefinitionApiQuery : ApiQuery<FirmCustomFieldDefinitionJson>;

public class FirmCustomFieldDefinitionApiCache : AsyncDictionary<long, FirmCustomFieldDefinitionJson>.FromQuery<FirmCustomFieldDefinitionApiQuery>;

public class LawSuitApiQuery : ApiQuery<LawSuitJson>;

public class LawSuitCustomFieldValueApiQuery : ApiQuery<LawSuitCustomFieldValueJson>;

public class LawSuitPartyApiQuery : ApiQuery<LawSuitPartyJson>;

/// <summary>
/// This party cache is also the source of the by-lawsuit lookup below, so both read the same loaded
/// parties.
/// </summary>
public class LawSuitPartyApiCache : AsyncDictionary<long, LawSuitPartyJson>.FromQuery<LawSuitPartyApiQuery>;

/// <summary>
/// The parties of each lawsuit, by the lawsuit's id.
/// </summary>
public class LawSuitPartyApiCache_ByLawSuitId : AsyncLookup<long?, LawSuitPartyJson, LawSuitPartyJson>.FromQuery<LawSuitPartyApiCache>
{
	/// <summary>
	/// LawsuitId is passed through unchanged, and the key type is long?, so a party with no
	/// LawsuitId gives a null key rather than a key of zero.
	/// </summary>
	protected override long? GetId(LawSuitPartyJson Input) => Input.LawsuitId;
}

public class LawSuitPartyTypeApiQuery : ApiQuery<LawSuitPartyTypeJson>;

public class LawSuitPartyTypeApiCache : AsyncDictionary<long, LawSuitPartyTypeJson>.FromQuery<LawSuitPartyTypeApiQuery>;

public class LawSuitPhaseType1ApiQuery : ApiQuery<LawSuitPhaseType1Json>;

public class LawSuitPhaseType1ApiCache : AsyncDictionary<long, LawSuitPhaseType1Json>.FromQuery<LawSuitPhaseType1ApiQuery>;

public class LawSuitPhaseType2ApiQuery : ApiQuery<LawSuitPhaseType2Json>;

public class LawSuitPhaseType2ApiCache : AsyncDictionary<long, LawSuitPhaseType2Json>.FromQuery<LawSuitPhaseType2ApiQuery>;

public class LawSuitTypeApiQuery : ApiQuery<LawSuitTypeJson>;

public class LawSuitTypeApiCache : AsyncDictionary<long, LawSuitTypeJson>.FromQuery<LawSuitTypeApiQuery>;

public class LawSuitTypeCustomFieldAssignmentApiQuery : ApiQuery<LawSuitTypeCustomFieldAssignmentJson>;

public class LawSuitTypeCustomFieldAssignmentApiCache : AsyncDictionary<long, LawSuitTypeCustomFieldAssignmentJson>.FromQuery<LawSuitTypeCustomFieldAssignmentApiQuery>;

public class PartyPostalAddressApiQuery : ApiQuery<PartyPostalAddressJson>;

public class PartyTypeApiQuery : ApiQuery<PartyTypeJson>;

public class PersonApiQuery : ApiQuery<PersonJson>;

public class PostalAddressApiQuery : ApiQuery<PostalAddressJson>;

public class PostalAddressApiCache : AsyncDictionary<long, PostalAddressJson>.FromQuery<PostalAddressApiQuery>;

public class PostalAddressLocationApiQuery : ApiQuery<PostalAddressLocationJson>;

public class PostalAddressLocationApiCache : AsyncDictionary<long, PostalAddressLocationJson>.FromQuery<PostalAddressLocationApiQuery>;

/// <summary>
/// Records have a query but no cache; only the two record type lists are cached by id.
/// </summary>
public class RecordApiQuery : ApiQuery<RecordJson>;

public class RecordType1ApiQuery : ApiQuery<RecordType1Json>;

public class RecordType1ApiCache : AsyncDictionary<long, RecordType1Json>.FromQuery<RecordType1ApiQuery>;

public class RecordType2ApiQuery : ApiQuery<RecordType2Json>;

public class RecordType2ApiCache : AsyncDictionary<long, RecordType2Json>.FromQuery<RecordType2ApiQuery>;

public class ValueAddressApiQuery : ApiQuery<ValueAddressJson>;

public class ValueAddressLocationApiQuery : ApiQuery<ValueAddressLocationJson>;

public class ValueAddressLocationApiCache : AsyncDictionary<long, ValueAddressLocationJson>.FromQuery<ValueAddressLocationApiQuery>;

public class ValueAddressTypeApiQuery : ApiQuery<ValueAddressTypeJson>;

/// <summary>
/// Value address types and locations are cached, while value addresses themselves are only queried.
/// </summary>
public class ValueAddressTypeApiCache : AsyncDictionary<long, ValueAddressTypeJson>.FromQuery<ValueAddressTypeApiQuery>;
