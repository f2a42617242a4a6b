/*
 * Invoice endpoint whose field parameters set one fixed key-value pair on top of the base set.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class InvoiceEndpoint : Endpoint<long, InvoiceJson>
	{
		protected override string BaseUriFragment() => a.ay.xl();

		protected override IDictionary<string, string> FieldParameters()
		{
			var ret = base.FieldParameters();
			// The indexer assignment replaces any value the base set already holds under that key.
			ret[a.ay.xm()] = a.ay.xn();
			return ret;
		}
	}
}
