/*
 * Matter records keyed by long ids, with custom field types added to the inherited field
 * parameters.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterEndpoint : Endpoint<long, MatterJson>
	{
		protected override string BaseUriFragment() => a.ay.xs();

		protected override IDictionary<string, string> FieldParameters()
		{
			var ret = base.FieldParameters();
			WithCustomFieldType(ret);
			return ret;
		}
	}
}
