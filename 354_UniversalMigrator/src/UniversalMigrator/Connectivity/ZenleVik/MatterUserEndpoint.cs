/*
 * Matter users share the matter contact base fragment; a MatterUserCommand is inserted under its
 * own matter.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterUserEndpoint : Endpoint<long, MatterUserJson>
	{
		protected override string BaseUriFragment() => a.ay.xp();

		/// <summary>
		/// Requests that are not a MatterUserCommand keep the base insert fragment.
		/// </summary>
		protected override string InsertUriFragment(object Request)
		{
			var ret = base.InsertUriFragment(Request);

			if (Request is MatterUserCommand command)
			{
				ret = $"{a.ay.xq()}{command.Matter?.Id.Value}{a.ay.ww()}";
			}

			return ret;
		}
	}
}
