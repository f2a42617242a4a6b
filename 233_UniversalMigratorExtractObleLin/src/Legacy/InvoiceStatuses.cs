/*
 * Maps a status string to InvoiceStatus: one match yields Draft, otherwise Unknown.
 */
namespace UniversalMigrator.Extract.ObleLin.Legacy
{
	static class InvoiceStatuses
	{
		public static InvoiceStatus Parse(string Input)
		{
			if (Input == a.bv.ala())
			{
				return InvoiceStatus.Draft;
			}
			return InvoiceStatus.Unknown;
		}
	}
}
