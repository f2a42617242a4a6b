/*
 * Emits a hard-coded set of seed packets: custom field definitions for matters, contacts and
 * users, plus a vendor contact category. GetItemsAsync builds these items from fixed tables, not
 * from legacy rows, and ConvertItemAsync passes each one through unchanged. A definition is
 * emitted when any of the three definition includes accepts its parent table. The vendor category
 * is emitted only when the contact category include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

/// <summary>
/// The input type is object because the items are differently typed packets built in GetItemsAsync.
/// </summary>
internal class StaticDataAgent
	: Agent<object, Include_Any>
{
	// Include...
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	/// <summary>
	/// These three includes are all consulted for every parent table, so a definition is emitted if
	/// any one of them accepts its parent. They are not matched to their own table.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// One output per input with no transformation, because GetItemsAsync already yields finished
	/// packets.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}
	/// <summary>
	/// Each tuple gives a parent table, a field subject and a kind. Preset-backed fields use the
	/// CustomFieldPresetPacket table name as the kind instead of a CustomFieldDefinitionPacketKind
	/// value. Contact reuses the Custom_Matter_* subjects, and the id is built from both parent and
	/// subject. For example, Custom_Matter_BillCycle yields one matter definition and one contact
	/// definition with different ids. Billing_Note and Department likewise repeat across parents.
	/// The vendor category is yielded after all definitions.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string Parent, string Subject, string Kind)[] Definitions =
		[
			// Matter...
			(MigrationDbContextTables.MatterPacket, Custom_Matter_InterestRate, CustomFieldDefinitionPacketKind.Number),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_BillCycle, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_IsBillable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_IsExpenseBillable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_IsTaxable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_PrintStatement, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Billing_Note, CustomFieldDefinitionPacketKind.TextArea),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Department, MigrationDbContextTables.CustomFieldPresetPacket),
			
			// Contact...
			(MigrationDbContextTables.ContactPacket, Custom_Matter_BillCycle, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, Custom_Matter_IsBillable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Matter_IsExpenseBillable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Matter_IsTaxable, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Matter_InterestRate, CustomFieldDefinitionPacketKind.Number),
			(MigrationDbContextTables.ContactPacket, Custom_Matter_PrintStatement, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_DiscountPercent, CustomFieldDefinitionPacketKind.Number),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_EINUsed, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_DiscountDays, CustomFieldDefinitionPacketKind.Number),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_PaymentDays, CustomFieldDefinitionPacketKind.Number),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_Print1Check, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_RemitToVendor, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_TaxReturnType, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_Toe, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_VendorType, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_W9, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Billing_Note, CustomFieldDefinitionPacketKind.TextArea),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Department, MigrationDbContextTables.CustomFieldPresetPacket),

			// User...
			(MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.Department, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine)
		];

		// Defines...
		foreach (var (Parent, Subject, Kind) in Definitions)
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent)
				|| Include_MatterCustomFieldDefinition.Includes_Parent(Parent)
				|| Include_UserCustomFieldDefinition.Includes_Parent(Parent))
				yield return new CustomFieldDefinitionPacket
				{
					Id = GetCustomDefinitionId(Parent, Subject),
					Kind = Kind,
					Subject = Subject,
					Parent = { Type = Parent },
				}.Create();
		
		// Vendor...
		if (Include_ContactCategory.IsEnabled())
		{
			// Each name in this list becomes one contact category packet; it holds only the vendor
			// name.
			string[] Vendors =
			[
				ContactCategoryPacketNames.Vendor
			];

			foreach (var Vendor in Vendors)
			{
				// The id is derived from the category name alone, with no source row involved.
				var VendorId = GetStaticContactCategoryId(Vendor);

				// Subject is set to the same name that produced the id.
				yield return new ContactCategoryPacket
				{
					Id = VendorId,
					Subject = Vendor,
				}.Create();
			}
		}
	}
}
