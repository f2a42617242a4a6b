/*
 * Company endpoint whose field parameters add the custom field type entries on top of the base
 * set.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CompanyEndpoint : Endpoint<long, CompanyJson>
	{
		protected override string BaseUriFragment() => a.ay.wz();

		protected override IDictionary<string, string> FieldParameters()
		{
			var ret = base.FieldParameters();
			// The return value is unused, so any effect must land on ret itself.
			WithCustomFieldType(ret);
			return ret;
		}
	}
}
