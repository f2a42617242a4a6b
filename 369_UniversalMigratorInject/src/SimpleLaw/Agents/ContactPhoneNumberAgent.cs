/*
 * Sends migrated phone numbers whose parent is a contact to the ContactPhoneNumber API. The query
 * keeps only contact-parented frames. Each item's parent id is resolved through Contacts to the
 * target contact id. The source kind is mapped to a target kind, and the number parts, label,
 * location, order and primary flag go into one request. Items without a stored result id are
 * inserted, and the others are updated in place.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static System.Linq.Queryable;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

#pragma warning disable IDE1006 // Naming Styles
internal class ContactPhoneNumberAgent : Agent<PhoneAddressPacket, Include_ContactPhoneNumber, object>
{
	/// <summary>
	/// Required at initialization; maps a phone record's parent id to the id the contact got in the
	/// target.
	/// </summary>
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

	/// <summary>
	/// Narrows the base filter to frames whose parent type is the ContactPacket table.
	/// </summary>
	protected override IQueryable<Frame<PhoneAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PhoneAddressPacket>> DbSet) =>
		base.ActionPlanBuilder_ApplyFilter(DbSet)
		    .WhereParentTypeIn<PhoneAddressPacket>(new[] { MigrationDbContextTables.ContactPacket });

	protected override async Task<object?> InjectItemAsync(Frame<PhoneAddressPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
	{
		object? uploadResult = default!;

		var contactId = StorageAccess.GetIfPresentOrThrow(
			Input,
			Contacts,
			x => x.Final.Parent.Id,
			x => x.Final.Parent.Id
			      );

		var location = Input.Final.Location.ToAddressLocation();

		// Four source kinds map directly, with Office becoming Work. Any other kind, including
		// values added later, falls to Other_, so an unmapped kind still uploads.
		var number_type = Input.Final.Kind switch
		{
			PhoneAddressPacketKind.Home     => ContactPhoneNumberJsonKind.Home,
			PhoneAddressPacketKind.FaxNumber=> ContactPhoneNumberJsonKind.FaxNumber,
			PhoneAddressPacketKind.Mobile   => ContactPhoneNumberJsonKind.Mobile,
			PhoneAddressPacketKind.Office   => ContactPhoneNumberJsonKind.Work,
			_                               => ContactPhoneNumberJsonKind.Other_
		};

		// The number is sent in parts: CountryCode goes to Prefix, PhoneNumber to Value and
		// Extension to Extension. ParentId links the number to the resolved contact.
		var request = new ContactPhoneNumberRequestJson
			{
				IsPrimary    = Input.Final.IsPrimary,
				DisplayOrder = Input.Final.DisplayOrder.ToOptional().NotNullable(),
				Label        = Input.Final.Subject,
				Location     = location,

				Kind      = number_type,
				Prefix    = Input.Final.CountryCode,
				Value     = Input.Final.PhoneNumber,
				Extension = Input.Final.Extension,
				ParentId  = contactId
			}.WithMeta(
			Input,
			UserResults
		     ).AsDataReqest();

		// Insert when no result id is stored yet, otherwise update that record.
		if (Input.Result.Id.IsBlank())
		{
			if (uploadResult is null)
			{
				uploadResult = await ApiClient.ContactPhoneNumber.InsertAsync(request).DefaultAwait();
			}
		}
		else
		{
			if (uploadResult is null)
				uploadResult = await ApiClient.ContactPhoneNumber.UpdateAsync(Input.Result.Id, request).DefaultAwait();
		}

		return uploadResult;
	}
}
#pragma warning restore IDE1006 // Naming Styles
