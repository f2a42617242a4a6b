/*
 * Defines the legacy matter record and reads it from a source database, one Matter per row
 * returned by the StringTable list query. ListAsync gives LegacyParser the connection details,
 * that query and Parser, and Parser builds each record from the row in its
 * DataReaderParserContext. Parser trims every text column, passes every date through OldIsNull,
 * and inverts the NotActive flag into IsActive. The Id is a long inherited from
 * LegacyRecord<long>. The debugger display adds Subject and the active flag to whatever the base
 * record shows.
 */
namespace UniversalMigrator.Extract.Winvantage.Legacy;

using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Values = StringTable.Values;

#pragma warning disable CA1711 // Identifiers should not have incorrect suffix

#region record C#

internal partial record class Matter : LegacyRecord<long>
{
	/// <summary>
	/// Every property is required and init-only, so Parser's object initializer must assign each
	/// one; adding a property here without a matching assignment there fails to compile.
	/// </summary>
	public required string PracticeArea {get; init; }

	/// <summary>
	/// Holds the negation of the source's NotActive flag, so a row whose flag parses as false
	/// counts as active.
	/// </summary>
	public required bool IsActive {get; init; }

	public required string Client_Id {get; init; }

	public required string MatterStage {get; init; }

	public required string ReferenceCode {get; init; }

	public required string Subject {get; init; }

	public required string Description {get; init; }

	/// <summary>
	/// The nullable date properties are set only in Parser, each from TryParseDateTime followed by
	/// OldIsNull.
	/// </summary>
	public required DateTime? DateOpen {get; init; }

	public required DateTime? DateClosed {get; init; }

	public required string Responsible_Attorney_1 {get; init; }

	public required string Responsible_Attorney_2 {get; init; }

	public required string Responsible_Attorney_3 {get; init; }

	public required string Responsible_Attorney_4 {get; init; }

	public required string Responsible_Attorney_5 {get; init; }

	/// <summary>
	/// Read from its own Responsible_Attorney_2a column, separate from Responsible_Attorney_2.
	/// </summary>
	public required string Responsible_Attorney_2a {get; init; }

	public required string Originating_Attorney_1 {get; init; }

	public required string Originating_Attorney_2 {get; init; }

	public required string Originating_Attorney_3 {get; init; }

	public required string Memo_Bill {get; init; }

	public required string Memo_Matter {get; init; }

	public required string CustomField_FeeType {get; init; }

	public required DateTime? CustomField_DateLastBilled {get; init; }

	public required DateTime? CustomField_DateDue {get; init; }

	public required DateTime? CustomField_DateLastPaid {get; init; }

	public required DateTime? CustomField_DateBillStart {get; init; }

	public required DateTime? CustomField_DateBillStop {get; init; }

	public required string CustomField_CurrentInvoiceNumber {get; init; }

	/// <summary>
	/// Unlike CustomField_CurrentInvoiceNumber, this property and CustomField_NextInvoiceNumber
	/// have the string table's Zero value swapped for its Empty value in Parser.
	/// </summary>
	public required string CustomField_CurrentInvoiceNumber_2 {get; init; }

	public required string CustomField_NextInvoiceNumber {get; init; }

	public required string CustomField_BillFrequency {get; init; }

	public required string CustomField_BillStyle {get; init; }

	public required DateTime? Updated_At {get; init; }

	public required string Updated_By {get; init; }
}

#endregion

#region DebuggerDisplay C#

internal partial record class Matter
{
	/// <summary>
	/// Builds on the base builder's output, adding Subject to the data section and IsActive to the
	/// status section, so the debugger view shows both next to whatever the base record
	/// contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject)
		.Status.Add(IsActive);
}

#endregion

#region Parser C#

internal partial record class Matter
{
	/// <summary>
	/// Maps the current row of Context to one Matter, using StringTable values rather than literals
	/// as column names, and is the row mapper handed to LegacyParser in ListAsync.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context)
	{
		var Responsible_Attorney_1 =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_1(), TrimValue: true), Values.Responsible_Attorney_1());

		var Responsible_Attorney_2 =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_2(), TrimValue: true), Values.Responsible_Attorney_2());

		var Responsible_Attorney_3 =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_3(), TrimValue: true), Values.Responsible_Attorney_3());

		var Responsible_Attorney_4 =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_4(), TrimValue: true), Values.Responsible_Attorney_4());

		var Responsible_Attorney_5 =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_5(), TrimValue: true), Values.Responsible_Attorney_5());

		var Responsible_Attorney_2a =
			new UserRole(Context.TryParseString(Values.Responsible_Attorney_2a(), TrimValue: true), Values.Responsible_Attorney_2a());

		#pragma warning disable IDE0028
		ImmutableArray.Create(
			Responsible_Attorney_1, Responsible_Attorney_2, Responsible_Attorney_3, Responsible_Attorney_4,
			Responsible_Attorney_5, Responsible_Attorney_2a);
		#pragma warning restore IDE0028

		var Originating_Attorney_1 =
			new UserRole(Context.TryParseString(Values.Originating_Attorney_1(), TrimValue: true), Values.Originating_Attorney_1());

		var Originating_Attorney_2 =
			new UserRole(Context.TryParseString(Values.Originating_Attorney_2(), TrimValue: true), Values.Originating_Attorney_2());

		var Originating_Attorney_3 =
			new UserRole(Context.TryParseString(Values.Originating_Attorney_3(), TrimValue: true), Values.Originating_Attorney_3());

		#pragma warning disable IDE0028
		ImmutableArray.Create(Originating_Attorney_1, Originating_Attorney_2, Originating_Attorney_3);
		#pragma warning restore IDE0028

		var Memo_Bill =
			Context.TryParseString(Values.Memo_Bill(), TrimValue: true);

		var Memo_Matter =
			Context.TryParseString(Values.Memo_Matter(), TrimValue: true);

		ImmutableArray.Create(Memo_Bill, Memo_Matter);

		// Read into locals because each value is used twice below, once in the comparison with
		// Zero and once as the result. Trimming happens before the comparison, so a value padded
		// with spaces still matches Zero and is stored as Empty. The comparison is exact and
		// case-sensitive string equality.
		var CustomField_CurrentInvoiceNumber_2 = Context.TryParseString(Values.CustomField_CurrentInvoiceNumber_2(), TrimValue: true);
		var CustomField_NextInvoiceNumber = Context.TryParseString(Values.CustomField_NextInvoiceNumber(), TrimValue: true);

		// Id is parsed as a long from the LegacyRecord_Id column. IsActive is true whenever
		// NotActive parses as false. The attorney and memo properties are read from their columns
		// here as plain trimmed strings. Every other text property is assigned straight from
		// TryParseString, with no substitution.
		return new()
		{
			Id = Context.TryParseLong(Values.LegacyRecord_Id()),
			PracticeArea = Context.TryParseString(Values.PracticeArea(), TrimValue: true),
			IsActive = !Context.TryParseBool(Values.NotActive()),
			Client_Id = Context.TryParseString(Values.Client_Id(), TrimValue: true),
			MatterStage = Context.TryParseString(Values.MatterStage(), TrimValue: true),
			ReferenceCode = Context.TryParseString(Values.ReferenceCode(), TrimValue: true),
			Subject = Context.TryParseString(Values.Subject(), TrimValue: true),
			Description = Context.TryParseString(Values.Description(), TrimValue: true),
			DateOpen = Context.TryParseDateTime(Values.DateOpen()).OldIsNull(),
			DateClosed = Context.TryParseDateTime(Values.DateClosed()).OldIsNull(),
			Responsible_Attorney_1 = Context.TryParseString(Values.Responsible_Attorney_1(), TrimValue: true),
			Responsible_Attorney_2 = Context.TryParseString(Values.Responsible_Attorney_2(), TrimValue: true),
			Responsible_Attorney_3 = Context.TryParseString(Values.Responsible_Attorney_3(), TrimValue: true),
			Responsible_Attorney_4 = Context.TryParseString(Values.Responsible_Attorney_4(), TrimValue: true),
			Responsible_Attorney_5 = Context.TryParseString(Values.Responsible_Attorney_5(), TrimValue: true),
			Responsible_Attorney_2a = Context.TryParseString(Values.Responsible_Attorney_2a(), TrimValue: true),
			Originating_Attorney_1 = Context.TryParseString(Values.Originating_Attorney_1(), TrimValue: true),
			Originating_Attorney_2 = Context.TryParseString(Values.Originating_Attorney_2(), TrimValue: true),
			Originating_Attorney_3 = Context.TryParseString(Values.Originating_Attorney_3(), TrimValue: true),
			Memo_Bill = Context.TryParseString(Values.Memo_Bill(), TrimValue: true),
			Memo_Matter = Context.TryParseString(Values.Memo_Matter(), TrimValue: true),
			CustomField_FeeType = Context.TryParseString(Values.CustomField_FeeType(), TrimValue: true),
			CustomField_DateLastBilled = Context.TryParseDateTime(Values.CustomField_DateLastBilled()).OldIsNull(),
			CustomField_DateDue = Context.TryParseDateTime(Values.CustomField_DateDue()).OldIsNull(),
			CustomField_DateLastPaid = Context.TryParseDateTime(Values.CustomField_DateLastPaid()).OldIsNull(),
			CustomField_DateBillStart = Context.TryParseDateTime(Values.CustomField_DateBillStart()).OldIsNull(),
			CustomField_DateBillStop = Context.TryParseDateTime(Values.CustomField_DateBillStop()).OldIsNull(),
			CustomField_CurrentInvoiceNumber = Context.TryParseString(Values.CustomField_CurrentInvoiceNumber(), TrimValue: true),
			CustomField_CurrentInvoiceNumber_2 =
				CustomField_CurrentInvoiceNumber_2 != Values.Zero() ? CustomField_CurrentInvoiceNumber_2 : Values.Empty(),
			CustomField_NextInvoiceNumber = CustomField_NextInvoiceNumber != Values.Zero() ? CustomField_NextInvoiceNumber : Values.Empty(),
			CustomField_BillFrequency = Context.TryParseString(Values.CustomField_BillFrequency(), TrimValue: true),
			CustomField_BillStyle = Context.TryParseString(Values.CustomField_BillStyle(), TrimValue: true),
			Updated_At = Context.TryParseDateTime(Values.Updated_At()).OldIsNull(),
			Updated_By = Context.TryParseString(Values.Updated_By(), TrimValue: true)
		};
	}

	/// <summary>
	/// Gives LegacyParser the connection string and type, the SqlListRecords query text and Parser
	/// as the row mapper, and passes Token on unchanged, so callers enumerate matters without
	/// handling the reader themselves.
	/// </summary>
	public static IAsyncEnumerable<Matter>
		ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default) =>
		LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, Values.SqlListRecords(), Token);
}

#endregion
