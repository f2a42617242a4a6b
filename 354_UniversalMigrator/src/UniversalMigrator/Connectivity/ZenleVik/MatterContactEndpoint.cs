/*
 * Matter contacts share one base fragment, but inserts choose a matter-scoped path by contact
 * type.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterContactEndpoint : Endpoint<long, MatterContactJson>
	{
		protected override string BaseUriFragment() => a.ay.xp();

		/// <summary>
		/// A company contact and a person contact are posted to different paths under the command's
		/// matter id; other contact types and non-command requests keep the base insert fragment.
		/// </summary>
		protected override string InsertUriFragment(object Request)
		{
			var ret = base.InsertUriFragment(Request);

			if (Request is MatterContactCommand command)
			{
				if (command is {ContactType.Value: ContactJsonType.Company})
				{
					ret = $"{a.ay.xq()}{command.Matter?.Id.Value}{a.ay.xr()}";
				}
				else
				{
					if (command is {ContactType.Value: ContactJsonType.Person})
					{
						ret = $"{a.ay.xq()}{command.Matter?.Id.Value}{a.ay.wy()}";
					}
				}
			}

			return ret;
		}
	}
}
