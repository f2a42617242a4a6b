/*
 * Emits a fixed set of custom field definitions as created frames, filtered by two include
 * settings. GetItemsAsync walks a hard-coded table of parent type, field name and kind. It asks
 * both include filters whether each parent type is wanted and yields one
 * CustomFieldDefinitionPacket frame per accepted row. ConvertItemAsync passes each item through
 * unchanged. Both include properties are required init members, so they must be set when the agent
 * is constructed, before any items are requested.
 */
namespace UniversalMigrator.Extract.Tornedex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

internal class StaticDataAgent
	:
	Agent<object, Include_Any>
{
	/// <summary>
	/// Identity conversion: the item is yielded once with no lookup, and InputContext and ApiClient
	/// are not consulted.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input,
		QueryExtractorInputContext InputContext,
		ApiClient ApiClient)
	{
		yield return Input;
	}

	/// <summary>
	/// Consulted in GetItemsAsync for every table row; together with the matter filter it decides
	/// whether a definition is emitted.
	/// </summary>
	public required Include_ContactCustomFieldDefinition
		Include_ContactCustomFieldDefinition
	{
		protected get;
		init;
	}

	/// <summary>
	/// Checked with the same parent type as the contact filter; a row is emitted if either filter
	/// accepts it.
	/// </summary>
	public required Include_MatterCustomFieldDefinition
		Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	/// <summary>
	/// The table holds 22 rows: 18 with a ContactPacket parent and 4 with a MatterPacket parent.
	/// The third column is either a CustomFieldDefinitionPacketKind value such as Date, TextLine or
	/// Integer, or a table name (ContactPacket or CustomFieldPresetPacket) for fields whose value
	/// refers to another record.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(
		CancellationToken Token)
	{
		(
			string ParentType,
			string Name,
			string Kind
		)[]
		Tuples =
		[
			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.PrimaryPointOfContact,
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Marriage_Date,
				CustomFieldDefinitionPacketKind.Date
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Assistant_Name,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Birth_Date,
				CustomFieldDefinitionPacketKind.Date
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Children_Names,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Death_Date,
				CustomFieldDefinitionPacketKind.Date
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Employee_IdentificationNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Employer_IdentificationNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Gender,
				UniversalMigrator.Storage.MigrationDbContextTables.CustomFieldPresetPacket
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Job_Title,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Manager_Name,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Marriage_Status,
				UniversalMigrator.Storage.MigrationDbContextTables.CustomFieldPresetPacket
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Name_Nickname,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Children_Total,
				CustomFieldDefinitionPacketKind.Integer
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.ReferredBy,
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.SocialSecurityNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Spouse_Name,
				CustomFieldDefinitionPacketKind.TextLine
			),

			(
				UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
				UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Tax_IdentificationNumber,
				CustomFieldDefinitionPacketKind.TextLine
			),

				(
					UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
					UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.BillingRecipient,
					UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
				),

				(
					UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
					UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.InsuredParty,
					UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
				),

				(
					UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
					UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Judge,
					UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
				),

				(
					UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket,
					UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.ResponsibleParty,
					UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket
				)
		];

		// Rows are visited in table order, so definitions are yielded in the order they are
		// declared.
		foreach
		(
			var (ParentType, Name, Kind)
			in
			Tuples
		)
		{
			// Either filter can admit a row, so a matter filter that includes ContactPacket also
			// lets contact rows through, and vice versa. Rows rejected by both filters are skipped
			// without notice.
			if
			(
				this.Include_ContactCustomFieldDefinition.Includes_Parent(ParentType)
				||
				this.Include_MatterCustomFieldDefinition.Includes_Parent(ParentType)
			)
			{
				var customFieldDefinitionFrame = new Frame<CustomFieldDefinitionPacket>();
				// The id is aggregated from parent type and field name, so two rows with the same
				// pair would produce the same id. For example, the Judge row gets the id built
				// from MatterPacket and Judge.
				customFieldDefinitionFrame.Original.Id = Frame.AggregateId
				(
					ParentType,
					Name
				);
				customFieldDefinitionFrame.Original.Kind = Kind;
				// The field name is used both in the id and as the Subject.
				customFieldDefinitionFrame.Original.Subject = Name;
				customFieldDefinitionFrame.Original.Parent.Type = ParentType;

				// Each accepted row gets a new frame, and the result of Create on that frame is
				// yielded.
				yield return customFieldDefinitionFrame.Create();
			}
		}
	}
};
