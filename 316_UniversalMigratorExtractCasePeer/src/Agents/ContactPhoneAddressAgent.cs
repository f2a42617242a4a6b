/*
 * Turns each legacy link between a phone record and a contact into a phone packet for that
 * contact, reading the number, extension and timestamps from a shared cache keyed by phone id.
 * Nothing is yielded when the include switch is off or the phone id is missing from the cache. The
 * legacy phone type is reduced to a location and a kind before the packet is built.
 */
using System.Diagnostics.CodeAnalysis;
using Membership;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Membership.IdExtensions;
using static UniversalMigrator.Storage.AddressPacketLocation;
using static UniversalMigrator.Storage.PhoneAddressPacketKind;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_ContactPhoneNumber;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
internal class ContactPhoneAddressAgent
:
	Agent<PhoneToContact, Include_Any>
{

	public required Include Include_ContactPhoneNumber { protected get; init; }
	public required PhoneDataCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (PhoneToContact Input, QueryExtractorInputContext InputContext)
    {
	    if (
		    Include_ContactPhoneNumber.IsEnabled() &&
		    Cache.ById.TryGetValue(Input.PhoneId) is { } By)
	    {
		    // Cell becomes a mobile location with a Landline kind, and Fax and Work both become
		    // AtWork. Any other type, including a home type if one exists, falls to default, which
		    // is the zero value of each enum rather than a chosen pair.
		    var (location, kind)	= By.Type switch
		    {
			    PhoneType.Cell	=>
				    // Both enums have a Mobile member, so the location is named in full.
				    (AddressPacketLocation.Mobile, Landline),

			    PhoneType.Fax	=>
				    (AtWork, Fax),

			    PhoneType.Work	=>
				    (AtWork, Landline),

			    _	=>
				    default,
		    };

		    // The id comes from the link's own id, and the created and updated times come from the
		    // cached phone record rather than from the link.
		    yield return
			    new Frame<PhoneAddressPacket>
			    {
				    Original =
				    {
					    Id	= new[] { Account.Slider.AccountId(), $"{Input.Id}" }.AggregateId(),

					    Kind = kind,

					    Location = location,

					    PhoneNumber = By.Number,
					    Extension = By.Extension,

					    Parent = $"{Input.ContactId}".FromContact(),

					    Created = { At = By.Created_At },
					    Updated = { At = By.Updated_At },
				    }
			    }.CreateIfValid();
		    }
		}
    }
