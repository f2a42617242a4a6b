/*
 * Turns each contact record read from the ContactQuery cache into migration packets: a contact
 * packet, one supervising-attorney relationship per distinct primary attorney, and one
 * category-participation link per distinct tag. Each of the three packet kinds is emitted only
 * when its own include switch is enabled, so any subset can be produced on its own. Every packet
 * for a contact uses the contact ID computed once at the start, which ties the relationship and
 * participation packets back to the contact packet as their parent or participant.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }

	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required ContactQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// Computed once and reused as the contact packet ID and as the parent or participant ID of
		// every link packet, so all of them point at the same contact.
		string contactId = GetContactId(Input.Id);
		string contactMigrationTableName = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// Splits the single client name into a kind and name parts, while FullName still keeps
			// the unsplit name.
			ContactPacket.ParseName(Input.ClientName, out ContactPacketKind kind, out string prefix, out string firstName, out string middleName, out string lastName, out string suffix);

			{
				Frame<ContactPacket> add = new Frame<ContactPacket>()
				{
					Original =
					{
						Status = GetStatus(Input.ClientStatus, Input.IsDeleted),
						Id = contactId,
						Kind = kind,
						ReferenceCode = $"{Input.Id}",

						FullName = Input.ClientName!,
						Prefix = prefix,
						FirstName = firstName,
						MiddleName = middleName,
						LastName = lastName,
						Suffix = suffix,
					},

					Source =
					{
						Content = SerializeToString(Input),
						View_Url = GetViewUrl(Input),
					},
				}.Create();

				yield return add;
			}
		}

		if (Include_ContactRelatedUser.IsEnabled())
		{
			// Create supervising attorneys relationship
			// The "PrimaryAttorneys" internal name is mapped to "SupervisingAttorneys" semantic field with strong typed contact/system user ID fields

			foreach (long userId in Input.PrimaryAttorneys.EmptyIfNull().Select(x => x.Id).ToHashSet())
			{
				// The hash set removes duplicate attorney IDs, so attorneys [4, 4, 9] give two
				// packets whose IDs are aggregated from the contact ID with 4 and with 9; this
				// keeps packet IDs unique per contact.
				Frame<ContactRelatedEntityPacket> add = new Frame<ContactRelatedEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, $"{userId}"),

						Parent =
						{
							Type = contactMigrationTableName,
							Id = contactId,
						},

						Child =
						{
							Type = MigrationDbContextTables.UserPacket,

							Id = GetUserId(userId),
							Role = CustomFieldDefinitionPacketNames.SupervisingAttorney,
						},
					},
				}.Create();

				yield return add;
			}
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			foreach (long tagId in Input.Tags.EmptyIfNull().Select(x => x.Id).ToHashSet())
			{
				Frame<ContactCategoryParticipatingEntityPacket> add = new Frame<ContactCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, $"{tagId}"),

						ContactCategory =
						{
							Id = GetContactTagId(tagId),
						},

						Participant =
						{
							Type = contactMigrationTableName,
							Id = contactId,
						},
					},
				}.Create();

				yield return add;
			}
		}
	}

	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
	{
		IAsyncEnumerable<ContactJson> ret = Cache;

		return ret;
	}
}
