namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for matters.
	/// </summary>
	public class MatterEndpoint : Endpoint<MatterJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Resource path for matters.
			return "matters";
		}
	}
}
