/*
 * Private folder attributes with no fields of their own beyond JsonAttributes.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record PrivateFolderJsonAttributes : JsonAttributes
	{
		/// <summary>
		/// Passes the builder through the base display unchanged.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		{
			return base .GetDebuggerDisplayBuilder ( Builder );
		}
	}
}
