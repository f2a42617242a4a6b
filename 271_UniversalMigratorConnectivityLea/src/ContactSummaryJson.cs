/*
 * Maps the summary form of a LeadDocket contact, as returned in the records of a contacts page,
 * onto an immutable record derived from JsonRecord<long>. Every property is init-only over a
 * readonly backing field, so values are set once by an object initializer or the deserializer and
 * change only through a with copy. ToString and PrintMembers rebuild record-style text by hand,
 * and ContactJson extends both for the full contact.
 */
using System.Text;
using System.Text.Json;
using JetBrains.Annotations;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// The paged contact list deserializes into this type, and the single-contact lookup deserializes
/// into ContactJson, which derives from it.
/// </summary>
[PublicAPI]
public record ContactSummaryJson : JsonRecord<long>
{
	private readonly string? _FirstName;
	private readonly string? _MiddleName;
	private readonly string? _LastName;
	private readonly string? _Address1;
	private readonly string? _Address2;
	private readonly string? _City;
	private readonly string? _State;
	private readonly string? _Zip;
	private readonly string? _County;
	private readonly string? _HomePhone;
	private readonly string? _MobilePhone;
	private readonly string? _WorkPhone;
	private readonly string? _Email;
	/// <summary>
	/// Birth date and both timestamps are nullable, so a missing JSON value stays null instead of
	/// falling back to a default date.
	/// </summary>
	private readonly DateTimeOffset? _BirthDate;
	/// <summary>
	/// Deceased and Minor are plain bools, so an absent flag reads as false and cannot be told
	/// apart from an explicit false.
	/// </summary>
	private readonly bool _Deceased;
	private readonly bool _Minor;
	private readonly string? _Language;
	private readonly string? _Code;
	private readonly string? _Gender;
	private readonly DateTimeOffset? _CreatedOn;
	private readonly DateTimeOffset? _LastUpdatedDTM;

	[JsonPropertyName("firstName")]
	public string? FirstName { get => _FirstName; init => _FirstName = value; }

	[JsonPropertyName("middleName")]
	public string? MiddleName { get => _MiddleName; init => _MiddleName = value; }

	[JsonPropertyName("lastName")]
	public string? LastName { get => _LastName; init => _LastName = value; }

	/// <summary>
	/// Address1 is bound to the JSON name "address", not "address1", while Address2 keeps its own
	/// name.
	/// </summary>
	[JsonPropertyName("address")]
	public string? Address1 { get => _Address1; init => _Address1 = value; }

	[JsonPropertyName("address2")]
	public string? Address2 { get => _Address2; init => _Address2 = value; }

	[JsonPropertyName("city")]
	public string? City { get => _City; init => _City = value; }

	[JsonPropertyName("state")]
	public string? State { get => _State; init => _State = value; }

	[JsonPropertyName("zip")]
	public string? Zip { get => _Zip; init => _Zip = value; }

	[JsonPropertyName("county")]
	public string? County { get => _County; init => _County = value; }

	[JsonPropertyName("homePhone")]
	public string? HomePhone { get => _HomePhone; init => _HomePhone = value; }

	[JsonPropertyName("mobilePhone")]
	public string? MobilePhone { get => _MobilePhone; init => _MobilePhone = value; }

	[JsonPropertyName("workPhone")]
	public string? WorkPhone { get => _WorkPhone; init => _WorkPhone = value; }

	[JsonPropertyName("email")]
	public string? Email { get => _Email; init => _Email = value; }

	/// <summary>
	/// The JSON name is "birthday", although the property is BirthDate.
	/// </summary>
	[JsonPropertyName("birthday")]
	public DateTimeOffset? BirthDate { get => _BirthDate; init => _BirthDate = value; }

	[JsonPropertyName("deceased")]
	public bool Deceased { get => _Deceased; init => _Deceased = value; }

	[JsonPropertyName("minor")]
	public bool Minor { get => _Minor; init => _Minor = value; }

	[JsonPropertyName("language")]
	public string? Language { get => _Language; init => _Language = value; }

	[JsonPropertyName("code")]
	public string? Code { get => _Code; init => _Code = value; }

	[JsonPropertyName("gender")]
	public string? Gender { get => _Gender; init => _Gender = value; }

	[JsonPropertyName("createdOn")]
	public DateTimeOffset? CreatedOn { get => _CreatedOn; init => _CreatedOn = value; }

	/// <summary>
	/// The property keeps the JSON spelling lastUpdatedDTM as its name.
	/// </summary>
	[JsonPropertyName("lastUpdatedDTM")]
	public DateTimeOffset? LastUpdatedDTM { get => _LastUpdatedDTM; init => _LastUpdatedDTM = value; }

	/// <inheritdoc/>
	public override string ToString()
	{
		// The output has the form "ContactSummaryJson { ..., FirstName = Ann, MiddleName = , ...
		// }", with the members from PrintMembers between the braces.
		StringBuilder builder = new();
		builder.Append(nameof(ContactSummaryJson));
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base record's members come first, followed by every property here in declaration
		// order; null strings and null dates append nothing after the equals sign, and bools print
		// as True or False.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(FirstName)).Append(" = ").Append(FirstName);
		builder.Append(", ");
		builder.Append(nameof(MiddleName)).Append(" = ").Append(MiddleName);
		builder.Append(", ");
		builder.Append(nameof(LastName)).Append(" = ").Append(LastName);
		builder.Append(", ");
		builder.Append(nameof(Address1)).Append(" = ").Append(Address1);
		builder.Append(", ");
		builder.Append(nameof(Address2)).Append(" = ").Append(Address2);
		builder.Append(", ");
		builder.Append(nameof(City)).Append(" = ").Append(City);
		builder.Append(", ");
		builder.Append(nameof(State)).Append(" = ").Append(State);
		builder.Append(", ");
		builder.Append(nameof(Zip)).Append(" = ").Append(Zip);
		builder.Append(", ");
		builder.Append(nameof(County)).Append(" = ").Append(County);
		builder.Append(", ");
		builder.Append(nameof(HomePhone)).Append(" = ").Append(HomePhone);
		builder.Append(", ");
		builder.Append(nameof(MobilePhone)).Append(" = ").Append(MobilePhone);
		builder.Append(", ");
		builder.Append(nameof(WorkPhone)).Append(" = ").Append(WorkPhone);
		builder.Append(", ");
		builder.Append(nameof(Email)).Append(" = ").Append(Email);
		builder.Append(", ");
		builder.Append(nameof(BirthDate)).Append(" = ").Append(BirthDate);
		builder.Append(", ");
		builder.Append(nameof(Deceased)).Append(" = ").Append(Deceased);
		builder.Append(", ");
		builder.Append(nameof(Minor)).Append(" = ").Append(Minor);
		builder.Append(", ");
		builder.Append(nameof(Language)).Append(" = ").Append(Language);
		builder.Append(", ");
		builder.Append(nameof(Code)).Append(" = ").Append(Code);
		builder.Append(", ");
		builder.Append(nameof(Gender)).Append(" = ").Append(Gender);
		builder.Append(", ");
		builder.Append(nameof(CreatedOn)).Append(" = ").Append(CreatedOn);
		builder.Append(", ");
		builder.Append(nameof(LastUpdatedDTM)).Append(" = ").Append(LastUpdatedDTM);
		// Returning true tells a derived PrintMembers, such as ContactJson's, to add its comma,
		// and tells ToString to add the trailing space.
		return true;
	}
}
