/*
 * Emits a fixed set of custom field definition packets for Contact and User parents, filtered by
 * the configured include settings. GetItemsAsync walks a hard-coded table of (parent type,
 * subject, kind) triples and keeps those whose parent type any of three include filters accepts.
 * It gives each kept entry an id built from its type and subject, then yields the created frame.
 * ConvertItemAsync passes each item through unchanged, so items reach later stages as
 * GetItemsAsync produced them. The only state the methods share is the three required include
 * properties, which must be supplied when the agent is initialized.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Storage.FrameExtensions;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

/// <summary>
/// Produces its items from code rather than from a query; each item it yields is a created custom
/// field definition frame.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// These three filters are the only configuration this agent reads; required with init means
	/// the object initializer must supply all three, and the protected getter keeps them readable
	/// only from this class and derived ones.
	/// </summary>
	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	/// <summary>
	/// The Matter filter is consulted alongside the other two even though the table below holds
	/// only Contact and User entries, so it changes the outcome only if it accepts one of those two
	/// parent types.
	/// </summary>
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Identity conversion: each input yields exactly one output, the same object, and InputContext
	/// is not consulted.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		object Input,
		QueryExtractorInputContext InputContext
	)
	{
		yield return Input;
	}

	/// <summary>
	/// The table holds 59 entries, 0–29 with the Contact parent type and 30–58 with the User parent
	/// type. The third element is either a CustomFieldDefinitionPacketKind value (TextLine, Money,
	/// Date, CheckBox, Number) or a table name (CustomFieldPresetPacket or UserPacket), and it is
	/// copied into Kind as is either way. Entries are yielded in table order, so the index comments
	/// also give the output order among included entries.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync
	(
		[EnumeratorCancellation]
		CancellationToken Token
	)
	{
		(string Type, string Subject, string Kind)[] items =
		[
			/*


			Contact


			*/

			/* 0 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PointOfContact,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 1 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PointOfContact_Alt,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 2 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PaymentTerms,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 3 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_SalesRep,
				MigrationDbContextTables.UserPacket
			),

			/* 4 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_SalesTaxCode,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 5 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_ItemSalesTax,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 6 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PreferredPaymentMethod,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 7 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PriceLevel,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 8 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_ResaleNumber,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 9 */
			(
				MigrationDbContextTables.ContactPacket,
				CustomFieldDefinitionPacketNames.Account_Number,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 10 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_PreferredDeliveryMethod,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 11 */
			(
				MigrationDbContextTables.ContactPacket,
				CustomFieldDefinitionPacketNames.External_Id,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 12 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_OpenBalance,
				CustomFieldDefinitionPacketKind.Money
			),

			/* 13 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_OpenBalanceDate,
				CustomFieldDefinitionPacketKind.Date
			),

			/* 14 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_SalesTaxCountry,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 15 */
			(
				MigrationDbContextTables.ContactPacket,
				CustomFieldDefinitionPacketNames.Employee_IdentificationNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 16 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_IsUsingCustomerTaxCode,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 17 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_TaxRegistrationNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 18 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_NameOnCheck,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 19 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_VendorTaxIdent,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 20 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_SalesTaxReturn,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 21 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_IsSalesTaxAgency,
				CustomFieldDefinitionPacketKind.CheckBox
			),

			/* 22 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_IsVendorEligibleFor1099,
				CustomFieldDefinitionPacketKind.CheckBox
			),

			/* 23 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_IsVendorEligibleForT4a,
				CustomFieldDefinitionPacketKind.CheckBox
			),

			/* 24 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_IsTaxAgency,
				CustomFieldDefinitionPacketKind.CheckBox
			),

			/* 25 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_BillingRate,
				CustomFieldDefinitionPacketKind.Money
			),

			/* 26 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_ChartOfAccount_1,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 27 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_ChartOfAccount_2,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 28 */
			(
				MigrationDbContextTables.ContactPacket,
				Custom_Contact_ChartOfAccount_3,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 29 */
			(
				MigrationDbContextTables.ContactPacket,
				CustomFieldDefinitionPacketNames.Currency,
				MigrationDbContextTables.CustomFieldPresetPacket
			),
			
			
			
			
			/*

			
			User
			
			
			*/
			
			/* 30 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_DateHired,
				CustomFieldDefinitionPacketKind.Date
			),

			/* 31 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_DateHired_Original,
				CustomFieldDefinitionPacketKind.Date
			),

			/* 32 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Birth_Date,
				CustomFieldDefinitionPacketKind.Date
			),

			/* 33 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_DateReleased,
				CustomFieldDefinitionPacketKind.Date
			),

			/* 34 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Medical_Disability_Type,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 35 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Medical_IsDisabled,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 36 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsPrimaryName,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 37 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsPrimaryValue,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 38 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsPrimaryRelation,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 39 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsSecondaryName,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 40 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsSecondaryValue,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 41 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_EmergencyContactsSecondaryRelation,
				CustomFieldDefinitionPacketKind.TextLine
			),
			
			/* 42 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Ethnicity,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 43 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_Exempt,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 44 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_Sex,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 45 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_KeyEmployee,
				MigrationDbContextTables.UserPacket
			),

			/* 46 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Gender,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 47 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Marriage_Status,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 48 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Military_Service,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 49 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.NationalInsuranceNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 50 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_OnFile,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 51 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_PartOrFullTime,
				MigrationDbContextTables.CustomFieldPresetPacket
			),

			/* 52 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_Sin,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 53 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.SocialSecurityNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 54 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_SupervisorRef_ListId,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 55 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_TargetHours,
				CustomFieldDefinitionPacketKind.Number
			),

			/* 56 */
			(
				MigrationDbContextTables.UserPacket,
				Custom_User_UsCitizen,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 57 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Military_IsVeteran,
				CustomFieldDefinitionPacketKind.TextLine
			),

			/* 58 */
			(
				MigrationDbContextTables.UserPacket,
				CustomFieldDefinitionPacketNames.Account_Number,
				CustomFieldDefinitionPacketKind.TextLine
			)
		];

		// Nothing is deduplicated here: the Account_Number subject appears once under each parent
		// type (entries 9 and 58), and each becomes its own frame when its parent type is
		// included.
		foreach ((string type, string subject, string kind) in items)
		{
			// Inclusion depends only on the parent type, never on subject or kind, so accepting
			// ContactPacket admits all 30 Contact entries at once. For example, if no filter
			// accepts ContactPacket and at least one accepts UserPacket, entries 30–58 are emitted
			// and 0–29 are skipped. The || operator stops at the first filter that accepts.
			bool include =
				Include_UserCustomFieldDefinition.Includes_Parent(type) ||
				Include_ContactCustomFieldDefinition.Includes_Parent(type) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(type);

			if (!include)
				continue;

			// The id is built from the parent type together with the subject, so the
			// Account_Number subject shared by both parents reaches this call with different
			// inputs for each.
			string id = GetCustomFieldDefinitionId(type, subject);

			// Original = { ... } is a nested object initializer: it sets members on the Original
			// instance the Frame already holds rather than assigning a new one. Frame construction
			// must therefore leave Original and its Parent non-null, or this throws
			// NullReferenceException. Only Id, Kind, Subject and Parent.Type are set here; other
			// members keep whatever the constructor gave them.
			Frame<CustomFieldDefinitionPacket> frame = new()
			{
				Original =
				{
					Id = id,
					Kind = kind,
					Subject = subject,
					Parent =
					{
						Type = type
					}
				}
			};

			// Each included entry yields exactly what frame.Create() returns; if no filter accepts
			// either parent type, the sequence ends empty.
			yield return frame.Create();
		}
	}
}
