/*
 * Typed records for reading a configuration JSON document: the top-level record holds optional
 * lists of lookup entries such as categories, roles, countries and salutations, each a small
 * record with an id and a name. Deserialization fills only the properties whose keys appear in the
 * payload, and the DisplayBuilder overrides extend the base debugger display with each entry's
 * name.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// Every list is a nullable ImmutableArray, so a key missing from the payload leaves null rather
/// than an empty array, and callers must tell the two apart.
/// </summary>
public record ConfigurationJson : JsonRecord
{
	public ImmutableArray<ConfigurationJsonCategory>? Category { get; init; }

	public ImmutableArray<ConfigurationJsonMatterContactRole>? Matter_Contact_Roles { get; init; }

	/// <summary>
	/// Unlike its neighbours, this is read as a single string, not a list of records.
	/// </summary>
	public string? Matter_Contact_Types { get; init; }

	public ImmutableArray<ConfigurationJsonCountry>? Countries { get; init; }

	public ImmutableArray<ConfigurationJsonDocumentCategory>? Document_Categories { get; init; }

	public ImmutableArray<ConfigurationJsonEventType>? Event_Types { get; init; }

	public ImmutableArray<ConfigurationJsonJurisdiction>? Jurisdiction { get; init; }

	public ImmutableArray<ConfigurationJsonLawType>? Law_Types { get; init; }

	public ImmutableArray<ConfigurationJsonContactRole>? Contact_Roles { get; init; }

	/// <summary>
	/// This list goes through EmbeddedJsonConverter with CustomJsonSerializer instead of the
	/// default array reading.
	/// </summary>
	[JsonConverter(typeof(EmbeddedJsonConverter<CustomJsonSerializer>))]
	public ImmutableArray<ConfigurationJsonMatterContactSalutation>? Matter_Contact_Salutations { get; init; }

	/// <summary>
	/// The payload key is "states", not the property name.
	/// </summary>
	[JsonPropertyName("states")]
	public ImmutableArray<ConfigurationJsonRegion>? Regions { get; init; }

	/// <summary>
	/// The key spelling "mattes_statuses" must match the payload exactly, or the list stays null.
	/// </summary>
	[JsonPropertyName("mattes_statuses")]
	public ImmutableArray<ConfigurationJsonMatterStatus1>? Matter_Statuses { get; init; }

	public ImmutableArray<ConfigurationJsonTaskCategory>? Task_Categories { get; init; }

	public ImmutableArray<ConfigurationJsonMatterType1>? Matter_Types { get; init; }

	public ImmutableArray<ConfigurationJsonUserRole>? User_Roles { get; init; }

	public ImmutableArray<ConfigurationJsonVenue>? Venues { get; init; }
}

public record ConfigurationJsonUserRole : JsonRecord<long>
{
	/// <summary>
	/// Maps the inherited Id onto the payload's "role_id" key.
	/// </summary>
	[JsonPropertyName("role_id")]
	public override long Id { get; init; }

	[JsonPropertyName("role_name")]
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record ConfigurationJsonCategory : JsonRecord<long>
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

/// <summary>
/// Derives from ContactRefJson rather than JsonRecord&lt;long&gt;, so its identifying members come
/// from that base.
/// </summary>
public record ConfigurationJsonMatterContactRole : ContactRefJson
{
	[JsonPropertyName("contact_role_name")]
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record ConfigurationJsonCountry : JsonRecord<long>
{
	public string? Name { get; init; }

	public string? Code { get; init; }

	/// <summary>
	/// Adds to the base display first, then Name as data and Code as postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Code);
}

public record ConfigurationJsonMatterContactSalutation : JsonRecord<long>
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
