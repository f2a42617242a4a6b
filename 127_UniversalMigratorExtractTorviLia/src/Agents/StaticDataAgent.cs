using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Emits the fixed setup records rather than legacy rows: the custom field definitions that the
/// user, contact and matter agents write values for, and the vendor contact category.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	/// <summary>
	/// Items from GetItemsAsync are already finished packets, so they pass through unchanged.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		// The vendors' category, which the vendor agent puts every vendor in.
		if (Include_ContactCategory.IsEnabled())
		{
			var Id = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);

			yield return new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Id = Id,
					Subject = ContactCategoryPacketNames.Vendor,
				}
			}.Create();
		}

		var User = MigrationDbContextTables.UserPacket;
		var Contact = MigrationDbContextTables.ContactPacket;
		var Matter = MigrationDbContextTables.MatterPacket;
		var Preset = MigrationDbContextTables.CustomFieldPresetPacket;

		// (parent table, subject, kind); the location and department take the presets that the
		// office and department agents write, the mailing list those of the mailing list agent.
		(string Parent, string Subject, string Kind)[] Definitions =
		[
			(User, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(User, Custom_User_Date_Hired, CustomFieldDefinitionPacketKind.Date),
			(User, Custom_User_DateOfTermination, CustomFieldDefinitionPacketKind.Date),
			(User, Custom_User_DateOfGraduation, CustomFieldDefinitionPacketKind.Date),
			(User, CustomFieldDefinitionPacketNames.Location, Preset),
			(User, CustomFieldDefinitionPacketNames.Department, Preset),
			(User, Custom_User_Information_1, CustomFieldDefinitionPacketKind.TextLine),
			(User, Custom_User_Information_2, CustomFieldDefinitionPacketKind.TextLine),
			(User, Custom_User_Information_3, CustomFieldDefinitionPacketKind.TextLine),
			(User, Custom_User_Information_4, CustomFieldDefinitionPacketKind.TextLine),
			(User, Custom_User_Information_5, CustomFieldDefinitionPacketKind.TextLine),
			(Contact, Custom_Contact_Is1099, CustomFieldDefinitionPacketKind.TextLine),
			(Contact, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.SocialSecurityNumber),
			(Contact, Custom_Contact_MailingList, Preset),
			(Matter, CustomMatter_Phone, CustomFieldDefinitionPacketKind.TextLine),
			(Matter, CustomMatter_Fax, CustomFieldDefinitionPacketKind.TextLine),
			(Matter, CustomMatter_Phone_International, CustomFieldDefinitionPacketKind.TextLine),
			(Matter, CustomMatter_LastBilledDate, CustomFieldDefinitionPacketKind.Date),
			(Matter, CustomMatter_LastReceiptsDate, CustomFieldDefinitionPacketKind.Date),
			(Matter, CustomMatter_RateReviewDate, CustomFieldDefinitionPacketKind.Date),
			(Matter, CustomMatter_UnknownDate, CustomFieldDefinitionPacketKind.Date),
		];

		foreach (var (Parent, Subject, Kind) in Definitions)
		{
			// Each definition follows the switch of its own parent table.
			if (Include_UserCustomFieldDefinition.Includes_Parent(Parent) ||
				Include_ContactCustomFieldDefinition.Includes_Parent(Parent) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
			{
				// The id is the parent table and the subject, as the value agents build it.
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Parent, Subject),
						Subject = Subject,
						Kind = Kind,
						Parent = { Type = Parent },
					}
				}.Create();
			}
		}
	}
}
