/*
 * Checks a contact frame's final packet: its kind must be Person or Company, and a blank name
 * calls Require on FullName. Accept's result is returned as an already completed task.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents;


internal class ContactAgent : Agent<ContactPacket,
Include_Contact
>
{
    protected override Task<string?> InjectItemAsync ( Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context )
    {
	StorageAccess
	.AssertIfInvalid(Input, _=> _.Final.Kind,
ContactPacketKind.Person, ContactPacketKind.Company );

	// The parsed parts let a person who has only a first or only a last name skip Require. The
	// middle part is discarded.
	Input.Final.FullName_Parse(out var First, out var _, out var Last);
	
	if (Input.Final.Kind == ContactPacketKind.Person)
	{

	    if (First.IsBlank() && Last.IsBlank() && Input.Final.FullName.IsBlank())
	    {
		Require(Input, Input.Final.FullName, _=>_.Final.FullName);
	    }

	}
	else
	{
	    if (Input.Final.FullName.IsBlank())
	    {
		Require(Input, Input.Final.FullName, _=> _.Final.FullName);
	    }
	}

        return Task.FromResult(Accept(Input));
    }
}
