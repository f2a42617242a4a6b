/*
 * Streams the per-employee billing rates of each rate class from the PM10100 table via
 * LegacyParser.ListAsync and Parser. RateClassId reads BILLRATETXID, the same column RateClass
 * uses as its Id, so the two can be joined on it. The record itself has no key.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents a rate class user.
/// </summary>
internal record RateClassUser : LegacyRecord {
	private static RateClassUser Parser(DataReaderParserContext Context) => new RateClassUser {
		RateClassId = Context.TryParseString(SourceLegacyCategories.PM10100.BILLRATETXID, true),
		UserId = Context.TryParseString(SourceLegacyCategories.PM10100.EMPLOYID, true),
		HourlyRate = Context.TryParseDecimal(SourceLegacyCategories.PM10100.BILLINGRATE),
	};

	/// <summary>
	/// The rate class id.
	/// </summary>
	public required String RateClassId { get; init; }

	/// <summary>
	/// The user id.
	/// </summary>
	public required String UserId { get; init; }

	/// <summary>
	/// The hourly rate.
	/// </summary>
	public required Decimal HourlyRate { get; init; }
	/// <summary>
	/// The debugger display puts RateClassId in the key slot even though the record has no key,
	/// followed by the user id and then the hourly rate as the postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(RateClassId).Data.Add(UserId).Postfix.Add(HourlyRate);
	public static IAsyncEnumerable<RateClassUser> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT BILLRATETXID, EMPLOYID, BILLINGRATE FROM {SourceLegacyCategories.PM10100}";
		return LegacyParser.ListAsync<RateClassUser>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
