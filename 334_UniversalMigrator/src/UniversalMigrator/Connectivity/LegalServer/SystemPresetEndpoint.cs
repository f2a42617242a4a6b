/*
 * Reads a named Legal Server system preset list page by page. The preset name is set at
 * construction and appended to the system_preset path. A companion static class holds the preset
 * names as read-only strings whose values equal their property names, so they can be passed
 * straight to SystemPresetName.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving system presets (lookup data) from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class SystemPresetEndpoint : PageEndpoint<PresetJson>
{
	/// <summary>
	/// The name of the preset to retrieve (e.g., "case_type", "case_status").
	/// </summary>
	public required string SystemPresetName { get; init; }
	public override Task<GetPageResponseJson<PresetJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// With SystemPresetName "case_type", the request path becomes system_preset/case_type,
		// because the name is interpolated as is.
		return GetPageAsync<PresetJson>($"system_preset/{SystemPresetName}", Parameters, Token);
	}
}

/// <summary>
/// Common system preset names used in Legal Server.
/// </summary>
public static class SystemPresetNames
{
	/// <summary>
	/// Property names keep the API's lower-case snake_case spelling, so each name matches its value
	/// exactly.
	/// </summary>
	public static string how_referred { get; } = "how_referred";
	public static string business_type { get; } = "business_type";
	public static string case_disposition { get; } = "case_disposition";
	public static string citizenship_statuses { get; } = "citizenship_statuses";
	public static string case_type { get; } = "case_type";
	public static string case_status { get; } = "case_status";
	public static string countries { get; } = "countries";
	public static string school_status { get; } = "school_status";
	public static string reject_reasons { get; } = "reject_reasons";
	public static string marital_status { get; } = "marital_status";
	public static string language { get; } = "language";
	public static string race { get; } = "race";
	public static string living_arrangement { get; } = "living_arrangement";
	public static string legal_problem_code_grouping { get; } = "legal_problem_code_grouping";
	public static string genders { get; } = "genders";
	public static string education_levels { get; } = "education_levels";
	public static string ethnicity { get; } = "ethnicity";
	public static string military_service { get; } = "military_service";
	public static string immigration_status { get; } = "immigration_status";
	public static string employment_status { get; } = "employment_status";
	public static string problem_code { get; } = "problem_code";
	public static string probono_engagement_type { get; } = "probono_engagement_type";
	public static string task_type { get; } = "task_type";
	public static string event_type { get; } = "event_type";
	/// <summary>
	/// Each property returns the same string on every read, set once when the class is initialized.
	/// </summary>
	public static string document_type { get; } = "document_type";
}
