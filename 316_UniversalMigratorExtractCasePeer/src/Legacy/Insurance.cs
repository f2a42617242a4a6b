/*
 * Streams legacy insurance policies as Insurance records, each holding a contact reference, policy
 * text fields and adjuster contact references. ListAsync passes GetCommand and Parser to
 * LegacyParser.ListAsync, and Parser builds one record per row by reading columns by their AS
 * alias. The adjuster references come from joining the Adjustor table twice, once through
 * PD_Adj_FID and once through MP_Adj_FID, and each join supplies both an adjuster reference and a
 * supervisor reference.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal record Insurance : LegacyRecord<long>
{
    /// <summary>
    /// Every optional id in this record is nullable, and Parser passes each one through ZeroIsNull
    /// after reading it.
    /// </summary>
    public required long? Insurance_Contact { get; init; }
    public required string? Claim_Number { get; init; }
    public required string? Policy_Holder { get; init; }
    public required string? Policy_Number { get; init; }
    public required string? Policy_Limit_Um { get; init; }
    public required string? Policy_Limit { get; init; }
    public required long? AdjusterId { get; init; }
    public required long? SupervisorAdjusterId { get; init; }
    public required long? MedpayAdjusterId { get; init; }
    public required long? MedpaySupervisorAdjusterId { get; init; }
    public required long? PdAdjusterId { get; init; }
    public required long? PdSupervisorAdjusterId { get; init; }
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Appends Claim_Number and then Policy_Number to the base display; either can be null, since
    /// both come from NULLIF in the query.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Claim_Number)
            .Data.AddExpression(Policy_Number);

    /// <summary>
    /// The string-named reads look values up by column name, so the order of these assignments does
    /// not have to match the SELECT list; Policy_Limit_Um, for example, is selected before
    /// Policy_Limit but read after it.
    /// </summary>
    private static Insurance Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.Id(),
            Insurance_Contact = Context.TryParseLong("Insurance_Contact").ZeroIsNull(),
            Claim_Number = Context.TryParseString("Claim_Number"),
            Policy_Holder = Context.TryParseString("Policy_Holder"),
            Policy_Number = Context.TryParseString("Policy_Number"),
            Policy_Limit = Context.TryParseString("Policy_Limit"),
            Policy_Limit_Um = Context.TryParseString("Policy_Limit_Um"),
            AdjusterId = Context.TryParseLong("AdjusterId").ZeroIsNull(),
            SupervisorAdjusterId = Context.TryParseLong("SupervisorAdjusterId").ZeroIsNull(),
            MedpayAdjusterId = Context.TryParseLong("MedpayAdjusterId").ZeroIsNull(),
            MedpaySupervisorAdjusterId = Context.TryParseLong("MedpaySupervisorAdjusterId").ZeroIsNull(),
            PdAdjusterId = Context.TryParseLong("PdAdjusterId").ZeroIsNull(),
            PdSupervisorAdjusterId = Context.TryParseLong("PdSupervisorAdjusterId").ZeroIsNull(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
        };
    }

    public static IAsyncEnumerable<Insurance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Adjustor is joined under the aliases PD_Adj and MP_Adj, and each alias supplies a
        // contact reference and a supervisor contact reference. Both joins are LEFT JOINs, so a
        // policy with no adjuster link still appears, with NULL adjuster ids. Text columns are
        // trimmed and blank values become NULL, so '  ' reads as NULL.
        const string GetCommand =
            """
                SELECT
                	{Cols/*Insurance_Never_Generated*/}Insurance.Id{/*Insurance_Never_Generated*/}
                	,{ContactReferenceWithDbGeneratedId AS /*ContactReferenceWithDbGeneratedId{/*QueryTables_Begin{*/*/Insurance/*ContactReferenceWithDbGeneratedId{/*QueryTables_End}*/*/ContactReferenceWithDbGeneratedId}*/*/}Insurance_Contact
                	,NULLIF(RTRIM(LTRIM(Insurance.ClaimNumber)), '') AS Claim_Number
                	,NULLIF(RTRIM(LTRIM(Insurance.PolicyHolder)), '') AS Policy_Holder
                	,NULLIF(RTRIM(LTRIM(Insurance.PolicyNumber)), '') AS Policy_Number
                	,NULLIF(RTRIM(LTRIM(Insurance.PolicyLimitUM)), '') AS Policy_Limit_Um
                	,NULLIF(RTRIM(LTRIM(Insurance.PolicyLimit)), '') AS Policy_Limit
                	,PD_Adj.ContactReferenceWithDbGeneratedId AS AdjusterId
                	,PD_Adj.Supervisor_ContactReferenceWithDbGeneratedId AS SupervisorAdjusterId
                	,MP_Adj.ContactReferenceWithDbGeneratedId AS MedpayAdjusterId
                	,MP_Adj.Supervisor_ContactReferenceWithDbGeneratedId AS MedpaySupervisorAdjusterId
                	,PD_Adj.ContactReferenceWithDbGeneratedId AS PdAdjusterId
                	,PD_Adj.Supervisor_ContactReferenceWithDbGeneratedId AS PdSupervisorAdjusterId
                	,Insurance.UpdatedDate AS Updated_At
                	,Insurance.CreatedDate AS Created_At
                FROM {Q/*QueryTables_Begin*/}Insurance
                	LEFT JOIN
                	Adjustor AS PD_Adj ON PD_Adj.Id = Insurance.PD_Adj_FID
                	LEFT JOIN
                	Adjustor AS MP_Adj ON MP_Adj.Id = Insurance.MP_Adj_FID{/*QueryTables_End*/}
                ORDER BY
                	Insurance.Id
                """;
        // Rows reach callers in Insurance.Id order, as GetCommand sets it.
        return LegacyParser.ListAsync<Insurance>(ConnectionString, ConnectionType, Parser, GetCommand, Token);
    }
}
