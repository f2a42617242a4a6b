namespace UniversalMigrator.Extract.PeltaVik.Agents;

/// <summary>
/// The texts ClientMatterAgent writes on matters and on the errors of matters whose id repeats;
/// each text is its method's name in words.
/// </summary>
internal static class Present
{
	public static string Removed() => "Removed";

	/// <summary>
	/// The marker put between a repeated matter id and its position in the new id.
	/// </summary>
	public static string Duplicate() => "Duplicate";

	public static string RemovedBecauseOfDuplicate() => "Removed because of duplicate";

	public static string DuplicateMatterIdSubject() => "Duplicate matter id";
}
