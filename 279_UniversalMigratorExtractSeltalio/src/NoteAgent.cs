/*
 * Turns each note record from the API query into a note packet attached to a parent and,
 * optionally, a packet that links the note to its note category. The parent is chosen from the
 * record's reference fields, and the resulting parent table decides which include options apply.
 * Both packets share the note's Id. The category link uses that Id with the note table as its
 * participant, so it refers back to the note packet.
 */
#region

using Autofac;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class NoteAgent : Agent<NoteJson, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { protected get; init; }

	public required Include_NoteCategoryParticipatingContactNote Include_NoteCategoryParticipatingContactNote { protected get; init; }

	public required NoteApiQuery Cache { protected get; init; }

	public required TableNameResolver TableNames { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var Id = Input.Id ?? Guid.NewGuid()
			.ToString();
		var NotePacket = MigrationDbContextTables.NotePacket;

		// Parent fields are tried in the order matter, intake, account, damage, and the first
		// non-blank one wins. Intake maps to the matter table just as matter does, so a note with
		// intake X and account Y gets parent X in the matter table. When none is set, both the id
		// and the table name are random GUID strings.
		var (ParentId, Parent) = Input.seltalio_pm__lit_Matter__c.IsNotBlank() ? (Input.seltalio_pm__lit_Matter__c!, MigrationDbContextTables.MatterPacket) : Input.seltalio_pm__lit_Intake__c.IsNotBlank() ? (Input.seltalio_pm__lit_Intake__c!, MigrationDbContextTables.MatterPacket) : Input.seltalio_pm__lit_Account__c.IsNotBlank() ? (Input.seltalio_pm__lit_Account__c!, MigrationDbContextTables.ContactPacket) : Input.seltalio_pm__lit_Damage__c.IsNotBlank() ? (Input.seltalio_pm__lit_Damage__c!, MigrationDbContextTables.DamagePacket) : (Guid.NewGuid().ToString(), Guid.NewGuid().ToString());

		// The note packet is emitted when either the contact-note or the matter-note option
		// accepts the chosen parent table.
		if (Include_ContactNote.Includes_Parent(Parent) || Include_MatterNote.Includes_Parent(Parent))
		{
			var status = GetPacketStatus(Input);

			// The subject falls back to a random GUID string when the name is missing, and the
			// description is built from the note's HTML body.
			var packet = new Frame<NotePacket>
			{
				Original =
				{
					Status = status,
					Id = Id,
					Subject = Input.Name ?? Guid.NewGuid()
						.ToString(), Description = TextMember.FromHtml(Input.seltalio_pm__lit_Note__c),
					Date = Input.CreatedDate,
					Parent = PolymorphicIds.From(ParentId, Parent)
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return packet.WithMeta(Input)
				.Create();
		}

		// A category link is produced only for contact or matter parents, each gated by its own
		// option, so notes with a damage parent never get one. Because && binds tighter than ||,
		// each table test pairs with its own flag.
		if (Parent == MigrationDbContextTables.ContactPacket && FlagOptions.IsEnabled(Include_NoteCategoryParticipatingContactNote) || Parent == MigrationDbContextTables.MatterPacket && FlagOptions.IsEnabled(Include_NoteCategoryParticipatingMatterNote))
		{
			var packet = new Frame<NoteCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					NoteCategory =
					{
						Id = Input.seltalio_pm__lit_Topic__c ?? Guid.NewGuid()
							.ToString()
					},
					Participant =
					{
						Type = NotePacket,
						Id = Id,
					}
				}
			};

			// Unlike the note packet, this one has no status, source or metadata, and it goes
			// through CreateIfValid instead of Create.
			yield return packet.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
