// The text of these tables is not in this repository: the choices of the settlement's pick-list
// fields. Each list is empty.

namespace UniversalMigrator.Common.MerusCase.SettlementCustomFields;

/// <summary>
/// Eight static tables for settlement pick-list fields. Each exposes a Data property of (long,
/// string) pairs typed ImmutableArray&lt;(long, string)&gt;?, set once to an empty array. The
/// classes share no state and need no call order.
/// </summary>
internal static class SettlementCaseTypeDetailsCustomFields
{
	/// <summary>
	/// Although the type is nullable, the initializer always sets a value and there is no setter.
	/// So Data.HasValue is true, Data.Value.Length is 0, and a foreach over Data.Value yields
	/// nothing.
	/// </summary>
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementConflictOfInterestCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementEpaRegionWithPrimaryJurisdictionCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementFacilitySiteLevelCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementFeeComplaintCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementGovernmentCountyDistrictCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementScreeningCommitteeReviewDecisionCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}

internal static class SettlementStateDelegatedAirProgramsCustomFields
{
	public static ImmutableArray<(long, string)>? Data { get; } = ImmutableArray<(long, string)>.Empty;
}
