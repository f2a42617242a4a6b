/*
 * Emits fixed reference packets that are not read from any source query: the Client and Vendor
 * contact categories and four custom field definitions, each gated by the include options set at
 * construction. GetItemsAsync builds the packets, and ConvertItemAsync hands each one back
 * unchanged, so the generic agent pipeline carries them like extracted items.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

internal class StaticDataAgent
	: Agents.Agent<object, UniversalMigrator.Agents.Include_Any>
{

	/// <summary>
	/// Required init-only options supplied by whoever builds the agent; the protected getter lets
	/// only this class and its subclasses read them.
	/// </summary>
	public required UniversalMigrator.Agents.Include_ContactCategory Include_ContactCategory
	{
		protected get;
		init;
	}

	public required UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// Items are already finished frames, so conversion is a pass-through that yields exactly
		// one object per input.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if(this.Include_ContactCategory.IsEnabled())
		{
			// Only these two categories are produced, each with an id derived from its subject
			// alone.
			foreach(string subject in new[] { ContactCategoryPacketNames.Client, ContactCategoryPacketNames.Vendor })
			{
				string id = GetStaticContactCategoryId(subject);
				var contactCategory = new Frame<ContactCategoryPacket>
				{
					Original =
					{
						Id = id,
						Subject = subject,
					},
				}.Create();

				yield return contactCategory;
			}
		}

		// Each tuple gives the parent packet type, the field name and the field kind. The
		// contact-point name appears once per parent type, so its id is built from both type and
		// subject.
		foreach((string type, string subject, string kind) in new[]
		{
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketKind.TextLine),

			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Special_Note, CustomFieldDefinitionPacketKind.TextArea),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, CustomFieldDefinitionPacketKind.TextLine),
		})
		{
			// A definition is emitted when either custom field option accepts its parent type;
			// neither option is tied to contact or matter rows by this test.
			if(this.Include_ContactCustomFieldDefinition.Includes_Parent(type) || this.Include_MatterCustomFieldDefinition.Includes_Parent(type))
			{
				var customFieldDefinition = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = GetStaticCustomFieldDefinitionId(type, subject),
						Kind = kind,
						Subject = subject,
						Parent =
						{
							Type = type,
						},
					},
				}.Create();

				yield return customFieldDefinition;
			}
		}
	}
}
