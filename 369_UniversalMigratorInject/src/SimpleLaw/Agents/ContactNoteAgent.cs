/*
 * Sends migrated notes that belong to contacts to the ContactNote API. The query is first narrowed
 * to notes whose parent is a contact. For each note, the parent's id is resolved through Contacts
 * to the contact's target id. A request is then built from the note's computed date, subject and
 * description. Notes with no stored result id are inserted, and the rest are updated under that
 * id.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static System.Linq.Queryable;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

#pragma warning disable IDE1006 // Naming Styles
internal class ContactNoteAgent : Agent<NotePacket, Include_ContactNote, object>
{
	/// <summary>
	/// Must be set at initialization; it translates a note's parent id into the target contact id.
	/// </summary>
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

	/// <summary>
	/// Keeps the base filter and also keeps only frames whose parent type is the ContactPacket
	/// table, so notes on other owners are left out.
	/// </summary>
	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet) =>
		base.ActionPlanBuilder_ApplyFilter(DbSet)
		    .WhereParentTypeIn<NotePacket>(new[] { MigrationDbContextTables.ContactPacket });

	protected override async Task<object?> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
	{
		object? uploadResult = default!;

		var contactId = StorageAccess.GetOrThrow(
			Input,
			Contacts,
			x => x.Final.Parent.Id,
			x => x.Final.Parent.Id
			      );

		var request = new ContactNoteRequestJson
			{
				Contact_Id      = contactId,
				Note_Permissions = NotePermissions.PublicPlusSelectedUsersWhoCanEdit,
				Note_Date           = Input.Final.Date_Computed(),
				Note_Subject        = Input.Final.Subject_Computed(),
				Note_Description    = Input.Final.Description_Computed()
			}.WithMeta(
			Input,
			UserResults
		     ).AsDataReqest();

		// A blank result id means no target record exists yet, so the note is inserted; otherwise
		// the stored id picks the record to update.
		if (Input.Result.Id.IsBlank())
		{
			if (uploadResult is null)
			{
				uploadResult = await ApiClient.ContactNote.InsertAsync(request).DefaultAwait();
			}
		}
		else
		{
			if (uploadResult is null)
				uploadResult = await ApiClient.ContactNote.UpdateAsync(Input.Result.Id, request).DefaultAwait();
		}

		return uploadResult;
	}
}
#pragma warning restore IDE1006 // Naming Styles
