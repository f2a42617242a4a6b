using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Extract.Lawmatics.Common;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class NoteAgent : Agent<NoteJson, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required UniversalMigrator.Common.Lawmatics.Agents.NoteApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetId(Input);
		(string Notable_Id, string Notable_Type) = GetParentId(Input.Relationships?.Notable);

		switch (Notable_Type)
		{
			case var _ when Notable_Type == MigrationDbContextTables.ContactPacket && Include_ContactNote.IsEnabled():
			case var _ when Notable_Type == MigrationDbContextTables.MatterPacket && Include_MatterNote.IsEnabled():
			{
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Id,
						Subject = Input.Attributes?.Name ?? nameof(NoteJson),
						Description = TextMember.FromText(Input.Attributes?.Body),
						Parent = PolymorphicIds.From(Notable_Id, Notable_Type),
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUri(Input),
					},
				}.WithMeta(Input).Create();

				break;
			}

			default:
				break;
		}
	}

	protected override IAsyncEnumerable<NoteJson> GetItemsAsync(
#if !NETSTANDARD2_0
		System.Threading.CancellationToken Token
#endif
	) => Cache;
}
