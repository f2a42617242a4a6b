/*
 * Fetches a person's content package from the endpoint by id and deserializes it into a Sync
 * object.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class IPersonEndpointExtensions
	{
		public static async Task<Sync> GetAsync(this IPersonEndpoint This, string PersonId)
		{
			var Package = await This.GetContentPackageAsync(PersonId).DefaultAwait();

			return Package.DeserializePerson();
		}
	}
}
