/*
 * Converts each note from the note query into one note packet when the note switch is on.
 * GetItemsAsync streams the query object itself, and ConvertItemAsync maps each note to a packet
 * whose parent is its matter and whose description is built from RTF text.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;


using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class MatterNoteAgent
	: Agent<MatterNoteJson, Include_Any>
{
	public required Include_MatterNote						Include_MatterNote						{ protected get; init; }

	public required MatterNoteApiQuery						Cache									{ protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		MatterNoteJson											Input,
		QueryExtractorInputContext								InputContext
	)
	{
		string																	lk_Id									= Input.Id	?? "";
			
		if(Include_MatterNote.IsEnabled(false))
		{
			// Deleted notes still produce a packet, marked Deleted instead of skipped. A missing
			// matter or creator id becomes an empty string before it is wrapped as a polymorphic
			// id.
			var																		packet									=
				new Frame<NotePacket>
				{
					Original = 
					{
						Status									= !Input.IsDeleted ? PacketStatus.Pending : PacketStatus.Deleted,
						Id										= lk_Id,
		
						Subject									= Input.Title			?? "",
						Description								= TextMember.FromRtf(Input.Text),
						Parent									= PolymorphicIds.From(Input.MatterId ?? "", MigrationDbContextTables.MatterPacket),
						Created =
						{
							At									= Input.CreatedDate,
							By									= (Input.CreatedByStaff?.Id ?? "").Pipe(PolymorphicIds.FromUser),
						},
						Updated =
						{
							At									= Input.Timestamp,
						},
					},
							
					Source =
					{
						Content									= Serialize(Input),
						View_Url								= GetViewUrl(Input),
					},
				}
				.Pipe(FrameExtensions.Create)
			;
			
			yield return packet;
		}
	}

	protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync
	(
		CancellationToken										Token
	)
	{
		return Cache;
	}
}
