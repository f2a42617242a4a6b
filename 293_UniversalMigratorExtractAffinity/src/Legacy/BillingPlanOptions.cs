/*
 * Reads billing plan option rows from a legacy database into immutable records. ListAsync sends a
 * fixed command and the static Parser to LegacyParser.ListAsync and returns that async stream
 * unchanged.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record BillingPlanOptions : LegacyRecord<string>
{
	public required string Subject { get; init; }
	public required string UnitType { get; init; }
	public required string Classification { get; init; }
	/// <summary>
	/// Read with TryParseLong into a non-nullable long, unlike the string properties beside it.
	/// </summary>
	public required long NumUnits { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	private static BillingPlanOptions Parser(DataReaderParserContext Context) => new ()
	{
		Id = Context.TryParseString(DesStrings.BillingPlanOptionsServiceIdColumn, true)
		,
		Subject = Context.TryParseString(DesStrings.BillingPlanOptionsServiceNameColumn, true)
		,
		UnitType = Context.TryParseString(DesStrings.BillingPlanOptionsUnitCodeColumn, true)
		,
		Classification = Context.TryParseString(DesStrings.BillingPlanOptionsTypeColumn, true)
		,
		NumUnits = Context.TryParseLong(DesStrings.BillingPlanOptionsUnitsNumberColumn)
		,
	};
	public static IAsyncEnumerable<BillingPlanOptions> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var command = DesCommands.GetBillingPlanOptionsCommand;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
	}
}
