using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Emits the custom field definitions that the contact and case agents fill, which come from no
/// source table. A definition's id is its name, as the values name it.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Items from GetItemsAsync are already finished packets, so they pass through unchanged.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// The engine lists this agent twice in one phase, whose scope builds it once: the second run
	/// gives nothing, as each definition's id may be stored once.
	/// </summary>
	private int Runs;

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		if (Interlocked.Increment(ref Runs) > 1)
			yield break;

		(string Parent, string Name, string Kind)[] CustomFields =
		[
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.SocialSecurityNumber),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Account_Number, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames_Referral1, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames_Referral2, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames_Referral3, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames_Referral_Secondary, CustomFieldDefinitionPacketKind.TextLine),
			.. new[] {
				MatterCustomFieldValueAgent_Sol.Fields(null),
				MatterCustomFieldValueAgent_CaseMarketing.Fields(null),
				MatterCustomFieldValueAgent_Style.Fields(null),
			}.SelectMany(x => x).Select(x => (MigrationDbContextTables.MatterPacket, x.Name, x.Kind)),
		];

		// The case agents and the client's custom fields name some definitions alike (the accident
		// and statute dates), so each name is defined once a parent.
		foreach (var (Parent, Name, Kind) in CustomFields.DistinctBy(x => (x.Parent, x.Name)))
		{
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) || Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
			{
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Name,
						Subject = Name,
						Kind = Kind,
						Parent = { Type = Parent },
					},
				}.Create();
			}
		}
	}
}
