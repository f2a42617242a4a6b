/*
 * Loads user groups from a legacy table by pairing a SELECT of their id and name with Parser.
 * LegacyParser.ListAsync then streams the resulting UserGroup records.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal record UserGroup : LegacyRecord<string>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	static UserGroup Parser(DataReaderParserContext Context)
	{
		return new UserGroup
		{
			Id = Context.TryParseId(Fields.UserGroup.Id),
			Subject = Context.TryParseString(Fields.UserGroup.Name),
		};
	}

	public static IAsyncEnumerable<UserGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var query = $"""
			SELECT '{Fields.UserGroup.Id}', '{Fields.UserGroup.Name}'
			FROM '{Fields.UserGroup.INFORMATION_SCHEMA__TABLE_NAME}';
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
