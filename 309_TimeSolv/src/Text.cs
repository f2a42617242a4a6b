namespace UniversalMigrator.Common.TimeSolv;

/// <summary>
/// Display texts of the module.
/// </summary>
internal static class Text
{
	internal static class ProjectTimeSolvIntegration
	{
		/// <summary>
		/// The name the sign-in application goes by.
		/// </summary>
		public const string AppName = "TimeSolv Integration";
	}
}
