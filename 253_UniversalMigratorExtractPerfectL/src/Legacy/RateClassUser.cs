/*
 * Lists per-user hourly rates for rate classes. Unlike the string-keyed records, it derives from
 * plain LegacyRecord, and its Parser sets no Id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record RateClassUser : LegacyRecord
	{
	public required	string					RateClassId { get; init; }
	public required string					AttorneyId { get; init; }
	public required DateTime				Effective_From { get; init; }
	public required decimal					HourlyRate { get; init; }

	public override DisplayBuilder			GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	static RateClassUser 					Parser(DataReaderParserContext Context)
		{
		return new()
			{
			RateClassId = Context.TryParseString("MD_1_Code"),
			AttorneyId = Context.UserCode("MD_Attorney#_Code"),
			Effective_From = Context.TryParseDateTime("MD_EffectiveDate"),
			HourlyRate = Context.TryParseDecimal("MD_Amount"),
			};
		}

	public static IAsyncEnumerable<RateClassUser>
							ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
		// The first branch joins fee earners to their BL_RATE rows by matching MD_Attorney#_Code
		// to U_Prefix. The second branch adds one row for each fee earner with a non-null
		// U_ST_vat, coded MO, with the amount cast to money. Under UNION, the result column names
		// come from the first branch.
		var				SQL = $"""
		SELECT
		U_Attorney

		,MD_1_Code
		,MD_Attorney#_Code
		,MD_EffectiveDate
		,MD_Amount

		FROM 		cont
		inner join	PR_Multiteam_Data
		on			MD_Attorney#_Code = U_Prefix 
		and			MD_Multiteam_Code = 'BL_RATE'
		WHERE 		U_Fee_Earner = 1
		UNION 
		SELECT 
		U_Attorney
		,'MO' "MD_1_Code"
		,''
		,''
		,cast(U_ST_vat as money) "MD_Amount" 
		FROM 		cont 
		WHERE 		U_Fee_Earner = 1 
		and			U_ST_vat IS NOT NULL
		order by U_Attorney
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);	
		}
	}
