/*
 * Emits each legacy currency as a custom field preset, once for the contact parent and once for
 * the matter parent, so one currency row can yield zero, one or two frames.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;
class CurrencyAgent : Agent<Currency, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Currency Input, QueryExtractorInputContext InputContext)
	{
		foreach(var Parent in new string[]{MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket})
		{
			// A parent is skipped only when neither the contact nor the matter preset include
			// accepts it.
			if(!Include_ContactCustomFieldPreset.Includes_Parent(Parent) && !Include_MatterCustomFieldPreset.Includes_Parent(Parent))
				continue;

			// The id is derived from both the parent and the currency id, so each parent gets its
			// own preset.
			var Id = GetCurrencyId(Parent, Input.Id);

			Frame<CustomFieldPresetPacket> Output = new()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			};

			yield return FrameExtensions.Create<CustomFieldPresetPacket>(AgentHelpers.WithMeta(Output, Input, TargetTimeZone));
		}
	}
}
