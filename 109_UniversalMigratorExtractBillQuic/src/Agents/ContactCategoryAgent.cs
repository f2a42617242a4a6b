/*
 * Converts each legacy contact category row into at most one ContactCategoryPacket frame, and only
 * when the contact-category include switch is enabled. Inactive rows are still emitted, marked
 * with Inactive status instead of Normal.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;
class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		// The id is computed before the include check, so it is derived even when the switch is
		// off and nothing is yielded.
		var Id = GetContactCategoryId(Input.Id);

		if(Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket> Output = new()
			{
				Original =
				{
					Status = Input.IsInactive ? PacketStatus.Inactive : PacketStatus.Normal,
					Id = Id,
					Subject = Input.Subject,
				},
			};

			yield return FrameExtensions.Create<ContactCategoryPacket>(AgentHelpers.WithMeta(Output, Input, TargetTimeZone));
		}
	}
}
