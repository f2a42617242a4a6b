/*
 * Builds one record per tbCase row, holding the ids of the parties linked to that case and the
 * insurance claim number. The parties are the client, employer, union and union rep, insurer and
 * adjuster, opposing firm and attorney, case management company and manager, referring firm and
 * attorney, and the workers' comp and group health carriers. ListAsync runs a single query over
 * tbCase, and LegacyParser hands each row to Parser. WhereIdIsValid then filters the resulting
 * async stream. Because there is exactly one record per case, the record id and the matter id are
 * the same case id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record MatterParticipatingContact_Standard : LegacyRecord<long>, IHasMatterId
{
	public required long MatterId { get; init; }

	/// <summary>
	/// Each party id is nullable and is filled through ZeroIsNull, so an unset link in the case row
	/// can be kept apart from a real contact id.
	/// </summary>
	public required long? ClientId { get; init; }

	public required long? EmployerId { get; init; }

	public required long? UnionId { get; init; }

	public required long? UnionRepId { get; init; }

	public required long? InsuranceCompanyId { get; init; }

	public required long? AdjusterId { get; init; }

	public required long? OpposingFirmId { get; init; }

	public required long? OpposingAttorneyId { get; init; }

	public required long? CaseManagementCompanyId { get; init; }

	public required long? CaseManagerId { get; init; }

	public required long? OriginatingFirmId { get; init; }

	public required long? OriginatingAttorneyId { get; init; }

	public required long? WorkersCompCarrierId { get; init; }

	public required long? GroupHealthCarrierId { get; init; }

	/// <summary>
	/// ClaimNumber is the only value that is not an id. A non-NULL claim number is enough on its
	/// own to make the query return the case.
	/// </summary>
	public required string ClaimNumber { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Id and MatterId both read the CaseId column, so case 42 yields Id 42 and MatterId 42. The
	/// opposing and referral columns are read under their SQL aliases, such as OtherFirmId and
	/// ReferredByAttId, and are stored under the target property names.
	/// </summary>
	static MatterParticipatingContact_Standard Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(Columns.CaseId),
			MatterId = Context.TryParseLong(Columns.CaseId),
			ClientId = Context.TryParseLong(Columns.ClientId).ZeroIsNull(),
			EmployerId = Context.TryParseLong(Columns.EmployerId).ZeroIsNull(),
			UnionId = Context.TryParseLong(Columns.UnionId).ZeroIsNull(),
			UnionRepId = Context.TryParseLong(Columns.UnionRepId).ZeroIsNull(),
			InsuranceCompanyId = Context.TryParseLong(Columns.InsuranceCompanyId).ZeroIsNull(),
			AdjusterId = Context.TryParseLong(Columns.AdjusterId).ZeroIsNull(),
			OpposingFirmId = Context.TryParseLong(Columns.OtherFirmId).ZeroIsNull(),
			OpposingAttorneyId = Context.TryParseLong(Columns.OtherAttorneyId).ZeroIsNull(),
			CaseManagementCompanyId = Context.TryParseLong(Columns.CaseMgmtCompanyId).ZeroIsNull(),
			CaseManagerId = Context.TryParseLong(Columns.CaseMgmtStaffId).ZeroIsNull(),
			OriginatingFirmId = Context.TryParseLong(Columns.ReferredByFirmId).ZeroIsNull(),
			OriginatingAttorneyId = Context.TryParseLong(Columns.ReferredByAttId).ZeroIsNull(),
			WorkersCompCarrierId = Context.TryParseLong(Columns.WorkersCompId).ZeroIsNull(),
			GroupHealthCarrierId = Context.TryParseLong(Columns.GroupHealthId).ZeroIsNull(),
			ClaimNumber = Context.TryParseString(Columns.ClaimNumber),
		};
	}

	public static IAsyncEnumerable<MatterParticipatingContact_Standard> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The WHERE clause keeps a case when any of the fourteen id columns is nonzero or the
		// claim number is not NULL. A case with every id at 0 and a NULL claim number yields no
		// record, but an empty-string claim number still passes. NOLOCK lets SQL Server read
		// tbCase without taking shared locks, so rows that other transactions are changing may be
		// read uncommitted.
		const string query = """
		                     SELECT
		                     	tbCase.iCaseID AS [Id],
		                     	tbCase.iCaseID AS [MatterId],
		                     	tbCase.iCaseID AS [CaseId],
		                     	tbCase.iClientID AS [ClientId],
		                     	tbCase.iEmployerID AS [EmployerId],
		                     	tbCase.iUnionID AS [UnionId],
		                     	tbCase.iUnionRepID AS [UnionRepId],
		                     	tbCase.iInsuranceCoID AS [InsuranceCompanyId],
		                     	tbCase.iInsAdjusterID AS [AdjusterId],
		                     	tbCase.iFirmID3rdParty AS [OtherFirmId],
		                     	tbCase.iAttorney3rdPartyID AS [OtherAttorneyId],
		                     	tbCase.iCaseManagerCoID AS [CaseMgmtCompanyId],
		                     	tbCase.iCaseManagerID AS [CaseMgmtStaffId],
		                     	tbCase.iReferredByFirmID AS [ReferredByFirmId],
		                     	tbCase.iReferredByAttID AS [ReferredByAttId],
		                     	tbCase.iWorkersCompID AS [WorkersCompId],
		                     	tbCase.iHealthInsCoID AS [GroupHealthId],
		                     	tbCase.szInsuranceClaimNumber AS [ClaimNumber]
		                     FROM
		                     	tbCase WITH (NOLOCK)
		                     WHERE
		                     	(tbCase.iClientID <> 0)
		                     	OR (tbCase.iEmployerID <> 0)
		                     	OR (tbCase.iUnionID <> 0)
		                     	OR (tbCase.iUnionRepID <> 0)
		                     	OR (tbCase.iInsuranceCoID <> 0)
		                     	OR (tbCase.iInsAdjusterID <> 0)
		                     	OR (tbCase.iFirmID3rdParty <> 0)
		                     	OR (tbCase.iAttorney3rdPartyID <> 0)
		                     	OR (tbCase.iCaseManagerCoID <> 0)
		                     	OR (tbCase.iCaseManagerID <> 0)
		                     	OR (tbCase.iReferredByFirmID <> 0)
		                     	OR (tbCase.iReferredByAttID <> 0)
		                     	OR (tbCase.iWorkersCompID <> 0)
		                     	OR (tbCase.iHealthInsCoID <> 0)
		                     	OR (tbCase.szInsuranceClaimNumber IS NOT NULL)
		                     """;
		return LegacyParser.ListAsync<MatterParticipatingContact_Standard>(ConnectionString, ConnectionType,
				Parser, query, Token)
			.WhereIdIsValid();
	}
}
