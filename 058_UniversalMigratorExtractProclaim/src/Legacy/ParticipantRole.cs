using UniversalMigrator.Extract.Proclaim.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

/// <summary>
/// The role a contact or a history entry takes on a matter, keyed by the text id that
/// participants and history entries hold.
/// </summary>
internal record ParticipantRole : LegacyRecord<string>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	private static ParticipantRole Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseString(Resources.ParticipantRoleIdColumn, true),
			Subject = Context.TryParseString(Resources.ParticipantRoleSubjectColumn, true),
		};

	public static IAsyncEnumerable<ParticipantRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Resources.ParticipantRoleQuery, Token);
}
