using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// One link between a matter (Id) and an account; an account can be linked to several matters.
/// </summary>
internal record MatterAccountLink : LegacyRecord<string>
{
	public required string AccountId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(AccountId, nameof(AccountId));
	}

	/// <summary>
	/// Columns are looked up by property name, as in MatterJmtDate.
	/// </summary>
	private static MatterAccountLink Parser(DataReaderParserContext Context)
	{
		return new MatterAccountLink
		{
			Id = Context.TryParseString(nameof(Id), true),
			AccountId = Context.TryParseString(nameof(AccountId), true),
		};
	}

	public static IAsyncEnumerable<MatterAccountLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.MatterAccountLinks, Token);
	}
}
