/*
 * Turns one legacy expense entry into migration packets: an expense activity frame and three
 * custom field value frames, each group emitted only when its include switch is enabled. The
 * parent is resolved once, before either group is built, and is used by the activity frame. The
 * custom field frames point back at the activity through the same id derived from Input.Id.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

using JalmeVanLegacy = global::UniversalMigrator.Extract.JalmeVan.Legacy;
using global::System;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Extract.JalmeVan.Agents;
using global::UniversalMigrator.Extract.JalmeVan.Legacy;
using global::UniversalMigrator.Storage;

internal class ExpenseEntryAgent
	: Agent<ExpenseEntry, Include_Any>
{
	/// <summary>
	/// Switch checked before the expense activity frame is built; being required, it must be set
	/// when the agent is initialized.
	/// </summary>
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	/// <summary>
	/// Switch gating the check number, payment method and vendor custom field value frames.
	/// </summary>
	public required Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntry Input, QueryExtractorInputContext InputContext)
	{
		var stringExpenseEntryId = ExpenseEntryAgent.GetExpenseEntryId(Input.Id);
		var packetExpenseActivity = MigrationDbContextTables.ExpenseActivityPacket;
		var packetMatter = MigrationDbContextTables.MatterPacket;
		var stringMatterId = ExpenseEntryAgent.GetMatterId(Input.MatterId);
		// A blank matter id with a contact id moves the parent to the contact packet; a blank
		// matter id without a contact keeps the matter packet type and whatever GetMatterId
		// returned.
		if (Input.MatterId.IsBlank() && Input.ContactId.HasValue)
		{
			var longContactId = Input.ContactId.GetValueOrDefault();
			packetMatter = MigrationDbContextTables.ContactPacket;
			stringMatterId = ExpenseEntryAgent.GetContactId(longContactId);
		}

		if (this.Include_ExpenseActivity.IsEnabled())
		{
			// Interest counts toward the total only when IncludeInterest is set: Total_Override
			// 100 and Interest 5 give an override of 105 when set and 100 when not, with null
			// parts counted as 0.
			var decimalInterest = Input.IncludeInterest ? Input.Interest : null;
			var frameExpenseActivity = new Frame<ExpenseActivityPacket>()
			{
				Original =
				{
					Status = Input.IsDeleted ?
						PacketStatus.Deleted :
						PacketStatus.None,
					Id = stringExpenseEntryId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Date = Input.Date_Paid.WithTimeZone(TargetTimeZone.Value),
					Total =
					{
						Override = (Input.Total_Override ?? 0) + (decimalInterest ?? 0),
					},
					Unit =
					{
						Rate = Input.UnitPrice ?? 0,
						Count = Input.Quantity ?? 0,
					},
					Parent =
					{
						Type = packetMatter,
						Id = stringMatterId,
					},
					ArInvoice =
					{
						Id = Input.InvoiceId,
					},
					ExpenseActivityTemplate =
					{
						Id = ExpenseEntryAgent.GetExpenseEntryTemplateId(Input.TemplateId),
					},
					VendorContact =
					{
						Id = ExpenseEntryAgent.GetContactId(Input.Custom_ExpenseEntry_VendorId),
					},
					Created =
					{
						At = Input.Date_Paid.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(ExpenseEntryAgent.GetUserId(Input.Authorized_By_User_Id)),
					},
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content),
				},
			}.CreateIfValid<ExpenseActivityPacket>();
			yield return frameExpenseActivity;
		}

		if (this.Include_ExpenseActivityCustomFieldValue.IsEnabled())
		{
			// Pairs each custom field definition id with the entry's value for it; the vendor
			// value goes through GetContactId, so it matches the VendorContact id set on the
			// activity.
			var tupexpenseEntryCustomFieldExistingValueExisting = new (string ReferencedCustomFieldDefinitionId, string? ExistingValue)[]
			{
				ValueTuple.Create
				(
					ExpenseEntryAgent.GetCustomField_CheckNumber(),
					Input.Custom_ExpenseEntry_CheckNumber
				),
				ValueTuple.Create
				(
					ExpenseEntryAgent.GetCustomField_PaymentMethod(),
					Input.Custom_ExpenseEntry_Method
				),
				ValueTuple.Create
				(
					ExpenseEntryAgent.GetCustomField_Vendor(),
					ExpenseEntryAgent.GetContactId(Input.Custom_ExpenseEntry_VendorId)
				),
			};
			foreach (var (stringReferencedCustomFieldDefinitionId, stringExistingValue) in tupexpenseEntryCustomFieldExistingValueExisting)
			{
				// The value id is built from both the definition id and the entry id, tying each
				// value to one field on one entry.
				var stringPrefixedId = Frame.PrefixId(stringReferencedCustomFieldDefinitionId, stringExpenseEntryId);
				var frameExpenseEntryCustomFieldCustomFieldValuePacket = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = stringPrefixedId,
						Value = stringExistingValue,

						Parent = PolymorphicIds.From
						(
							stringExpenseEntryId,
							packetExpenseActivity
						),
						CustomFieldDefinition =
						{
							Id = stringReferencedCustomFieldDefinitionId,
						},
					},
				}.CreateIfValid<CustomFieldValuePacket>();
				// A frame is built for each of the three fields, whether or not the entry holds a
				// value for it.
				yield return frameExpenseEntryCustomFieldCustomFieldValuePacket;
			}
		}
	}
}
