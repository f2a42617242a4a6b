/*
 * Notes can be reached through the base fragment or under a matter, company or person. The static
 * helpers build those scoped paths, and subclasses pick one of them for paging.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class NoteEndpoint : Endpoint<long, NoteJson>
	{
		protected override string BaseUriFragment() => a.ay.xv();

		protected static string MatterUri(long MatterId) => $"{a.ay.xq()}{MatterId}{a.ay.xw()}";
		protected static string CompanyUri(long CompanyId) => $"{a.ay.wx()}{CompanyId}{a.ay.xw()}";
		protected static string PersonUri(long PersonId) => $"{a.ay.xx()}{PersonId}{a.ay.xw()}";

		/// <summary>
		/// Starts from the paging fragment, and a NoteCommand overrides it with the first present
		/// id in the order company, client, case; e.g. a command with both Client and Case ids
		/// posts under the person path.
		/// </summary>
		protected override string InsertUriFragment(object Request)
		{
			var ret = PageUriFragment();

			if (Request is NoteCommand command)
			{
				if (command is {Company.Id.IsPresent: true, Company.Id.Value: { } companyId})
				{
					ret = CompanyUri(companyId);
				}
				else if (command is {Client.Id.IsPresent: true, Client.Id.Value: { } clientId})
				{
					ret = PersonUri(clientId);
				}
				else if (command is {Case.Id.IsPresent: true, Case.Id.Value: { } caseId})
				{
					ret = MatterUri(caseId);
				}
			}

			return ret;
		}
	}
}
