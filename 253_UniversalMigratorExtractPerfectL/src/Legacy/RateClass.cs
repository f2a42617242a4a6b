/*
 * Produces one rate class for each distinct MD_1_Code among the BL_RATE rows of PR_Multiteam_Data,
 * using the code as Id and ReferenceCode and its description as Subject.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record RateClass : LegacyRecord<string>
	{
	public required	string					ReferenceCode { get; init; }
	public required string					Subject { get; init; }

	public override DisplayBuilder			GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	static RateClass					Parser(DataReaderParserContext Context)
		{
		var				Code = Context.TryParseString("MD_1_Code");
		return new()
			{
			Id = Code,

			ReferenceCode = Code,
			Subject = Context.Name("MD_1_Description")
			};
		}

	public static IAsyncEnumerable<RateClass>
							ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
		// GROUP BY with max keeps codes unique: two rows coded A, with descriptions x and y,
		// collapse into one row, A with y.
		var				SQL = $"""
		SELECT 
		MD_1_Code, max(MD_1_Description) as MD_1_Description
		FROM PR_Multiteam_Data WHERE MD_Multiteam_Code = 'BL_RATE' 
		GROUP BY MD_1_Code
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);	
		}
	}
