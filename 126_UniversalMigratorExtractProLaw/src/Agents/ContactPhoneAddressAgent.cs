/*
 * Routes each contact phone-number row into a web address, email address or phone frame by
 * inspecting its Type text. Each kind is gated by its own include switch and built through
 * CreateIfValid. All three share the same id, display order, location, primary flag and contact
 * parent. Only the phone branch carries an extension and a phone kind.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents.Scopes;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class ContactPhoneAddressAgent : Agent<ContactPhoneNumber, Include_Any> {
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactPhoneNumber Input, QueryExtractorInputContext InputContext) {
		// Rows without an id get a composite one. For example, ContactId C1, Type Fax, Number 555
		// and a null Extension give "C1-Fax-555-", since null interpolates as empty.
		string Id = Input.Id ?? $"{Input.ContactId}-{Input.Type}-{Input.Number}-{Input.Extension}";
		string ContactId = Input.ContactId;
		string? Subject = Input.Type;
		AddressPacketLocation Location = AddressPacketLocations.Parse(Input.Type);
		int Index = PacketAddressIndexes.Parse(Input.Type);
		// The URL test runs before the email test, so a type containing both markers becomes a web
		// address. Web and email values are read from the Number column.
		if (Input.Type.AsText().Contains(HGlobal.URL)) {
			if (Include_ContactWebAddress.IsEnabled())
				yield return FrameExtensions.CreateIfValid(new Frame<WebAddressPacket> {
					Original = {
						Id = Id,
						DisplayOrder = Index,
						Subject = Subject,
						Location = Location,
						IsPrimary = Input.IsMain,
						Value = Input.Number,
						Parent = PolymorphicIds.FromContact(ContactId),
					},
				});
		}
		else if (Input.Type.AsText().Contains(HGlobal.Email)) {
			if (Include_ContactEmailAddress.IsEnabled())
				yield return FrameExtensions.CreateIfValid(new Frame<EmailAddressPacket> {
					Original = {
						Id = Id,
						DisplayOrder = Index,
						Subject = Subject,
						Location = Location,
						IsPrimary = Input.IsMain,
						Value = Input.Number,
						Parent = PolymorphicIds.FromContact(ContactId),
					},
				});
		}
		else {
			if (Include_ContactPhoneNumber.IsEnabled()) {
				// A subject that does not parse as a phone kind falls back to Voice.
				var PhoneType = PhoneAddressPacketKinds.Parse(Subject, Default: PhoneAddressPacketKind.Voice);
				yield return FrameExtensions.CreateIfValid(new Frame<PhoneAddressPacket> {
					Original = {
						Id = Id,
						Kind = PhoneType,
						DisplayOrder = Index,
						Subject = Subject,
						Location = Location,
						IsPrimary = Input.IsMain,
						PhoneNumber = Input.Number,
						Extension = Input.Extension,
						Parent = PolymorphicIds.FromContact(ContactId),
					},
				});
			}
		}
	}
}
