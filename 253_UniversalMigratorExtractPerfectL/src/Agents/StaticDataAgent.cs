/*
 * Emits a fixed sequence of framed packets built from constants rather than from source rows: one
 * contact frame, one matter frame, contact categories, contact custom field definitions and matter
 * custom field definitions. Each group has its own include switch, checked in that order while the
 * sequence is enumerated, so disabled groups add nothing and the rest keep their relative order.
 * GetItemsAsync produces the items, and ConvertItemAsync hands each one back unchanged. Both
 * custom field groups build their packets the same way, with Ids from GetStaticCustomFieldId keyed
 * on the parent table and subject.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Generates static/one-off packets such as static categories, structures, etc.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// Each required switch is set once at construction and read only inside GetItemsAsync; one
	/// switch turns on or off a whole group of packets.
	/// </summary>
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }

	/// <summary>
	/// Pass-through conversion: yields exactly one result per input, the input itself (null
	/// included), and ignores InputContext.
	/// </summary>
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(object? Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// Nothing here reads from a source, so the output depends only on which switches are enabled;
	/// the same switches give the same items in the same order.
	/// </summary>
	protected override async IAsyncEnumerable<object?> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		// The contact and matter switches each add a single prebuilt frame from VirtualRecords,
		// ahead of every category and definition packet.
		if (Include_Contact.IsEnabled())
		{
			yield return Contact.Internal.Frame();
		}

		if (Include_Matter.IsEnabled())
		{
			yield return Matter.FirmDocuments.Frame();
		}

		if (Include_ContactCategory.IsEnabled())
		{
			// Id and Subject both take the category's name constant, so each of the three packets
			// is identified by its name alone.
			string[] Categories = [ContactCategoryPacketNames.Client, ContactCategoryPacketNames.Vendor, ContactCategoryPacketNames.RelatedParty];

			foreach (string Category in Categories)
			{
				// Original is filled with a nested object initializer, which sets members on the
				// instance Frame already holds instead of assigning a new one; Create() is then
				// called on the finished frame and its result is yielded.
				yield return new Frame<ContactCategoryPacket>
				{
					Original =
					{
						Id = Category,
						Subject = Category
					}
				}.Create();
			}

			// Locals of an async iterator live in its state machine across later yields, so
			// clearing this one lets the array be released while the remaining groups are
			// produced; the ! only silences the nullable warning.
			Categories = null!;
		}

		// Every contact definition has the contact packet table as its parent. Most are single
		// text lines; the employed, marriage and OTL dates are Date, the full address is TextArea,
		// and the firm, fluent English and private flags are CheckBox. Subjects come partly from
		// CustomFieldDefinitionPacketNames and partly from unqualified Custom_Contact_ constants.
		if (Include_ContactCustomFieldDefinition.IsEnabled())
		{
			(string Parent, string Subject, string Kind)[] Categories =
			[
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse_Name, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_EmployedDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Mail_List, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Secretary, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Specialty, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Children, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_CitizenOf, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Religion, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Other, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Approved_For, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Birth_Citizenship, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Capacity, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Country_Code, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Domain, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Maiden, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Entity, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Full_Address, CustomFieldDefinitionPacketKind.TextArea),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Incorporated, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_IsFirm, CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_IsFluentEnglish, CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_IsPrivate, CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Place, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_OTL_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_OTL_Id, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Party_type, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_PostalFormat, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Rol, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Rolodex, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Security, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Type, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_VendorCode, CustomFieldDefinitionPacketKind.TextLine)
			];

			// Builds one definition per tuple. The Id is computed from the parent table name and
			// the subject together rather than from the subject alone, Kind and Subject are copied
			// from the tuple, and only Type is set on the nested Parent.
			foreach ((string Parent, string Subject, string Kind) Category in Categories)
			{
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = GetStaticCustomFieldId(Category.Parent, Category.Subject),

						Kind = Category.Kind,
						Subject = Category.Subject,
						Parent =
						{
							Type = Category.Parent
						}
					}
				}.Create();
			}

			Categories = null!;
		}

		// The matter group has only three free-form text-line fields, Misc1 to Misc3, all parented
		// to the matter packet table.
		if (Include_MatterCustomFieldDefinition.IsEnabled())
		{
			(string Parent, string Subject, string Kind)[] Categories =
			[
				(MigrationDbContextTables.MatterPacket, Misc1, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Misc2, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Misc3, CustomFieldDefinitionPacketKind.TextLine)
			];

			// Same construction as the contact definitions, so a matter field's Id also comes from
			// GetStaticCustomFieldId with the matter table as parent.
			foreach ((string Parent, string Subject, string Kind) Category in Categories)
			{
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = GetStaticCustomFieldId(Category.Parent, Category.Subject),

						Kind = Category.Kind,
						Subject = Category.Subject,
						Parent =
						{
							Type = Category.Parent
						}
					}
				}.Create();
			}

			// Cleared for the same reason as the earlier arrays; it is the last step, after which
			// the enumeration ends.
			Categories = null!;
		}
	}
}
