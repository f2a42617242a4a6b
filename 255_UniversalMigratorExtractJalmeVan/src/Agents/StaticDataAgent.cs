/*
 * Produces a fixed set of seed records without reading any source rows: rate classes, custom field
 * definitions, matter status presets, contact categories and an expense activity template.
 * GetItemsAsync builds each packet from hard-coded lists and helper calls, then yields the result
 * of its Create call. Each group is switched on or off by one of the injected include settings.
 * ConvertItemAsync passes each item through unchanged, so what GetItemsAsync yields is what the
 * agent emits. Groups are yielded in a fixed order: rate classes, definitions, presets,
 * categories, then templates.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

/// <summary>
/// Items flow as object, so one stream can carry the Create results of several different packet
/// types.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// Gates the three rate class packets. Every setting here is required, so the agent cannot be
	/// built without all seven, and the protected getter limits reads to this class and subclasses.
	/// </summary>
	public required Include_RateClass Include_RateClass { protected get; init; }

	/// <summary>
	/// Together with the matter and expense activity settings below, decides row by row which
	/// custom field definitions are emitted. See the filter in GetItemsAsync.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Gates the presets, one per MatterStatus value, all attached to the matter status definition.
	/// </summary>
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	/// <summary>
	/// Gates the Court and Judge contact categories.
	/// </summary>
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	/// <summary>
	/// Gates the single lien expense activity template.
	/// </summary>
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	/// <summary>
	/// Identity conversion: each input is yielded exactly once with no change, and InputContext is
	/// not read, so one input gives one output.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// The EnumeratorCancellation attribute lets a token passed through WithCancellation on the
	/// returned stream arrive in Token.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		// The whole rate class group is skipped when this setting reports disabled. The false
		// argument is passed to IsEnabled as is, as in every gate below.
		if (Include_RateClass.IsEnabled(false))
		{
			// The three rate class indexes. Each one drives both the Id and the Subject of its
			// packet.
			int[] n =
			[
				1,
				2,
				3,
			];

			foreach (int x in n)
			{
				// For x = 2 the packet gets Id GetRateClassId(2) and Subject
				// RateClassPackets.IndexSubject(2), so Id and Subject always come from the same
				// index.
				string RateClassId = GetRateClassId(x);

				RateClassPacket RateClass = new()
				{
					Id = RateClassId,
					Subject = RateClassPackets.IndexSubject(x),
				};

				// Yields what Create returns, not the packet itself. Every group below follows the
				// same pattern.
				yield return RateClass.Create();
			}
		}

		(string CustomFieldDefinitionId, string Parent, string Subject, string Kind)[] CustomFieldDefinitionDatas =
		[
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_AppearanceNecessary), MigrationDbContextTables.ContactPacket, Custom_Contact_AppearanceNecessary, CustomFieldDefinitionPacketKind.CheckBox),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_ClericalAllowed), MigrationDbContextTables.ContactPacket, Custom_Contact_ClericalAllowed, CustomFieldDefinitionPacketKind.CheckBox),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_IsTagged), MigrationDbContextTables.ContactPacket, Custom_Contact_IsTagged, CustomFieldDefinitionPacketKind.CheckBox),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_MedicareId), MigrationDbContextTables.ContactPacket, Custom_Contact_MedicareId, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_MedicareReceived), MigrationDbContextTables.ContactPacket, Custom_Contact_MedicareReceived, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_MotionDay), MigrationDbContextTables.ContactPacket, Custom_Contact_MotionDay, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_NoEmail), MigrationDbContextTables.ContactPacket, Custom_Contact_NoEmail, CustomFieldDefinitionPacketKind.CheckBox),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_PartClerk), MigrationDbContextTables.ContactPacket, Custom_Contact_PartClerk, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_Qualifier), MigrationDbContextTables.ContactPacket, Custom_Contact_Qualifier, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_Salutation), MigrationDbContextTables.ContactPacket, Custom_Contact_Salutation, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ClaimNumber), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Clerk_Name), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Clerk_Name, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
			(GetCustomField_GenderId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetCustomField_LanguageId(), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber), MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetCustomField_GenderId(MigrationDbContextTables.MatterPacket, Custom_Matter_Gender_A), MigrationDbContextTables.MatterPacket, Custom_Matter_Gender_A, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetCustomField_GenderId(MigrationDbContextTables.MatterPacket, Custom_Matter_Gender_D), MigrationDbContextTables.MatterPacket, Custom_Matter_Gender_D, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Accident_Date), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Accident_Date, CustomFieldDefinitionPacketKind.Date),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Accident_Address), MigrationDbContextTables.MatterPacket, Custom_Matter_Accident_Address, CustomFieldDefinitionPacketKind.TextArea),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Accident_CityState), MigrationDbContextTables.MatterPacket, Custom_Matter_Accident_CityState, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Address), MigrationDbContextTables.MatterPacket, Custom_Matter_Address, CustomFieldDefinitionPacketKind.TextArea),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Cal), MigrationDbContextTables.MatterPacket, Custom_Matter_Cal, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_CaseType), MigrationDbContextTables.MatterPacket, Custom_Matter_CaseType, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_EstimatedMatterValue), MigrationDbContextTables.MatterPacket, Custom_Matter_EstimatedMatterValue, CustomFieldDefinitionPacketKind.Money),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Harm), MigrationDbContextTables.MatterPacket, Custom_Matter_Harm, CustomFieldDefinitionPacketKind.TextArea),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Index), MigrationDbContextTables.MatterPacket, Custom_Matter_Index, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_IsGovernment), MigrationDbContextTables.MatterPacket, Custom_Matter_IsGovernment, CustomFieldDefinitionPacketKind.CheckBox),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_MatterStatus), MigrationDbContextTables.MatterPacket, Custom_Matter_MatterStatus, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Named), MigrationDbContextTables.MatterPacket, Custom_Matter_Named, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_PolicyNumber), MigrationDbContextTables.MatterPacket, Custom_Matter_PolicyNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Priority), MigrationDbContextTables.MatterPacket, Custom_Matter_Priority, CustomFieldDefinitionPacketKind.Number),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_RetainerNumber), MigrationDbContextTables.MatterPacket, Custom_Matter_RetainerNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Amount), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Amount, CustomFieldDefinitionPacketKind.Money),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Date), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Date, CustomFieldDefinitionPacketKind.Date),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_ValueHigh), MigrationDbContextTables.MatterPacket, Custom_Matter_ValueHigh, CustomFieldDefinitionPacketKind.Money),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_ValueLow), MigrationDbContextTables.MatterPacket, Custom_Matter_ValueLow, CustomFieldDefinitionPacketKind.Money),
			(GetCustomField_GenderId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Gender), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Gender, MigrationDbContextTables.CustomFieldPresetPacket),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.ContactPacket),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.File_Number), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.File_Number, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date), MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldDefinitionPacketKind.Date),
			(GetCustomField_CheckNumber(), MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_CheckNumber, CustomFieldDefinitionPacketKind.TextLine),
			(GetCustomField_PaymentMethod(), MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_PaymentMethod, CustomFieldDefinitionPacketKind.TextLine),
			(GetCustomField_Vendor(), MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_Vendor, MigrationDbContextTables.ContactPacket),
		];

		// Each row of the table above is (id, parent table, subject, kind). Kind usually holds a
		// field kind such as CheckBox, TextLine, TextArea, Date, Money or Number. For the gender,
		// language and matter status rows it holds the CustomFieldPresetPacket table name instead,
		// and for Court and Vendor it holds ContactPacket. The parent table is passed to the id
		// helpers along with the subject, since Gender and SocialSecurityNumber appear under both
		// contacts and matters. Gender rows use GetCustomField_GenderId, and the language and
		// expense rows use their own parameterless id getters.
		foreach ((string CustomFieldDefinitionId, string Parent, string Subject, string Kind) in CustomFieldDefinitionDatas)
		{
			// The three checks are joined with OR, so a row is emitted when any one setting's
			// Includes_Parent accepts the row's parent table. Which setting accepts which table is
			// decided inside Includes_Parent.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(Parent) ||
				Include_ExpenseActivityCustomFieldDefinition.Includes_Parent(Parent))
			{
				// Parent uses a nested object initializer, which sets Type on the object the
				// Parent property already holds instead of assigning a new one. Parent must
				// therefore be non-null right after construction.
				CustomFieldDefinitionPacket CustomFieldDefinition = new()
				{
					Id = CustomFieldDefinitionId,
					Kind = Kind,
					Subject = Subject,
					Parent = { Type = Parent },
				};

				// Rows that pass the filter are yielded in table order, contact rows first, then
				// matter rows, then expense activity rows.
				yield return CustomFieldDefinition.Create();
			}
		}

		// This gate works independently of the definition filter above, so presets follow this
		// setting alone. They are yielded after all definitions.
		if (Include_MatterCustomFieldPreset.IsEnabled(false))
		{
			// Enum.GetValues returns every declared MatterStatus value sorted by value. Adding a
			// member to the enum therefore adds a preset here with no other change.
			IEnumerable<MatterStatus> MatterStatuses = System.Enum.GetValues<MatterStatus>();

			foreach (MatterStatus MatterStatus in MatterStatuses)
			{
				// Computed with the same arguments as the MatterStatus row in the definition
				// table, so each preset points at that definition. Change both together.
				string CustomFieldDefinitionId = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_MatterStatus);
				// The preset id depends only on the status value, giving one distinct call per
				// status.
				string CustomFieldPresetId = GetMatterStatusPresetId(MatterStatus);

				// $"{MatterStatus}" renders the enum member name, so the Subject reads as the
				// status is declared. CustomFieldDefinition uses the nested-initializer form, so
				// that property must already hold an object.
				CustomFieldPresetPacket CustomFieldPreset = new()
				{
					Id = CustomFieldPresetId,
					Subject = $"{MatterStatus}",
					CustomFieldDefinition = { Id = CustomFieldDefinitionId },
				};

				yield return CustomFieldPreset.Create();
			}
		}

		// Same gate pattern as the rate classes. When disabled, neither category is produced.
		if (Include_ContactCategory.IsEnabled(false))
		{
			// Each constant serves as both Id and Subject below, so the visible label equals the
			// key.
			IEnumerable<string> ContactCategoryIds =
			[
				ContactCategoryPacketNames.Court,
				ContactCategoryPacketNames.Judge,
			];

			foreach (string Id in ContactCategoryIds)
			{
				// No parent or link is set. A category carries only its Id and Subject.
				ContactCategoryPacket ContactCategory = new()
				{
					Id = Id,
					Subject = Id,
				};

				yield return ContactCategory.Create();
			}
		}

		// Last group in the stream. Once it finishes or is skipped, the enumeration completes.
		if (Include_ExpenseActivityTemplate.IsEnabled(false))
		{
			// A single template. As with the categories, its Id doubles as its Subject.
			IEnumerable<string> ExpenseActivityTemplateIds =
			[
				Custom_ExpenseEntry_Category_Lien,
			];

			foreach (string Id in ExpenseActivityTemplateIds)
			{
				// Only Id and Subject are filled in. The template carries no amount or other
				// fields from this agent.
				ExpenseActivityTemplatePacket ExpenseActivityTemplate = new()
				{
					Id = Id,
					Subject = Id,
				};

				yield return ExpenseActivityTemplate.Create();
			}
		}
	}
}
