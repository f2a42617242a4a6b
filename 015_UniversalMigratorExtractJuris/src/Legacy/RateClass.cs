#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents a rate class.
/// </summary>
internal record RateClass : LegacyRecord<String> {
	/// <summary>
	/// The key is the billing rate id, which rate class users reference through their RateClassId.
	/// Active is the opposite of the INACTIVE column's Y or N flag.
	/// </summary>
	private static RateClass Parser(DataReaderParserContext Context) => new RateClass {
		Id = Context.TryParseString(SourceLegacyCategories.SY05400.BILLRATETXID, true),
		Subject = Context.TryParseString(SourceLegacyCategories.SY05400.DESCRIPTN, true),
		Active = !Context.TryParseBoolYN(SourceLegacyCategories.SY05400.INACTIVE),
	};

	/// <summary>
	/// The display name.
	/// </summary>
	public required String Subject { get; init; }

	/// <summary>
	/// The activation state.
	/// </summary>
	public required Boolean Active { get; init; }
	/// <summary>
	/// The active flag is shown as an enabled or disabled status next to the subject.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(Active);
	/// <summary>
	/// All three columns read by the parser must stay in this SELECT list.
	/// </summary>
	public static IAsyncEnumerable<RateClass> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT BILLRATETXID, DESCRIPTN, INACTIVE FROM {SourceLegacyCategories.SY05400}";
		return LegacyParser.ListAsync<RateClass>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
