/*
 * Person endpoint whose field parameters add the custom field type entries on top of the base set.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class PersonEndpoint : Endpoint<long, PersonJson>
	{
		protected override string BaseUriFragment() => a.ay.xz();

		protected override IDictionary<string, string> FieldParameters()
		{
			var ret = base.FieldParameters();
			WithCustomFieldType(ret);
			return ret;
		}
	}
}
