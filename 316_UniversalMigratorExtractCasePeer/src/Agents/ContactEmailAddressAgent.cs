/*
 * Turns each legacy link between an email address and a contact into an email packet for that
 * contact, looking up the address text in a shared cache by the link's address id. Nothing is
 * yielded when the include switch is off or the id is missing from the cache.
 */
using System.Diagnostics.CodeAnalysis;
using Membership;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_ContactEmailAddress;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
internal class ContactEmailAddressAgent
:
	Agent<EmailAddressToContact, Include_Any>
{

	public required Include Include_ContactEmailAddress { protected get; init; }
	public required EmailAddressCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (EmailAddressToContact Input, QueryExtractorInputContext InputContext)
    {
	    if (
		    Include_ContactEmailAddress.IsEnabled() &&
		    Cache.ById.TryGetValue(Input.EmailAddressId) is { } By)
	    {
		    // The packet id joins the account id with the link's own id rather than the address
		    // id, so one address linked to two contacts gives two distinct packets.
		    yield return
			    new Frame<EmailAddressPacket>
			    {
				    Original =
				    {
					    Id	= new[] { Account.Slider.AccountId(), $"{Input.Id}" }.AggregateId(),

					    Value	= By.Value,

					    Parent	= $"{Input.ContactId}".FromContact()
				    }
			    }.CreateIfValid();
		    }
		}
    }
