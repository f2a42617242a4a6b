/*
 * Turns one legacy matter participating contact row into a lazy stream of migration frames: a link
 * from the matter to the contact, up to two phone numbers, up to two e-mail addresses, a note and
 * a memo, and a contact-to-contact relation. Each group is produced only when its include switch
 * is enabled, so groups can be switched off on their own. Every id is built from the participating
 * contact id. Every child packet names the contact as its parent. Each frame passes through
 * CreateIfValid before it is yielded.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

class MatterParticipatingContactAgent :
	Agent<MatterParticipatingContact, Include_Any>
{
	/// <summary>
	/// Include switches must be set when the agent is created. Only this class and its subclasses
	/// can read them, and each one decides whether a whole group below is emitted.
	/// </summary>
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	/// <summary>
	/// Lookup used to turn the legacy status type id into the participant role.
	/// </summary>
	public required StatusTypeCache StatusTypes { protected get; init; }

	/// <summary>
	/// An async iterator, so nothing runs until the caller enumerates it. Frames come out in the
	/// order of the sections below.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		var ParticipatingContactId =
				GetMatterParticipatingContactId(Input.Id);
		var DisplayOrder =
				Input.DisplayOrder;
		var ContactId =
				GetContactId(Input.ContactId);

		// Participant

		if (Include_MatterParticipatingContact.IsEnabled())
		{ 
			// The role is looked up only when participant frames are wanted, so no lookup happens
			// when that group is disabled.
			var Role =
					GetStatusTypeById(this.StatusTypes, Input.StatusType_Id);

			yield return new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id =
							ParticipatingContactId,
					DisplayOrder =
							DisplayOrder,
					Matter =
					{
						Id =
								GetMatterId(Input.MatterId),
					},
					Participant =
					{
						Type =
								MigrationDbContextTables.ContactPacket,
						Id =
								ContactId,
						Role =
								Role
					},
					Created =
					{
						At =
								Input.Created_At
									.WithTimeZone(TargetTimeZone.Value)
					},
				},

				Source =
				{
					Content =
							SerializeToString(Input.Raw_Content)
				}
			}
				.CreateIfValid();
		}

		// Phone Numbers

		if (Include_ContactPhoneNumber.IsEnabled())
		{ 
			// Two fixed slots. The counter is both the display order and the id suffix. For
			// example, Phone_2 with Ext_2 gets PrefixId(ParticipatingContactId, 2) and
			// DisplayOrder 2. An empty slot is still built and handed to CreateIfValid.
			foreach (var (PhoneNumber, Extension, Counter) in new[]
			{
				(FormatPhoneNumber(Input.Phone_1), Input.Ext_1, 1),
				(FormatPhoneNumber(Input.Phone_2), Input.Ext_2, 2),
			})
			{
				var PhoneAddressId =
						Frame.PrefixId(ParticipatingContactId, Counter);

				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id =
								PhoneAddressId,
						Kind =
								PhoneAddressPacketKind.Temporary,
						DisplayOrder =
								Counter,
						Location =
								AddressPacketLocation.Unknown,
						PhoneNumber =
								PhoneNumber,
						Extension =
								Extension,
						Parent =
								PolymorphicIds.FromContact(ContactId),
						Created =
						{
							At =
									Input.Created_At
										.WithTimeZone(TargetTimeZone.Value),
						},
					},
				}
					.CreateIfValid();
			}
		}

		// E-Mail Addresses

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// Uses the same counters 1 and 2 as the phones, so these ids are told apart by their
			// packet type, not by their suffix.
			foreach (var (EmailAddress, Counter) in new[]
			{
				(Input.Email_1, 1),
				(Input.Email_2, 2),
			})
			{
				var EmailAddressId =
						Frame.PrefixId(ParticipatingContactId, Counter);

				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id =
								EmailAddressId,
						DisplayOrder =
								Counter,
						Location =
								AddressPacketLocation.Unknown,
						Value =
								EmailAddress,
						Parent =
								PolymorphicIds.FromContact(ContactId),
						Created =
						{
							At =
									Input.Created_At
										.WithTimeZone(TargetTimeZone.Value),
						},
					},
				}
					.CreateIfValid();
			}
		}

		// Notes

		if (Include_ContactNote.IsEnabled())
		{
			// Note fills slot 1 and Memo fills slot 2. Both the note date and the created time
			// come from the row's Created_At, converted to the target time zone.
			foreach (var (Text, Counter) in new[]
			{
				(Input.Note, 1),
				(Input.Memo, 2),
			})
			{
				var NoteId =
						Frame.PrefixId(ParticipatingContactId, Counter);

				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id =
								NoteId,
						DisplayOrder =
								Counter,
						Description =
								TextMember.FromText(Text),
						Date =
								Input.Created_At
									.WithTimeZone(TargetTimeZone.Value),
						Parent =
								PolymorphicIds.FromContact(ContactId),
						Created =
						{
							At =
									Input.Created_At
										.WithTimeZone(TargetTimeZone.Value),
						},
					},
				}
					.CreateIfValid();
			}
		}

		// Related Contacts

		// (Attorneis contact related employer or employee by one to many field)

		if (Include_ContactRelatedContact.IsEnabled())
		{
			// The relation reuses the unprefixed participating contact id. The contact itself is
			// the parent with the Employer role, and the contact named by EmployerOfId is the
			// child with the Employee role.
			yield return new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id =
							ParticipatingContactId,
					Parent =
					{
						Type =
								MigrationDbContextTables.ContactPacket,
						Id =
								ContactId,
						Role =
								ContactRelatedEntityPacketKind.Employer
					},
					Child =
					{
						Type =
								MigrationDbContextTables.ContactPacket,
						Id =
								GetContactId(Input.EmployerOfId),
						Role =
								ContactRelatedEntityPacketKind.Employee
					},
				},
			}
				.CreateIfValid();
		}
	}
}
