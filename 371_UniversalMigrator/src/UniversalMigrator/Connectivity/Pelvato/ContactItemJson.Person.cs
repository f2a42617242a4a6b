/*
 * Records for contact JSON: a shared base carries the "$type" key, phones, email, website, notes
 * and six address slots, and the group and company records inherit all of it. Group adds member
 * person ids; company adds name and type.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record ContactItemJsonEntity : JsonRecord
{
	[JsonPropertyName("$type")]
	public string JsonType { get; init; } = default!;

	public PhoneJson Phone { get; init; } = default!;
	public PhoneJson Phone2 { get; init; } = default!;
	public PhoneJson Cell { get; init; } = default!;
	public PhoneJson Fax { get; init; } = default!;

	public string Email { get; init; } = default!;
	public string Website { get; init; } = default!;
	public string Notes { get; init; } = default!;

	public ContactItemJsonMailingAddress ResidentialAddress { get; init; } = default!;

	public ContactItemJsonMailingAddress RegisterAddress { get; init; } = default!;

	public ContactItemJsonMailingAddress AdditionalAddress { get; init; } = default!;

	public ContactItemJsonMailingAddress BusinessAddress { get; init; } = default!;

	public ContactItemJsonMailingAddress MailingAddress { get; init; } = default!;

	public ContactItemJsonMailingAddress ForwardingAddress { get; init; } = default!;

}
public record ContactItemJsonGroup : ContactItemJsonEntity
{
	/// <summary>
	/// A nullable ImmutableArray whose default is null, so a missing list stays null rather than
	/// empty; check HasValue before reading it.
	/// </summary>
	public ImmutableArray<string>? PersonIds { get; init; } = default!;
}
public record ContactItemJsonCompany : ContactItemJsonEntity
{
	public string Name { get; init; } = default!;
	public string Type { get; init; } = default!;
}
