namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for sources.
	/// </summary>
	public class SourceEndpoint : Endpoint<SourceJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Resource path for sources.
			return "sources";
		}
	}
}
