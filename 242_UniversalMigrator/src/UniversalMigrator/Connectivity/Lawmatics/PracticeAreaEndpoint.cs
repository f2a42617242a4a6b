namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for practice areas.
	/// </summary>
	public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Resource path for practice areas.
			return "practice_areas";
		}
	}
}
