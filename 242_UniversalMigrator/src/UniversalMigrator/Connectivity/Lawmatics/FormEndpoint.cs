namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for forms.
	/// </summary>
	public class FormEndpoint : Endpoint<FormJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Resource path for forms.
			return "forms";
		}
	}
}
