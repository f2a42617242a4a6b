/*
 * Builds practice area records from two sources merged in one query. The Code column becomes both
 * Id and ReferenceCode, and the Description column becomes Subject.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record PracticeArea : LegacyRecord<string>
	{
	public required	string					ReferenceCode { get; init; }
	public required string					Subject { get; init; }

	public override DisplayBuilder			GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

	static PracticeArea						Parser(DataReaderParserContext Context)
		{
		var				Code = Context.TryParseString("Code");
		return new()
			{
			Id = Code,

			ReferenceCode = Code,
			Subject = Context.Name("Description")
			};
		}

	public static IAsyncEnumerable<PracticeArea>	ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
		// UNION drops rows that match in both Code and Description. A code returned by both
		// branches with different descriptions still yields two records with the same Id. The
		// second branch only takes PL_VOMatterTypes keys that appear as PBCC_Character4 in SD_AZ
		// rows with PBCC_Inactive = 0.
		var				SQL = $"""
		SELECT 
		PBCC_Character1 "Code", 
		PBCC_Character2 "Description"
		FROM PR_PBMiscCodes WHERE PBCC_Character3 = 'UC-SPEC-REQUIRED'
		UNION 
		SELECT 
		PV_KeyCombo "Code", 
		PV_Value "Description"
		from [PL_VOMatterTypes] where PV_KeyCombo IN ( 
		SELECT PBCC_Character4 
		FROM PR_PBMiscCodes WHERE PBCC_Character1 like 'SD_AZ%' 
		and PBCC_Character3 = 'UC-SPEC-REQUIRED' 
		and PBCC_Character4 is not null 
		and PBCC_Inactive = 0 
		)
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);	
		}
	}
