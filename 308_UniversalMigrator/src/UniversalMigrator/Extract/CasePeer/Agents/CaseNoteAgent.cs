/*
 * Turns each case note from the cached API query into a note packet under its case's matter and
 * into links between the note and each of its note categories. Each output has its own include
 * switch, so category links can be produced even when the note packet itself is not.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Primitive;

namespace UniversalMigrator.Extract.CasePeer.Agents
{
	internal class CaseNoteAgent : Agent<CaseNoteJson, Include_Any>
	{
		public required Include_MatterNote Include_MatterNote { protected get; init; }

		public required Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { protected get; init; }

		public required UniversalMigrator.Common.CasePeer.Agents.CaseNoteApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseNoteJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			// The note id is computed once because both the note packet and every category link
			// refer to it.
			string noteId = GetCaseNoteId(Input.Id);
			string type = MigrationDbContextTables.NotePacket;

			if (Include_MatterNote.IsEnabled())
			{
				string caseType = MigrationDbContextTables.MatterPacket;
				string caseId = GetCaseId(Input.Relationships?.Case?.Data?.Id);

				Frame<NotePacket> note = new Frame<NotePacket>
				{
					Original =
					{
						Id = noteId,
						Description  = TextMember.FromHtml(Input.Attributes?.Note),
						Parent = PolymorphicIds.From(caseId, caseType),
					},
					Source	=
					{
						Content     = Serialize(Input),
						View_Url    = GetViewUrl(Input),
					},
				}.WithMeta(Input);

				yield return note.Create();
			}

			if (Include_NoteCategoryParticipatingMatterNote.IsEnabled())
			{
				// A note with no relationships or no categories produces no links.
				foreach (IdReferenceJson<string> noteCategoryReference in Input.Relationships?.Note_Categories?.Data ?? [])
				{
					string noteCategoryId = GetNoteCategoryId(noteCategoryReference.Id);
					
					// The link id is built from the note id and the category id, and the
					// participant is typed as a note packet.
					Frame<NoteCategoryParticipatingEntityPacket>? noteCategory = new Frame<NoteCategoryParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(noteId, noteCategoryId),
							NoteCategory =
							{
								Id = noteCategoryId,
							},
							Participant =
							{
								Type = type,
								Id = noteId,
							},
						},
					}.CreateIfValid();

					// CreateIfValid can return null; such links are dropped instead of being
					// yielded.
					if (noteCategory is not null)
					{
						yield return noteCategory;
					}
				}
			}
		}

		protected override IAsyncEnumerable<CaseNoteJson> GetItemsAsync(CancellationToken Token)
		{
			// Items come straight from the shared query object, which is enumerated as this
			// agent's input.
			return Cache;
		}
	}
}
