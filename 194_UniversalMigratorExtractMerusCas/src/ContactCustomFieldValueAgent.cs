/*
 * Turns cached contact records into custom field value packets, one packet per stored value of
 * each demographic or identity field. GetItemsAsync streams contacts from the injected cache.
 * ConvertItemAsync runs each contact property through a static GetValues helper, which returns
 * null or a single-element string array and drops placeholder values. Each remaining value becomes
 * a frame keyed by contact, field name and position and linked to its field definition. A frame is
 * yielded only when the include setting is enabled and CreateIfValid accepts it.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// TCache must be a cache of contacts keyed by long, and its values are the items this agent
/// converts.
/// </summary>
internal class ContactCustomFieldValueAgent<TCache> : Agent<ContactItemJson, Include_Any>
	where TCache : DictionaryApiCache<long, ContactItemJson>
{
	/// <summary>
	/// Checked once for every candidate value, so when it is disabled the loops still run but
	/// nothing is yielded.
	/// </summary>
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required TCache                          Cache                           { protected get; init; }

	/// <summary>
	/// Both "0" and the unknown marker count as "no selection", so either input returns null rather
	/// than a value.
	/// </summary>
	protected static ImmutableArray<string>? GetValuesId(string? Input) { return GetValues(Input, new() { "0", CaseItemJson.ValueUnknown }); }

	protected static ImmutableArray<string>? GetValuesId(long? Input)
	{
		// An ID of 0 is treated as unset, so GetValuesId(0) gives null and GetValuesId(5) gives
		// ["5"].
		var empty = new HashSet<long?> { 0 };

		return ToStringValues(GetValues(Input, empty));
	}

	/// <summary>
	/// Drops the protected-SSN marker, so a masked number produces no packet.
	/// </summary>
	protected static ImmutableArray<string>? GetValuesSSN(string? Input) { return GetValues(Input, new() { CaseItemJson.SsnProtected }); }

	// Helper: Parse Bool (handles "True"/"False" strings from C# bool.ToString())
	protected static ImmutableArray<string>? GetValuesBool(string? Input)
	{
		// Only a string that parses to true produces a real value. Null, "False" and unparseable
		// text all become ValueUnknown, and that marker is kept as a value because
		// GetValues(string) rejects nothing.
		var res = null == Input                                                                   ? CaseItemJson.ValueUnknown
			      : Input.Parse()
			            .AsBool().TryGetValue() is { } isTrue &&
			        isTrue           ? CustomFieldValuePacket.StringValue(isTrue)
			      : CaseItemJson.ValueUnknown;

		return GetValues(res);
	}

	protected static ImmutableArray<string>? GetValuesDate(string? Input)
	{
		// A parsable date is re-rendered through CustomFieldValuePacket.StringValue. Anything else
		// becomes ValueUnknown and is still emitted.
		var res = Input.Parse()
		               .AsDateOnly()
		               .TryGetValue() is { } isDateOnly
			          ? CustomFieldValuePacket.StringValue(isDateOnly)
			          : CaseItemJson.ValueUnknown;

		return GetValues(res);
	}

	/// <summary>
	/// No invalid values are given, so only a null input yields null.
	/// </summary>
	protected static ImmutableArray<string>? GetValues(string? Input) { return GetValues(Input, new()); }

	/// <summary>
	/// Same as the string overload, except the single number is then rendered as text.
	/// </summary>
	protected static ImmutableArray<string>? GetValues(long? Input) { return ToStringValues(GetValues(Input, new HashSet<long?>())); }

	/// <summary>
	/// A null array stays null. Null elements are removed, and each remaining number is formatted
	/// by interpolation, so [72, null] becomes ["72"].
	/// </summary>
	protected static ImmutableArray<string>? ToStringValues(ImmutableArray<long?>? Input)
	{
		ImmutableArray<string>? res = null;

		if (Input is { } arr)
			res = arr.WhereIsNotNull()
			         .Select(x => $"{x}")
			         .ToImmutableArray();

		return res;
	}

	// Generic Helper
	protected static ImmutableArray<T>? GetValues<T>(T Input, HashSet<T?> InvalidValues)
	{
		// Returns null instead of an empty array, so callers can treat "no value" uniformly
		// through EmptyIfNull.
		ImmutableArray<T>? res = null;

		// Wraps the single input in a list so that rejecting invalid values and stripping null
		// (OfType drops nulls) both happen in one pipeline.
		var arr = new List<T?> { Input }
		         .Where(x => !InvalidValues.Contains(x))
		         .OfType<T>()
		         .ToImmutableArray();

		// An input that is null or in InvalidValues leaves the array empty, and the method then
		// returns null.
		if (arr.Length > 0) res = arr;
		return res;
	}

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactItemJson       Header,
	                                                                    QueryExtractorInputContext InputContext,
	                                                                    ApiClient              ApiClient)
	{
		// Items whose Contact is null produce nothing.
		if (Header.Contact is { } contact)
		{
			var contactPackTable = MigrationDbContextTables.ContactPacket;

			// Each entry pairs the normalised values with the definition name and, for ID-backed
			// fields, an enum value dictionary. Demographic_Races is used directly and may hold
			// several values, while the helper results hold at most one.
			var fields = new (ImmutableArray<string>? rawValue, string fieldName, ImmutableDictionary<string, string>? dict)[]
			             {
				             (GetValuesId(contact.Sex_Id),                      CustomFieldDefinitionPacketNames.Gender,                                ContactGenderEnum.Values), (GetValuesId(contact.Marital_Status_Id),
				              CustomFieldDefinitionPacketNames.Marriage_Status,
				              ContactMaritalEnum.Values),
				             (GetValues(contact.Pronouns), CustomFieldDefinitionPacketNames.Pronouns, null),
				             (GetValuesSSN(contact.Social_Security_Number), CustomFieldDefinitionPacketNames.SocialSecurityNumber, null), (GetValues(contact.Tax_Id_Number),
				              CustomFieldDefinitionPacketNames.Tax_IdentificationNumber,
				              null),
				             (GetValuesDate(contact.Birth_Date), CustomFieldDefinitionPacketNames.Birth_Date, null), (GetValues(contact.Birth_City),
				              CustomFieldDefinitionPacketNames.Birth_City,
				              null),
				             (GetValues(contact.Birth_Country), CustomFieldDefinitionPacketNames.Birth_Country, null), (GetValuesDate(contact.Date_Of_Death),
				              CustomFieldDefinitionPacketNames.Death_Date,
				              null),
				             (GetValues(contact.Nationality), CustomFieldDefinitionPacketNames.Nationality, null), (GetValuesId(contact.Demographic_Ethnicity_Id),
				              CustomFieldDefinitionPacketNames.Ethnicity,
				              ContactEthnicityEnum.Values),
				             (contact.Demographic_Races, CustomFieldDefinitionPacketNames.Race, ContactRaceEnum.Values), (GetValues(contact.Height_Inches),
				              CustomFieldDefinitionPacketNames.Height,
				              null),
				             (GetValues(contact.Weight_Pounds), CustomFieldDefinitionPacketNames.Weight, null), (GetValuesId(contact.Demographic_Eye_Color_Id),
				              CustomFieldDefinitionPacketNames.EyeColor,
				              ContactEyeColorEnum.Values),
				             (GetValuesId(contact.Demographic_Hair_Color_Id),
				              CustomFieldDefinitionPacketNames.HairColor,
				              ContactHairColorEnum.Values),
				             (GetValuesId(contact.Immigration_Status), CustomFieldDefinitionPacketNames.Immigration_Status, ContactImmigrationEnum.Values),
				             (GetValuesBool(contact.Interpreter),
				              CustomFieldDefinitionPacketNames.Language_Interpreter_Required,
				              null),
				             (GetValues(contact.Language), CustomFieldDefinitionPacketNames.Language_Native, null), (GetValues(contact.License),
				              CustomFieldDefinitionPacketNames.DriversLicense_Number,
				              null),
				             (GetValues(contact.License_State),
				              CustomFieldDefinitionPacketNames.DriversLicense_Issuer,
				              null),
				             (GetValues(contact.Alien_Registration_Number), CustomFieldDefinitionPacketNames.AlienRegistrationNumber, null), (GetValues(contact.Mother_Maiden),
				              CustomFieldDefinitionPacketNames.MothersMaidenName,
				              null),
			             };

			foreach (var (rawValue, fieldName, dict) in fields)
			{
				// Create the aggregate ID for the definition once outside the loop
				var defId = Frame.AggregateId(contactPackTable, fieldName);

				// The index separates several values of one field, for example two races at
				// indexes 0 and 1. Single-valued fields always use index 0.
				foreach (var (index, x) in rawValue.EmptyIfNull().WithIndexes())
				{
					if (Include_ContactCustomFieldValue.IsEnabled(false))
					{
						var text = x;

						if (dict is not null) // If there's a separate ID a string e.g. MaritalStatus_Id => "single"
						{
							// For dictionary-backed fields, the raw ID is replaced by the ID
							// prefixed with the field name, and that prefixed string is stored.
							text = Frame.PrefixId(fieldName, x);
						}

						// Ids built from table, contact Id, field name and index are unique per
						// value. A frame that CreateIfValid rejects returns null and is skipped.
						if (new Frame<CustomFieldValuePacket>
						    {
							    Original =
							    {
								    Id               = Frame.AggregateId(MigrationDbContextTables.ContactPacket, $"{contact.Id}", fieldName, $"{index}"),
								    DisplayOrder     = index,
								    Value            = text,
								    Parent           = PolymorphicIds.FromContact($"{contact.Id}"),
								    CustomFieldDefinition =
								    {
									    Id = defId
								    },
							    },
						    }.CreateIfValid() is { } v)
							yield return v;
					}
				}
			}
		}
	}

	/// <summary>
	/// Every cached contact is converted, and the token is not passed into the enumeration.
	/// </summary>
	protected override IAsyncEnumerable<ContactItemJson> GetItemsAsync(CancellationToken Token) { return Cache.Values.ToAsyncEnumerable(); }
}
