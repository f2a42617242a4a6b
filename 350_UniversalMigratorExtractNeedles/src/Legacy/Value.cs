namespace UniversalMigrator.Extract.Needles.Legacy;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Legacy representation of the value table in the UniversalMigrator.Extract.Needles schema.
/// </summary>
internal record Value : LegacyRecord<(string ValueId, string ValueIdlocation)>
{
	/// <summary>
	/// Gets the value id from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// Value id
	/// </summary>
	public required string ValueId
	{
		// Stored as read from the varchar(20) column. Together with ValueIdlocation it forms the
		// record key.
		get;
		init;
	}

	/// <summary>
	/// Gets the valueIdlocation from the database.
	/// Database type: [nchar](1) NOT NULL<br/>
	/// person (vs. org)
	/// </summary>
	public required string ValueIdlocation
	{
		// This is an nchar(1) column, so a non-null value is a single character held as a string.
		get;
		init;
	}

	/// <summary>
	/// Gets the party_ id from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// FK to provider party
	/// </summary>
	public required string Party_Id
	{
		// Party_Id refers to the provider party. Party_id_location plays the same role for it that
		// ValueIdlocation plays for the value id.
		get;
		init;
	}

	/// <summary>
	/// Gets the party_id_ location from the database.
	/// Database type: [nchar](1) NULL
	/// </summary>
	public required string Party_id_location
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the case_ id from the database.
	/// Database type: [varchar](20) NULL
	/// </summary>
	public required string Case_Id
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the start_date from the database.
	/// Database type: [date] NULL<br/>
	/// Service Date
	/// </summary>
	public required DateOnly? Start_date
	{
		// Start_date is a DateOnly, so any time part in the source is not kept.
		get;
		init;
	}

	/// <summary>
	/// Gets the stop_date from the database.
	/// Database type: [date] NULL
	/// </summary>
	public required DateOnly? Stop_date
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the code from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// CPT code
	/// </summary>
	public required string Code
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the description from the database.
	/// Database type: [varchar](60) NULL<br/>
	/// Description of service if any
	/// </summary>
	public required string Description
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the c_d from the database.
	/// Database type: [nchar](1) NULL<br/>
	/// Current/discontinued
	/// </summary>
	public required string C_d
	{
		// C_d is a single character column marking the row as current or discontinued, as the
		// column description states.
		get;
		init;
	}

	/// <summary>
	/// Gets the period from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// (month,quarter, etc.
	/// </summary>
	public required string Period
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the num_periods from the database.
	/// Database type: [decimal](15, 2) NULL<br/>
	/// Total periods (e.g., 3 hours)
	/// </summary>
	public required decimal? Num_periods
	{
		// Num_periods is decimal(15, 2), so it can hold fractional counts such as 1.50 periods.
		get;
		init;
	}

	/// <summary>
	/// Gets the rate from the database.
	/// Database type: [decimal](10, 2) NULL<br/>
	/// Billing rate per unit of service
	/// </summary>
	public required decimal? Rate
	{
		// Rate is decimal(10, 2), a smaller range than the decimal(11, 2) amount columns. A total
		// computed as Rate times Num_periods may exceed the range of Rate itself.
		get;
		init;
	}

	/// <summary>
	/// Gets the provider from the database.
	/// Database type: [varchar](30) NULL
	/// </summary>
	public required string Provider
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the provider_id_location from the database.
	/// Database type: [nchar](1) NULL
	/// </summary>
	public required string Provider_id_location
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the memo from the database.
	/// Database type: [varchar](2000) NULL<br/>
	/// Notes
	/// </summary>
	public required string Memo
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the total_value from the database.
	/// Database type: [decimal](11, 2) NULL<br/>
	/// Total cost of service
	/// </summary>
	public required decimal? Total_value
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the due from the database.
	/// Database type: [decimal](11, 2) NULL<br/>
	/// Amount left unpaid
	/// </summary>
	public required decimal? Due
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the amount_requested from the database.
	/// Database type: [decimal](11, 2) NULL<br/>
	/// Amount requested in settlement
	/// </summary>
	public required decimal? Amount_requested
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the report_code from the database.
	/// Database type: [varchar](20) NULL
	/// </summary>
	public required string Report_code
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the report_pending from the database.
	/// Database type: [nchar](1) NULL
	/// </summary>
	public required string Report_pending
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the date_requested from the database.
	/// Database type: [date] NULL<br/>
	/// Date settlement requested
	/// </summary>
	public required DateOnly? Date_requested
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the submitted_for_payment from the database.
	/// Database type: [nchar](1) NULL<br/>
	/// Blank/N/B
	/// </summary>
	public required string Submitted_for_payment
	{
		// Submitted_for_payment is a single character flag, kept as read, not converted to a bool.
		get;
		init;
	}

	/// <summary>
	/// Gets the submitted_date from the database.
	/// Database type: [date] NULL
	/// </summary>
	public required DateOnly? Submitted_date
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the settlement_memo from the database.
	/// Database type: [varchar](50) NULL<br/>
	/// notes
	/// </summary>
	public required string Settlement_memo
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the mc_staff_requested from the database.
	/// Database type: [varchar](15) NULL<br/>
	/// Staff who made case request
	/// </summary>
	public required string Mc_staff_requested
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the mc_date_requested from the database.
	/// Database type: [date] NULL<br/>
	/// Date requested from SW
	/// </summary>
	public required DateOnly? Mc_date_requested
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the mc_record_request_id from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// ID of the MCM record this request is generated against
	/// </summary>
	public required string Mc_record_request_Id
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the mc_request_type from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// despoke,zoom,t-sheet,etc.
	/// </summary>
	public required string Mc_request_type
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the mc_request_id from the database.
	/// Database type: [varchar](8) NULL
	/// </summary>
	public required string Mc_request_Id
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the reduction from the database.
	/// Database type: [decimal](11, 2) NULL
	/// </summary>
	public required decimal? Reduction
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the accounting_id from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// Needles Payments Account to stamp carrier invoices
	/// </summary>
	public required string Accounting_Id
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the case_status from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// default(Vegas) from SW
	/// </summary>
	public required string Case_status
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the case_status_attn from the database.
	/// Database type: [varchar](20) NULL<br/>
	/// Internal note from SW
	/// </summary>
	public required string Case_status_attn
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the case_status_client from the database.
	/// Database type: [varchar](20) NULL
	/// </summary>
	public required string Case_status_client
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the date_created from the database.
	/// Database type: [datetime] NULL
	/// </summary>
	public required DateTime? Date_created
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the staff_created from the database.
	/// Database type: [varchar](15) NULL
	/// </summary>
	public required string Staff_created
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the date_modified from the database.
	/// Database type: [datetime] NULL
	/// </summary>
	public required DateTime? Date_modified
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the staff_modified from the database.
	/// Database type: [varchar](15) NULL
	/// </summary>
	public required string Staff_modified
	{
		get;
		init;
	}

	/// <summary>
	/// Gets the app_modified from the database.
	/// Database type: [varchar](25) NULL
	/// </summary>
	public required string App_modified
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// No fields are added to the debugger display beyond what the base record already shows.
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Parse a <see cref="Value" /> from a <see cref="DataReaderParserContext" />.
	/// </summary>
	/// <param name="Context">
	/// The <see cref="DataReaderParserContext" /> to parse the object from.
	/// </param>
	/// <returns>
	/// The parsed <see cref="Value" />.
	/// </returns>
	static private Value Parser(DataReaderParserContext
		Context)
	{
		// Each constant must match the column name in the source table. The reader looks columns
		// up by these strings, not by position.
		const string valueIdColumnName = "value_id";
		const string valueIdlocationColumnName = "valueIdlocation";
		// The spaces in "party_ id", "party_id_ location" and "case_ id" are part of the column
		// names as they exist in the table. Keep them exactly as written, or the lookup will not
		// match the column.
		const string party_IdColumnName = "party_ id";
		const string party_id_locationColumnName = "party_id_ location";
		const string case_IdColumnName = "case_ id";
		const string start_dateColumnName = "start_date";
		const string stop_dateColumnName = "stop_date";
		const string codeColumnName = "code";
		const string descriptionColumnName = "description";
		const string c_dColumnName = "c_d";
		const string periodColumnName = "period";
		const string num_periodsColumnName = "num_periods";
		const string rateColumnName = "rate";
		const string providerColumnName = "provider";
		const string provider_id_locationColumnName = "provider_id_location";
		const string memoColumnName = "memo";
		const string total_valueColumnName = "total_value";
		const string dueColumnName = "due";
		const string amount_requestedColumnName = "amount_requested";
		const string report_codeColumnName = "report_code";
		const string report_pendingColumnName = "report_pending";
		const string date_requestedColumnName = "date_requested";
		const string submitted_for_paymentColumnName = "submitted_for_payment";
		const string submitted_dateColumnName = "submitted_date";
		const string settlement_memoColumnName = "settlement_memo";
		const string mc_staff_requestedColumnName = "mc_staff_requested";
		const string mc_date_requestedColumnName = "mc_date_requested";
		const string mc_record_request_idColumnName = "mc_record_request_id";
		const string mc_request_typeColumnName = "mc_request_type";
		const string mc_request_idColumnName = "mc_request_id";
		const string reductionColumnName = "reduction";
		const string accounting_idColumnName = "accounting_id";
		const string case_statusColumnName = "case_status";
		const string case_status_attnColumnName = "case_status_attn";
		const string case_status_clientColumnName = "case_status_client";
		const string date_createdColumnName = "date_created";
		const string staff_createdColumnName = "staff_created";
		const string date_modifiedColumnName = "date_modified";
		const string staff_modifiedColumnName = "staff_modified";
		const string app_modifiedColumnName = "app_modified";
		// The key is built from two columns together. A value id only identifies a row when paired
		// with its location flag, so two rows may share a value id and differ only in location.
		string? valueId = Context.TryParseString(valueIdColumnName, true);
		string? valueIdlocation = Context.TryParseString(valueIdlocationColumnName, true);
		(string ValueId, string ValueIdlocation) id = (valueId!, valueIdlocation!);
		return new()
		{
			Id = id,
			ValueId = valueId!,
			ValueIdlocation = valueIdlocation!,
			Party_Id = Context.TryParseString(party_IdColumnName, true)!,
			Party_id_location = Context.TryParseString(party_id_locationColumnName, true)!,
			Case_Id = Context.TryParseString(case_IdColumnName, true)!,
			Start_date = Context.TryParseDateOnly(start_dateColumnName).OldIsNull(),
			Stop_date = Context.TryParseDateOnly(stop_dateColumnName).OldIsNull(),
			Code = Context.TryParseString(codeColumnName, true)!,
			Description = Context.TryParseString(descriptionColumnName, true)!,
			C_d = Context.TryParseString(c_dColumnName, true)!,
			Period = Context.TryParseString(periodColumnName, true)!,
			Num_periods = Context.TryParseDecimal(num_periodsColumnName).ZeroIsNull(),
			Rate = Context.TryParseDecimal(rateColumnName).ZeroIsNull(),
			Provider = Context.TryParseString(providerColumnName, true)!,
			Provider_id_location = Context.TryParseString(provider_id_locationColumnName, true)!,
			Memo = Context.TryParseString(memoColumnName, true)!,
			Total_value = Context.TryParseDecimal(total_valueColumnName).ZeroIsNull(),
			Due = Context.TryParseDecimal(dueColumnName).ZeroIsNull(),
			Amount_requested = Context.TryParseDecimal(amount_requestedColumnName).ZeroIsNull(),
			Report_code = Context.TryParseString(report_codeColumnName, true)!,
			Report_pending = Context.TryParseString(report_pendingColumnName, true)!,
			Date_requested = Context.TryParseDateOnly(date_requestedColumnName).OldIsNull(),
			Submitted_for_payment = Context.TryParseString(submitted_for_paymentColumnName, true)!,
			Submitted_date = Context.TryParseDateOnly(submitted_dateColumnName).OldIsNull(),
			Settlement_memo = Context.TryParseString(settlement_memoColumnName, true)!,
			Mc_staff_requested = Context.TryParseString(mc_staff_requestedColumnName, true)!,
			Mc_date_requested = Context.TryParseDateOnly(mc_date_requestedColumnName).OldIsNull(),
			Mc_record_request_Id =
				Context.TryParseString(mc_record_request_idColumnName, true)!,
			Mc_request_type = Context.TryParseString(mc_request_typeColumnName, true)!,
			Mc_request_Id = Context.TryParseString(mc_request_idColumnName, true)!,
			Reduction = Context.TryParseDecimal(reductionColumnName).ZeroIsNull(),
			Accounting_Id = Context.TryParseString(accounting_idColumnName, true)!,
			Case_status = Context.TryParseString(case_statusColumnName, true)!,
			Case_status_attn = Context.TryParseString(case_status_attnColumnName, true)!,
			Case_status_client = Context.TryParseString(case_status_clientColumnName, true)!,
			Date_created = Context.TryParseDateTime(date_createdColumnName).OldIsNull(),
			Staff_created = Context.TryParseString(staff_createdColumnName, true)!,
			Date_modified = Context.TryParseDateTime(date_modifiedColumnName).OldIsNull(),
			Staff_modified = Context.TryParseString(staff_modifiedColumnName, true)!,
			App_modified = Context.TryParseString(app_modifiedColumnName, true)!,
		};
	}

	/// <summary>
	/// Parse and return all instances of <see cref="Value" /> from the specified SQL Server database.
	/// </summary>
	/// <param name="ConnectionString">
	/// The SQL Server connection string to the database containing the <see cref="Value" />s.
	/// </param>
	/// <param name="ConnectionType">
	/// A <see cref="DatabaseConnectionType" /> value that indicates the type of database being accessed by <paramref name="ConnectionString" />.
	/// </param>
	/// <param name="Token">
	/// A <see cref="CancellationToken" /> used to cancel the parse, if needed.
	/// </param>
	/// <returns>
	/// A <see cref="IAsyncEnumerable{T}" /> object that can be used to iterate over all of the parsed <see cref="Value" />s.
	/// </returns>
	static public IAsyncEnumerable<Value> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// This is the source table name handed to the shared list routine. It must match the table
		// the columns above belong to.
		const string name = "value";
		// Rows are read lazily through the returned async sequence. Each row is turned into a
		// Value by Parser, and Token can stop the enumeration part way.
		return LegacyParser.ListAsync<Value>(ConnectionString, ConnectionType, Parser, name, Token);
	}
}
