/*
 * Lists rows of the Entity table as Department records, each keyed by a lowercased string id with
 * an email and an active flag. ListAsync hands its query and the static Parser, as the row
 * factory, to LegacyParser.ListAsync. The debugger display adds the reference code and an enabled
 * or disabled status taken from IsActive.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Migration.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record Department : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }

	public required bool IsActive { get; init; }

	public required string Email { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode).Status.IsEnabled(IsActive);
	}

	private static Department Parser(DataReaderParserContext Context)
	{
		return new Department
		{
			Id = Context.TryParseString(nameof(Id)),
			ReferenceCode = Context.TryParseString(nameof(Id)),
			Email = Context.TryParseString(nameof(Email)),
			IsActive = Context.TryParseBool(nameof(IsActive))
		};
	}

	public static IAsyncEnumerable<Department> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// Active is aliased to IsActive so it matches nameof(IsActive) in Parser; Lower makes
		// every Id lowercase, so ids that differ only in case come back equal.
		string CommandText = "SELECT Lower([Id]) AS [Id], [Email], [Active] AS [IsActive] FROM [Entity] WITH (NOLOCK)";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Department, DataReaderParserContext>)Parser, CommandText, Token);
	}
}
