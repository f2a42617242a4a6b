/*
 * Reads matter rows from the legacy XPRO1 table and turns each into an immutable Matter record.
 * ListAsync builds the SELECT text and hands it with Parser to LegacyParser.ListAsync, which calls
 * Parser once per row. It then keeps only the first Matter seen for each Id. StandardColumns is
 * handed to GetCustomValues, so any column not named there can end up in CustomValues.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
	;

internal record Matter : ExtendableAbacusObject
	{
	public required string Description {get; init;}
	public required string Display_Number {get; init;}
	public required ImmutableArray<WhoId> Attorney {get; init;}
	public required ImmutableArray<WhoId> Associate {get; init;}
	public required string Practice_Area {get; init;}
	public required string Court {get; init;}
	public required DateTime? Opened_At {get; init;}
	public required DateTime? Closed_At {get; init;}
	public required DateTime? Created_At {get; init;}
	public required string Created_By {get; init;}

	/// <summary>
	/// Adds the display number and description after whatever the base class shows, so matters can
	/// be told apart in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder
		) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add
				(Display_Number
				,Description
				)
			;

	/// <summary>
	/// Called once per data-reader row. Id and PrimaryKey both read the Constants.Id column, which
	/// the query fills by aliasing KEY_XPRO1_MATTER. The date fields go through OldIsNull, so a
	/// null DateTime? can reach the record. Created_At comes from the entry date and Created_By
	/// from the opened-by field.
	/// </summary>
	static Matter Parser
		(DataReaderParserContext Context
		) =>
			new()
				{
				Id = Context.Id(Constants.Id),
				PrimaryKey = Context.PrimaryKey(Constants.Id),
				SafeId = Context.SafeId(),
				Associate = Context.Who(Fields.Associate),
				Description = Context.TryParseString
					(Fields.Description),
				Display_Number = Context.TryParseString
					(Fields.Display_Number),
				Attorney = Context.Who(Fields.Attorney),
				Practice_Area = Context.TryParseString
					(Fields.Practice_Area),
				Court = Context.TryParseString
					(Fields.Court),
				Opened_At = Context.TryParseDateTime
					(Fields.Opened_At).OldIsNull(),
				Closed_At = Context.TryParseDateTime
					(Fields.Closed_At).OldIsNull(),
				Created_At = Context.Entry(Fields.Entry_Date).OldIsNull(),
				Created_By = Context.Operator(Fields.Opened_By),
				CustomValues = Context.GetCustomValues
					(StandardColumns
					)
				};

	/// <summary>
	/// Compared with StringComparer.InvariantCultureIgnoreCase, so names differing only in case
	/// count as one, and repeated entries collapse into a single set member.
	/// </summary>
	public static ImmutableHashSet<string> StandardColumns {get;} =
		new []
			{
			Fields.Description,
			Fields.Display_Number,
			Fields.Attorney,
			Fields.Practice_Area,
			Fields.Opened_At,
			Fields.Closed_At,
			Fields.Entry_Date,
			Fields.Opened_By,
			Fields.N_Fields,
			Constants.ID,
			Constants.PRIMARYKEY,
			Constants.DESCRIPTION,
			Constants.DISPLAY_NUMBER,
			Constants.ASSOCIATE,
			Constants.ATTORNEY,
			Constants.PRACTICE_AREA,
			Constants.COURT,
			Constants.OPENED_AT,
			Constants.CLOSED_AT,
			Constants.CREATED_BY,
			Constants.CREATED_AT,
			Constants.ID,
			Constants.KEY_XPRO1_MATTER,
			Constants.Id,

			}.ToImmutableHashSet
				(StringComparer.InvariantCultureIgnoreCase
				);

	/// <summary>
	/// DistinctBy keeps the first matter for each Id, in the order the query returns rows, and
	/// drops any later row with the same Id.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync
		(string ConnectionString
		,DatabaseConnectionType ConnectionType
		,string Schema
		,CancellationToken Token = default
		) =>
			ListInternalAsync
				(ConnectionString
				,ConnectionType
				,Schema
				,Token
				)
			.DistinctBy
				(x => x.Id
				);

	static IAsyncEnumerable<Matter> ListInternalAsync
		(string ConnectionString
		,DatabaseConnectionType ConnectionType
		,string Schema
		,CancellationToken Token = default
		)
		{
		// Single quotes in Schema are doubled so the value stays inside its SQL string literal and
		// comes back as the [$schema] column. The WHERE clause keeps only XPRO1 rows whose ID is
		// 'Matter'.
		string commandText =
			$"""
			SELECT
				{Constants.ID},
				{Constants.KEY_XPRO1_MATTER} as {Constants.Id},
				'{Schema?.Replace("'","''")}' as [$schema],
				{Constants.DESCRIPTION},
				{Constants.DISPLAY_NUMBER},
				{Constants.ASSOCIATE},
				{Constants.ATTORNEY},
				{Constants.PRACTICE_AREA},
				{Constants.COURT},
				{Constants.OPENED_AT},
				{Constants.CLOSED_AT},
				{Constants.CREATED_BY},
				{Constants.CREATED_AT}
			FROM XPRO1
			WHERE {Constants.ID} = 'Matter'
			""";

		return LegacyParser.ListAsync
			(ConnectionString
			,ConnectionType
			,Parser
			,commandText
			,Token
			);
		}
	}
