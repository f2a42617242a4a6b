/*
 * Reads the tbMedicalCase table and turns each row into a record that links a matter to a medical
 * provider and that provider's role. ListAsync sends one fixed query through LegacyParser, which
 * calls Parser for each row, and then filters the stream with WhereIdIsValid.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record MatterParticipatingContact_Medical : LegacyRecord<long>, IHasMatterId
{
	public required long MatterId { get; init; }

	public required long? MedicalProviderId { get; init; }

	public required string Role { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Sets the record id from the medical case id. The matter id is read through Context.CaseId
	/// rather than TryParseLong, and the provider id is passed through ZeroIsNull.
	/// </summary>
	static MatterParticipatingContact_Medical Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(Columns.Id),
			MatterId = Context.CaseId(Columns.CaseId),
			MedicalProviderId = Context.TryParseLong(Columns.DoctorId).ZeroIsNull(),
			Role = Context.TryParseString(Columns.Role),
		};
	}

	public static IAsyncEnumerable<MatterParticipatingContact_Medical> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The query drops any row whose doctor id is 0 or NULL, because NULL <> 0 is not true in
		// SQL.
		const string query = """
		                     SELECT
		                     	tbMedicalCase.iMedicalCaseID AS [Id],
		                     	tbMedicalCase.iCaseID AS [FirmCount_Make_Migration_Work_As_I_Couldnt_Find_A_Subsitute_Marked_As_Id_That_Also_Wasnt_A_Duplicate],
		                     	tbMedicalCase.iCaseID AS [CaseId],
		                     	tbMedicalCase.iDoctorsID AS [DoctorId],
		                     	tbMedicalCase.szRole AS [Role]
		                     FROM
		                     	tbMedicalCase
		                     WHERE
		                     	tbMedicalCase.iDoctorsID <> 0
		                     """;
		return LegacyParser.ListAsync<MatterParticipatingContact_Medical>(ConnectionString, ConnectionType,
				Parser, query, Token)
			.WhereIdIsValid();
	}
}
