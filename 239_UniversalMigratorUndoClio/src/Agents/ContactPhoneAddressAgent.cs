/*
 * Undoes migrated contact phone numbers. Only frames whose final parent is a contact packet are
 * planned. Each number is removed by updating its parent contact in Clio with a delete entry for
 * that phone id, so the parent's id must first be resolved through Contacts.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class ContactPhoneAddressAgent : Agent<PhoneAddressPacket, long, Include_ContactPhoneNumber>
{
	/// <summary>
	/// Maps contact packets to their ids in Clio, so the owning contact can be found for the
	/// update.
	/// </summary>
	public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

	protected override IQueryable<Frame<PhoneAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PhoneAddressPacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);

		return query.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
	}
	
	protected override async Task DeleteItemAsync(Frame<PhoneAddressPacket> Input,
		                                                   ConcurrentInjectorAgent9Context Context,
														   CachedApiClient ApiClient,
														   long Id)
	{
		// Resolves the frame's parent id through Contacts to the Clio contact that holds this
		// phone number.
		var Parent_LegacyId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

		var Request = new ContactRequest()
		{
			Phone_Numbers = new List<PhoneNumberRequest>()
			{
				new DeletePhoneNumberRequest()
				{
					// The update carries only this one delete entry for the phone number.
					Id = Id
				}
			}
		};

		(await ApiClient.Contacts.WithoutCaching.UpdateItem.WithId(Parent_LegacyId).ByData(Request).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
	}
}
