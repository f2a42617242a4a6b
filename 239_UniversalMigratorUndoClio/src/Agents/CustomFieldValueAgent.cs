/*
 * Removes custom field values by updating their parent contact or matter with a single delete
 * entry for the value's string Id, rather than deleting the value itself. Frames are first
 * narrowed by parent type, and each delete then resolves the parent's numeric id from the Contacts
 * or Matters map before calling the uncached update endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Migrate.Clio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Undo.Clio.Agents
{
	internal class CustomFieldValueAgent : Agent<
		CustomFieldValuePacket,
		string,
		Include_Any>
	{
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
		public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
		/// <summary>
		/// DeleteItemAsync uses this lookup to turn a contact parent's Final.Parent.Id into the
		/// long id passed to UpdateItem.WithId; Matters plays the same role for matter parents.
		/// </summary>
		public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }
		public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

		/// <summary>
		/// Narrows the base plan to values whose parent type is covered by one of the two include
		/// settings above.
		/// </summary>
		protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter
			(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
			=> base.ActionPlanBuilder_ApplyFilter(DbSet)
				.WhereParentTypeIn([Include_ContactCustomFieldValue, Include_MatterCustomFieldValue]);

		protected override async Task DeleteItemAsync
			( Frame<CustomFieldValuePacket>       Input
			, ConcurrentInjectorAgent9Context     Context
			, CachedApiClient                     ApiClient
			, string                              Id)
		{
			// The parent's table type picks the endpoint; a parent that is neither a contact nor a
			// matter fails both checks, so no request is sent and the method completes normally.
			if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
				(await ApiClient.WithoutCaching.Contacts.UpdateItem
					.WithId(StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id))
					.ByData(new ContactRequest
					{
						Custom_Field_Values = new List<CustomFieldValueRequest>
						{
							new DeleteCustomFieldValueRequest
							{
								Id = Id,
							},
						},
					})
					.InvokeAsync()
					.AsJsonOrExceptionAsync()
					.DefaultAwait())
					.Ignore();
			else
				if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
				(await ApiClient.WithoutCaching.Matters.UpdateItem
					.WithId(StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id))
					.ByData(new MatterRequest
					{
						Custom_Field_Values = new List<CustomFieldValueRequest>
						{
							new DeleteCustomFieldValueRequest
							{
								Id = Id,
							},
						},
					})
					.InvokeAsync()
					.AsJsonOrExceptionAsync()
					.DefaultAwait())
					.Ignore();
		}
	}
}
