/*
 * Reads plaintiff insurance rows from a legacy database into immutable records. ListAsync gives
 * LegacyParser a SELECT on the MutableName table, ordered by id, together with Parser. Parser maps
 * each row's columns, named through PlaintiffInsuranceCollection, onto the record's properties.
 * The debugger display adds only the note to the base display.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal record PlaintiffInsurance : LegacyRecord<Int64>
{
	public required Int64 MatterId { get; init; }
	public required Int64 InsuranceId { get; init; }
	/// <summary>
	/// The four counsel contact IDs are nullable, and Parser passes each parsed value through
	/// DefaultIsNull(0). MatterId and InsuranceId stay plain Int64, unlike CalendarEntry's nullable
	/// MatterId.
	/// </summary>
	public required Int64? CounselCompanyContactId { get; init; }
	public required Int64? CounselPersonContactId { get; init; }
	public required Int64? CoCounselCompanyContactId { get; init; }
	public required Int64? CoCounselPersonContactId { get; init; }
	public required String Note { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
	) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Note);

	/// <summary>
	/// Note is read with TryParseString's second argument set to true, the same way CalendarEntry
	/// reads its text fields. The timestamps use the context's own Created_At and Updated_At
	/// readers rather than TryParseDateTime.
	/// </summary>
	private static PlaintiffInsurance Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(PlaintiffInsuranceCollection._Id.Name),
		MatterId = Context.MatterId(PlaintiffInsuranceCollection._MatterId.Name),
		InsuranceId = Context.TryParseLong(PlaintiffInsuranceCollection._InsuranceId.Name),
		CounselCompanyContactId = Context.TryParseLong(PlaintiffInsuranceCollection._CounselCompanyContactId.Name).DefaultIsNull(0),
		CounselPersonContactId = Context.TryParseLong(PlaintiffInsuranceCollection._CounselPersonContactId.Name).DefaultIsNull(0),
		CoCounselCompanyContactId = Context.TryParseLong(PlaintiffInsuranceCollection._CoCounselCompanyContactId.Name).DefaultIsNull(0),
		CoCounselPersonContactId = Context.TryParseLong(PlaintiffInsuranceCollection._CoCounselPersonContactId.Name).DefaultIsNull(0),
		Note = Context.TryParseString(PlaintiffInsuranceCollection._Note.Name, true),
		Created_At = Context.Created_At(PlaintiffInsuranceCollection._Created_At.Name),
		Updated_At = Context.Updated_At(PlaintiffInsuranceCollection._Updated_At.Name),
	};

	/// <summary>
	/// Ordering by the id column ascending makes the stream come back sorted by Id. Token is
	/// forwarded so the caller can cancel the read.
	/// </summary>
	public static IAsyncEnumerable<PlaintiffInsurance> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		System.Threading.CancellationToken Token = default
	) => LegacyParser.ListAsync(
		ConnectionString,
		ConnectionType,
		Parser,
		$"SELECT * FROM [{MutableName}] ORDER BY {PlaintiffInsuranceCollection._Id.Name} ASC",
		Token
	);
}
