/*
 * Field-name sets for JSON record types, built as a record hierarchy and exposed through one
 * shared instance per definition. Base constructors run first: the abstract root starts with an
 * empty set, JsonBaseFieldDefinition replaces it with the two timestamp names, and
 * ContactPhoneJsonFieldDefinition then spreads that set and adds its four names. Every set
 * compares names ignoring case under the invariant culture.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Dordelio;

public static class JsonFieldDefinitions
{
	/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/JsonBase/*' />
	public static JsonBaseFieldDefinition JsonBase { get; } = new();
	
	/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/ContactPhoneJson/*' />
	public static ContactPhoneJsonFieldDefinition ContactPhoneJson { get; } = new();
}

/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/ContactPhoneJsonFieldDefinition/*' />
public record ContactPhoneJsonFieldDefinition : JsonBaseFieldDefinition
{
	public ContactPhoneJsonFieldDefinition()
	{
		// Spreading Fields works because the base constructor has already filled it, so a new
		// instance holds six names: CreatedOn, ModifiedOn, Type, Number, Extension and Note.
		Fields = JsonFieldDefinition.Create([
			.. Fields,
			"Type",
			"Number",
			"Extension",
			"Note",
		]);
	}
}

/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/JsonBaseFieldDefinition/*' />
public record JsonBaseFieldDefinition : JsonFieldDefinition
{
	public JsonBaseFieldDefinition()
	{
		Fields = JsonFieldDefinition.Create(
			"CreatedOn",
			"ModifiedOn"
		);
	}
}

/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/JsonFieldDefinition/*' />
public abstract record JsonFieldDefinition : DisplayRecord
{
	/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/Fields/*' />
	public ImmutableHashSet<string> Fields { get; init; }
	
	/// <summary>
	/// Gives Fields a non-null empty value before any derived constructor reads or replaces it.
	/// </summary>
	protected JsonFieldDefinition() => Fields = Create();
	
	/// <include file="Docs.xml" path='Root/JsonFieldDefinitions/FieldsCreate/*' />
	protected static ImmutableHashSet<string> Create(params string[] Values)
		=> Values.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
