/*
 * Checks a postal address frame by calling RequireContact, then Require on one value made from
 * eight address fields. Accept's result is returned as a completed task.
 */
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ContactPostalAddressAgent : ContactAddressAgent<PostalAddressPacket,
Include_ContactPostalAddress>
{
    protected override Task<string?> InjectItemAsync (Frame<PostalAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
	RequireContact(Input);	

	var Street = (new string?[]{
Input.Final.Street1, Input.Final.Street2, Input.Final.Street3, Input.Final.Street4,
Input.Final.City, Input.Final.Region, Input.Final.PostalCode, Input.Final.Country
	})
	.WhereIsNotBlank().Coalesce();

	// The selector names Street1 even when the value came from another field, such as City or
	// Country.
	Require(Input, Street, _=>_.Final.Street1);

        return Task.FromResult(Accept(Input));
    }
}
