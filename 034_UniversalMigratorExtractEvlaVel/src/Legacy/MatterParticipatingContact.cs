/*
 * Maps rows of the participating-contact query into records: ListAsync hands the private Parser
 * and Queries.ListMatterParticipatingContacts to LegacyParser.ListAsync, which runs the query over
 * the given connection and applies Parser to each row. The record is keyed by the string from
 * Context.Code() rather than a numbered RecordId, so it is a LegacyRecord<string>. The
 * child-contact and link records hold their MatterParticipatingContactId as a string of the same
 * type.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// A party that takes part in matters (an opponent, a witness, a court), with its name, addresses,
/// numbers and notes; the links say in which matters and roles.
/// </summary>
internal record MatterParticipatingContact : LegacyRecord<string>
{
	/// <summary>
	/// Read with AllowNull, like the other texts, so code that uses it must handle null.
	/// </summary>
	public required string FullName { get; init; }
	public required string Prefix { get; init; }
	public required string FirstName { get; init; }
	public required string LastName { get; init; }
	public required string Company { get; init; }
	public required string PostalAddress { get; init; }
	public required string LegalAddress { get; init; }
	public required string Email { get; init; }
	public required string WebAddress { get; init; }
	public required string Phone_Main { get; init; }
	public required string Phone_Cell { get; init; }
	public required string Phone_Home { get; init; }
	public required string Phone_Fax { get; init; }
	/// <summary>
	/// Not a named column: it is filled by Context.Notes(), the shared notes reader.
	/// </summary>
	public required string Notes { get; init; }

	/// <summary>
	/// Adds FullName to the data part of the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

	/// <summary>
	/// The key is read as the other coded rows read theirs (CODE); every text may be null.
	/// </summary>
	private static MatterParticipatingContact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Code(),
		FullName = Context.TryParseString(Columns.FullName, AllowNull: true),
		Prefix = Context.TryParseString(Columns.Prefix, AllowNull: true),
		FirstName = Context.TryParseString(Columns.FirstName, AllowNull: true),
		LastName = Context.TryParseString(Columns.LastName, AllowNull: true),
		Company = Context.TryParseString(Columns.Company, AllowNull: true),
		PostalAddress = Context.TryParseString(Columns.PostalAddress, AllowNull: true),
		LegalAddress = Context.TryParseString(Columns.LegalAddress, AllowNull: true),
		Email = Context.TryParseString(Columns.Email, AllowNull: true),
		WebAddress = Context.TryParseString(Columns.WebAddress, AllowNull: true),
		Phone_Main = Context.TryParseString(Columns.Phone_Main, AllowNull: true),
		Phone_Cell = Context.TryParseString(Columns.Phone_Cell, AllowNull: true),
		Phone_Home = Context.TryParseString(Columns.Phone_Home, AllowNull: true),
		Phone_Fax = Context.TryParseString(Columns.Phone_Fax, AllowNull: true),
		Notes = Context.Notes(),
	};

	/// <summary>
	/// Token defaults to CancellationToken.None, so a caller that passes none cannot stop the read.
	/// </summary>
	public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ListMatterParticipatingContacts, Token);
}
