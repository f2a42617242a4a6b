namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
/// Normalized picklist names as produced by the Picklist query; each must be lowercase to match its
/// Id.
/// </summary>
internal static class PicklistIds
{
	public static string Gender { get; } = /*strlit:start*/ "gender" /*strlit:end*/;
	public static string Language { get; } = /*strlit:start*/ "language" /*strlit:end*/;
	public static string Ethnicity { get; } = /*strlit:start*/ "ethnicity" /*strlit:end*/;
	public static string MaritalStatus { get; } = /*strlit:start*/ "marital_status" /*strlit:end*/;
	public static string CaseStatus { get; } = /*strlit:start*/ "case_status" /*strlit:end*/;
	public static string SpecialProblemCode { get; } = /*strlit:start*/ "case_special_problem_code" /*strlit:end*/;
	public static string ProblemCode { get; } = /*strlit:start*/ "case_problem_code" /*strlit:end*/;
	public static string MatterParticipantTypes { get; } = /*strlit:start*/ "participant_type" /*strlit:end*/;
	public static string DocumentCategories { get; } = /*strlit:start*/ "case_folder" /*strlit:end*/;
}
