/*
 * Turns one legacy Terms record into custom field preset frames, one for each parent table,
 * contact or matter, that an include setting accepts. Grace days go into the display order and the
 * subject is copied across.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class TermsAgent : Agent<Terms, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
	{
		protected get;
		init;
	}

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Terms Input, QueryExtractorInputContext InputContext)
	{
		string[] Parents =
		[
			MigrationDbContextTables.ContactPacket,
			MigrationDbContextTables.MatterPacket,
		];
		foreach (var Parent in Parents)
		{
			// A parent is skipped only when neither include accepts it, so one Terms row can yield
			// zero, one or two presets.
			if (!Include_ContactCustomFieldPreset.Includes_Parent(Parent) &&
			    !Include_MatterCustomFieldPreset.Includes_Parent(Parent))
			{
				continue;
			}

			// The id depends on the parent table as well as the terms id, so the contact and
			// matter presets from one row are built on separate ids.
			var id = GetTermsId(Parent, Input.Id);

			yield return new Frame<CustomFieldPresetPacket>
			{
				Original =
				{
					Id = id,
					DisplayOrder = Input.GraceDays,
					Subject = Input.Subject,
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.Create();
		}
	}
}
