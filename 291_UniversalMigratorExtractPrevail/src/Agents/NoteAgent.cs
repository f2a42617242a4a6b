using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Turns one note into a note of its matter when IsMatter says its parent is a matter, else into a
/// note of its contact; each kind only when its include is enabled.
/// </summary>
internal class NoteAgent : Agent<Note, Include_Any>
{
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
	{
		bool IsIncluded = Input.IsMatter ? Include_MatterNote.IsEnabled() : Include_ContactNote.IsEnabled();
		string ParentType = Input.IsMatter ? MigrationDbContextTables.MatterPacket : MigrationDbContextTables.ContactPacket;

		if (IsIncluded)
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Input.Id,
					Description = { Text = Input.Description },
					Parent = PolymorphicIds.From(Input.ParentId, ParentType),
				}
			}.WithMeta(Input).CreateIfValid();
	}
}
