/*
 * Turns each contact-to-contact relationship record into one related-entity packet linking a
 * parent contact to a child contact, when the related contact include setting is enabled. The
 * child's role comes from the relationship type picklist.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.MatterSphere.Agents.AgentExtensions;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

	/// <summary>
	/// Builds the packet id from both contact ids under the related-contact type prefix, e.g. (5,
	/// 9) becomes Frame.PrefixId(ContactRelatedContactType, "5", "9"); a null id yields an empty
	/// string.
	/// </summary>
	protected static string GetContactRelatedContactId((long ParentContactId, long ChildContactId)? Id)
	{
		string ret = string.Empty;
		if (Id is { } Value)
		{
			ret = Frame.PrefixId(ContactRelatedEntityPackets.ContactRelatedContactType, $"{Value.ParentContactId}", $"{Value.ChildContactId}");
		}
		return ret;
	}

	/// <remarks>
	/// Contact Related Contact (<see cref="ContactRelatedContact"/>)
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetContactRelatedContactId(Input.Id);
		string ParentContactId = AgentExtensions.GetContactId(Input.ParentContactId);
		string ChildContactId = AgentExtensions.GetContactId(Input.ChildContactId);

		if (Include_ContactRelatedContact.IsEnabled(Default: false))
		{
			PicklistItem? ContactRelatedContactType = Picklists.GetByIds(PicklistItemTypes.ContactRelatedContactType, Input.ContactRelatedContactTypeId).FirstOrDefault();
			// Role is the picklist subject when one is found and not blank, otherwise the raw type
			// id.
			string ChildRole = new string?[]{ ContactRelatedContactType?.Subject, Input.ContactRelatedContactTypeId }.WhereIsNotBlank().Coalesce();

			// Both ends are typed as ContactPacket, and their ids come from GetContactId, the same
			// helper the postal address agent uses for its parent.
			yield return
				new Frame<ContactRelatedEntityPacket>()
				{
					Original =
					{
						Id = Id,

						Parent =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = ParentContactId,
						},

						Child =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = ChildContactId,

							Role = ChildRole,
						},
					},
				}
				.Create();
		}
	}
}
