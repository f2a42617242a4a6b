/*
 * Reads insurance-policy rows from a legacy table with hashed column names and maps each row to an
 * InsurancePolicy record. The record carries policy and claim numbers, insured, limits, agent,
 * comments and several related ids, all as nullable strings, plus a numeric DisplayOrder and audit
 * fields. ListAsync's SQL renames the columns to aliases and rebuilds audit dates and staff ids.
 * It then hands the query and Parser to LegacyParser.ListAsync, and Parser reads each value by its
 * alias.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// InsurancePolicy
/// </summary>
internal record InsurancePolicy : AuditRecord
{
	/// <summary>
	/// DisplayOrder
	/// </summary>
	public required long DisplayOrder { get; init; }

	/// <summary>
	/// Policy_Number
	/// </summary>
	public required string? Policy_Number { get; init; }

	/// <summary>
	/// Claim_Number
	/// </summary>
	public required string? Claim_Number { get; init; }

	/// <summary>
	/// Insured
	/// </summary>
	public required string? Insured { get; init; }

	/// <summary>
	/// Claim_Limits
	/// </summary>
	public required string? Claim_Limits { get; init; }

	/// <summary>
	/// Agent
	/// </summary>
	public required string? Agent { get; init; }

	/// <summary>
	/// Comments
	/// </summary>
	public required string? Comments { get; init; }

	/// <summary>
	/// InsurerContact_Id
	/// </summary>
	public required string? InsurerContactId { get; init; }

	/// <summary>
	/// InsuranceType_Id
	/// </summary>
	public required string? InsuranceTypeId { get; init; }

	/// <summary>
	/// AdjusterContact_Id
	/// </summary>
	public required string? AdjusterContactId { get; init; }

	/// <summary>
	/// Party_Id
	/// </summary>
	public required string? PartyId { get; init; }

	/// <summary>
	/// Matter_Id
	/// </summary>
	public required string? MatterId { get; init; }

	/// <summary>
	/// Resolution_Id
	/// </summary>
	public required string? ResolutionId { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Nothing is added to the display, so the debugger shows only what the base audit record
		// provides.
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Builds one policy from the current row. DisplayOrder is read as a number (0 when
	/// absent). MatterId is kept as a string here, unlike the long used by DocumentFile.
	/// </summary>
	private static InsurancePolicy? Parser(DataReaderParserContext Context)
	{
		// Apart from DisplayOrder and the audit values, each field is read as a nullable string
		// under the alias given in the query, with no conversion.
		var Result = new InsurancePolicy
		{
			Id = Context.Id(),
			DisplayOrder = Context.TryParseLong("DisplayOrder"),
			Policy_Number = Context.TryParseString("Policy_Number", AllowNull: true),
			Claim_Number = Context.TryParseString("Claim_Number", AllowNull: true),
			Insured = Context.TryParseString("Insured", AllowNull: true),
			Claim_Limits = Context.TryParseString("Claim_Limits", AllowNull: true),
			Agent = Context.TryParseString("Agent", AllowNull: true),
			Comments = Context.TryParseString("Comments", AllowNull: true),
			InsurerContactId = Context.TryParseString("InsurerContact_Id", AllowNull: true),
			InsuranceTypeId = Context.TryParseString("InsuranceType_Id", AllowNull: true),
			AdjusterContactId = Context.TryParseString("AdjusterContact_Id", AllowNull: true),
			PartyId = Context.TryParseString("Party_Id", AllowNull: true),
			MatterId = Context.TryParseString("Matter_Id", AllowNull: true),
			ResolutionId = Context.TryParseString("Resolution_Id", AllowNull: true),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
			Created_By_StaffId = Context.Created_By_StaffId(),
			Updated_By_StaffId = Context.Updated_By_StaffId(),
		};

		return Result;
	}

	public static IAsyncEnumerable<InsurancePolicy> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Each staff id is built from a name column and a domain column. The domain's text before
		// its first '@' sets how many characters of the trimmed name are kept. Example: name
		// 'ABCDEF ' and domain 'XY' give charindex('@', 'XY@') = 3, and 3 minus 1 = 2. The name is
		// cut to 'AB', so the result is 'AB@XY'. When the trimmed domain is empty, coalesce falls
		// back to the full, untrimmed name. The date columns are combined the same way as in
		// DocumentFile.
		var Query = """
		SELECT
			[Id] = [Hash_Id]
		  , [DisplayOrder] = [Col_H6538]
		  , [Policy_Number] = [Col_H6539]
		  , [Claim_Number] = [Col_H6540]
		  , [Insured] = [Col_H6541]
		  , [Claim_Limits] = [Col_H6542]
		  , [Agent] = [Col_H6543]
		  , [Comments] = [Col_H6544]
		  , [InsurerContact_Id] = [Col_H6545]
		  , [InsuranceType_Id] = [Col_H6546]
		  , [AdjusterContact_Id] = [Col_H6547]
		  , [Party_Id] = [Col_H6548]
		  , [Matter_Id] = [Col_H6549]
		  , [Resolution_Id] = [Col_H6552]
		  , [Created_At] = dateadd(m, datediff(m, 0, convert(datetime, [Col_H6557])) + month(convert(datetime, [Col_H6699])) - 1, day(convert(datetime, [Col_H6699])) - 1 + convert(datetime, [Col_H6556]))
		  , [Created_By_StaffId] = coalesce(left(nullif(rtrim([Col_H6555]), ''), charindex('@', nullif(rtrim([Col_H6558]), '')+'@') -1), [Col_H6555]) + '@' + [Col_H6558]
		  , [Updated_At] = dateadd(m, datediff(m, 0, convert(datetime, [Col_H6561])) + month(convert(datetime, [Col_H6700])) - 1, day(convert(datetime, [Col_H6700])) - 1 + convert(datetime, [Col_H6560]))
		  , [Updated_By_StaffId] = coalesce(left(nullif(rtrim([Col_H6559]), ''), charindex('@', nullif(rtrim([Col_H6562]), '')+'@') -1), [Col_H6559]) + '@' + [Col_H6562]
		FROM [dbo].[Table_6536]
		WHERE [Col_H6547] <> 1;
		""";

		// The WHERE clause keeps rows whose Col_H6547, aliased AdjusterContact_Id, is not 1. In
		// SQL a NULL compared with 1 is never true, so rows with NULL in that column are dropped
		// too.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
