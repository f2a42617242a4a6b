/*
 * Sends notes that belong to contacts to the target system as upserts. The filter narrows the base
 * action plan to contact-parented notes. Each note then gets its contact id and an owner id from
 * the lookup maps, and a NoteCommand is built from its subject and description. That command is
 * upserted under the frame's stored result id. With no API client available, nothing is sent and
 * the result stays null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents
{
	internal class ContactNoteAgent : Agent<NotePacket, NoteJson, Include_ContactNote>
	{
		public required Map_Id_To_Result<NoteCategoryPacket, string> NoteCategories { protected get; init; }
		public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
		public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

		/// <summary>
		/// Applies the base filter first, then keeps only notes whose parent is a contact, so notes
		/// on other parent types never reach this agent.
		/// </summary>
		protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
		{
			return base.ActionPlanBuilder_ApplyFilter(DbSet)
				.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
		}

		protected override async Task<NoteJson> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			NoteJson? ret = default;
			var ApiClient = ApiClients.BestOrAny(Input);
			if (ApiClient != null)
			{
				// The contact lookup uses GetOrThrow, while the owner lookups below use
				// GetIfPresentOrThrow.
				var ContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
				// The owner starts blank, so the updater's mapped user is tried first, and the
				// creator's user only if that still leaves it blank.
				var OwnerId = "";
				if (System.StringExtensions_NullAndEmpty.IsBlank(OwnerId))
				{
					OwnerId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Updated.By.Id, x => x.Final.Updated.By.Id);
				}
				if (System.StringExtensions_NullAndEmpty.IsBlank(OwnerId))
				{
					OwnerId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created.By.Id, x => x.Final.Created.By.Id);
				}

				var Command = new NoteCommand()
				{
					OwnerId = OwnerId,
					seltalio_pm__lit_Account__c = ContactId,
					Name = Input.Final.Subject_Computed(),
					seltalio_pm__lit_Note__c = Input.Final.Description_Computed()
				};
				// The upsert is keyed by the frame's result id, and the returned NoteJson becomes
				// this item's result.
				ret = await ApiClient.Note.UpsertDynamicAsync(Input.Result.Id, Command);
			}

			return ret;
		}
	}
}
