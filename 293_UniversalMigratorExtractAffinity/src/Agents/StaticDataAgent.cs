/*
 * Emits fixed reference records rather than rows read from the legacy database: an optional
 * precedent document category and a set of custom field definitions for contacts and matters. The
 * records are built in the GetItemsAsync override, and the conversion step passes each one through
 * unchanged. Each record is filled on a Frame's Original packet and emitted through Create. Which
 * records come out depends on the three Include settings given at construction.
 */
using System.Collections.Generic;
using Tasks = System.Threading.Tasks;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// GetItemsAsync reads these settings to decide which static records are emitted.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required Include_DocumentCategory Include_DocumentCategory
	{
		protected get;
		init;
	}

	/// <summary>
	/// Items are already finished packets, so each input comes out once, unchanged.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// When document categories are included, one category is emitted first. Its Id and Subject
		// are both the fixed text PrecedentDocumentCategoryId.
		if (Include_DocumentCategory.IsEnabled())
		{
			var PrecedentDocumentCategory = new Frame<DocumentCategoryPacket>();
			PrecedentDocumentCategory.Original.Id = PrecedentDocumentCategoryId;
			PrecedentDocumentCategory.Original.Subject = PrecedentDocumentCategoryId;
			yield return PrecedentDocumentCategory.Create();
		}

		(string ParentTypeName, string Subject, string Kind)[] CustomFieldDefinitions =
		[
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Account_Number,          CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ReferredBy_Name,         CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Account_Name,            CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Bank_Name,               CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_BsbNumber,                                 CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_EftAccountName,                            CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_International_BranchCode,                  CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_International_AccountNumber,               CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_SwiftCode,                                 CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Client_Name_Contact,                               CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Client_PartnerReferenceCode,                       CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Client_Code,                                       CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Client_BusinessSource,                             CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, Custom_Client_Introduced,                                 CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, Custom_Client_IntroducerReferenceCode,                    MigrationDbContextTables.UserPacket),

			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Date,             CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Destroyed_At,             CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.ReferredBy_Name,          CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_BillingPlan,                                 MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_Country,                                     MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_EmployeeDepartment,                          MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_TypeGroup,                                   MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_ReviewDate,                                  CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_Party1,                                      CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_Party2,                                      CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_Party3,                                      CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_LabelCode,                                   CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_DebtorContact,                               CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, Custom_Matter_Billing_Trigger,                             CustomFieldDefinitionPacketKind.Money),
		];
		
		// Each table row gives a parent table, a subject and a kind. The kind is either a value
		// kind such as TextLine, Date or Money, or a table name: UserPacket for the introducer
		// field and CustomFieldPresetPacket for four matter fields. Rows are emitted in table
		// order, contact rows before matter rows.
		foreach (var CustomFieldDefinition in CustomFieldDefinitions)
		{
			// A row is emitted if either the contact include or the matter include accepts its
			// parent type name. Rows that both reject are skipped.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(CustomFieldDefinition.ParentTypeName) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(CustomFieldDefinition.ParentTypeName))
			{
				// A fresh frame is made for each row, so no packet is shared between the yielded
				// records.
				var Contact_BsbNumber = new Frame<CustomFieldDefinitionPacket>();
				
				// The Id combines parent and subject through Frame.AggregateId. ReferredBy_Name
				// appears under both contacts and matters, so its two Ids are built from different
				// parent and subject pairs.
				Contact_BsbNumber.Original.Id = Frame.AggregateId(CustomFieldDefinition.ParentTypeName, CustomFieldDefinition.Subject);
				Contact_BsbNumber.Original.Kind = CustomFieldDefinition.Kind;
				
				Contact_BsbNumber.Original.Subject = CustomFieldDefinition.Subject;
				// Parent.Type records which table the field belongs to, and it matches the parent
				// used to build the Id.
				Contact_BsbNumber.Original.Parent.Type = CustomFieldDefinition.ParentTypeName;

				yield return Contact_BsbNumber.Create();
			}
		}
	}
}
