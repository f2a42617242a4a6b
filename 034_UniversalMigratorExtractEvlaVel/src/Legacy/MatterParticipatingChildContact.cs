using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// A person who works for a participating contact, with the role and title they hold there, their
/// address, numbers and notes.
/// </summary>
internal record MatterParticipatingChildContact : LegacyRecord<long>
{
	public required string MatterParticipatingContactId { get; init; }
	public required string FullName { get; init; }
	public required string Role { get; init; }
	public required string Title { get; init; }
	public required string PostalAddress { get; init; }
	public required string Email { get; init; }
	public required string Phone_Main { get; init; }
	public required string Phone_Cell { get; init; }
	public required string Phone_Fax { get; init; }
	public required string Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

	/// <summary>
	/// The key is read as the other numbered rows read theirs (RecordId); every text may be null.
	/// </summary>
	private static MatterParticipatingChildContact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.RecordId(),
		MatterParticipatingContactId = Context.TryParseString(Columns.MatterParticipatingContactId, true),
		FullName = Context.TryParseString(Columns.FullName, AllowNull: true),
		Role = Context.TryParseString(Columns.Role, AllowNull: true),
		Title = Context.TryParseString(Columns.Title, AllowNull: true),
		PostalAddress = Context.TryParseString(Columns.PostalAddress, AllowNull: true),
		Email = Context.TryParseString(Columns.Email, AllowNull: true),
		Phone_Main = Context.TryParseString(Columns.Phone_Main, AllowNull: true),
		Phone_Cell = Context.TryParseString(Columns.Phone_Cell, AllowNull: true),
		Phone_Fax = Context.TryParseString(Columns.Phone_Fax, AllowNull: true),
		Notes = Context.Notes(),
	};

	public static IAsyncEnumerable<MatterParticipatingChildContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ListMatterParticipatingChildContacts, Token);
}
