/*
 * Groups cached email associations by their linked email id; associations without Links fall under
 * the null key.
 */
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class EmailAssociationApiCache_ByEmailId : System.Threading.Tasks.AsyncLookup<long?, EmailAssociationJson, EmailAssociationJson>.FromQuery<EmailAssociationApiCache>
{
	protected override long? GetId(EmailAssociationJson Input)
	{
		return Input.Links?.Email;
	}
}
