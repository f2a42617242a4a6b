/*
 * Converts each legacy category membership row into a packet that links a contact category to a
 * participant, and only when the participating-contact include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;
class ContactCategoryDetailAgent : Agent<ContactCategoryDetail, Include_Any>
{
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategoryDetail Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetContactCategoryDetailId(Input.Id);

		if(Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// GroupId goes through the same category id function as ContactCategoryAgent, and
			// MemberId through the client id function with the participant typed as a contact
			// packet, so both ends refer to packets keyed elsewhere.
			Frame<ContactCategoryParticipatingEntityPacket> Output = new()
			{
				Original =
				{
					Id = Id,
					ContactCategory =
					{
						Id = GetContactCategoryId(Input.GroupId),
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = GetClientId(Input.MemberId),
					},
				},
			};

			yield return FrameExtensions.Create<ContactCategoryParticipatingEntityPacket>(AgentHelpers.WithMeta(Output, Input, TargetTimeZone));
		}
	}
}
