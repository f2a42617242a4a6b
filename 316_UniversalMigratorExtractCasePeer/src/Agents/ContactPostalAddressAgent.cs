/*
 * Turns each legacy link between a postal address and a contact into a postal packet for that
 * contact, reading the address fields from a shared cache keyed by address id. Nothing is yielded
 * when the include switch is off or the id is missing from the cache.
 */
using System.Diagnostics.CodeAnalysis;
using Membership;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
using static Membership.IdExtensions;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_ContactPostalAddress;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
internal class ContactPostalAddressAgent
:
	Agent<PostalAddressToContact, Include_Any>
{

	public required Include Include_ContactPostalAddress { protected get; init; }
	public required PostalAddressCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (PostalAddressToContact Input, QueryExtractorInputContext InputContext)
    {
	    if (
		    Include_ContactPostalAddress.IsEnabled() &&
		    Cache.ById.TryGetValue(Input.AddressId) is { } By)
	    {
		    // The cached payee becomes the attention line. Both street lines go to WithStreets as
		    // a two-item array. The frame ends with Create, whereas the email and phone agents end
		    // with CreateIfValid.
		    yield return
			    new Frame<PostalAddressPacket>
			    {
				    Original =
				    {
					    Id	= new[] { Account.Slider.AccountId(), $"{Input.Id}" }.AggregateId(),

					    AttentionTo = By.Payee,

					    City = By.City,
					    Region = By.Region,
					    PostalCode = By.PostalCode,

					    Parent = $"{Input.ContactId}".FromContact(),

					    Created = { At = By.Created_At },
					    Updated = { At = By.Updated_At }
				    }
			    }
				.WithStreets(new[] { By.Street1, By.Street2 })
				.Create();
		    }
		}
    }
