/*
 * Immutable records describing the JSON for matter–contact links, additional person names and user
 * assignments, read with System.Text.Json. Each extends a shared base record and nests lookup,
 * matter and user reference records. Required fields start as null! and are expected to be filled
 * by deserialization.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

#pragma warning disable CA2225 // Does not need operator overloads

public record MatterParticipatingContactJson: JsonRecord<string>
{
	/// <summary>
	/// Remaps the base Id to case_contact_uuid, so identity is the link itself; the contact's own
	/// UUID stays in Contact_Uuid.
	/// </summary>
	[JsonPropertyName("case_contact_uuid")]
	public override string Id { get; init; } = null!;

	public string Contact_Uuid { get; init; } = null!;

	public LookupValueJson Case_Contact_Type { get; init; } = null!;
}

public record AdditionalNameJson: UuidBase<long>
{
	public string First { get; init; } = null!;

	public string? Middle { get; init; }

	public string Last { get; init; } = null!;

	public string? Suffix { get; init; }

	public LookupValueJson Type { get; init; } = null!;

	/// <summary>
	/// Appends the lookup name and name parts to the base debugger text; Type is null-checked
	/// because null! does not guarantee a value.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type?.Lookup_Value_Name)
			.Data.Add(First, Middle, Last);
	}
}

public record AssignmentJson: UuidBase<long>
{
	public MatterReferenceJson Matter_Id { get; init; } = null!;

	public LookupValueJson Type { get; init; } = null!;

	public DateOnly? Start_Date { get; init; }

	/// <summary>
	/// Named after the type, not the JSON field, so the JSON name is given explicitly.
	/// </summary>
	[JsonPropertyName("end_date")]
	public DateOnly? DateOnly { get; init; }

	public bool Confirmed { get; init; }

	public UserReferenceJson User { get; init; } = null!;

	public LookupValueJson Program { get; init; } = null!;

	public UserReferenceJson Assigned_By { get; init; } = null!;

	public string Notes { get; init; } = null!;

	/// <summary>
	/// Appends only the assignment type's lookup name to the base debugger text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type?.Lookup_Value_Name);
	}
}
