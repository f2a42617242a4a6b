/*
 * Models one person contact as JSON, extending the shared contact base; its id comes from
 * PersonId, and its debugger view lists that id and the name parts.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactPersonJson : ContactBaseJson
{
	public long PersonId { get; init; }
	public long? CompanyId { get; init; }
	public string? CompanyName { get; init; }
	public ContactPersonPrefixType? Prefix { get; init; }
	/// <summary>
	/// Name parts left out of the JSON stay empty strings; only an explicit JSON null makes them
	/// null.
	/// </summary>
	public string? FirstName { get; init; } = String.Empty;
	public string? MiddleName { get; init; } = String.Empty;
	public string? LastName { get; init; } = String.Empty;
	public string? Suffix { get; init; } = String.Empty;
	public long? ContactType { get; init; }
	public string? Birthday { get; init; }

	protected override long GetId() => PersonId;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(PersonId)
																						.Data.Add([FirstName, MiddleName, LastName, Suffix]);
}
