using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Spreads one row of a case's custom field table into one custom field value a field, on the
/// case. Each field's definition is named after the record member that holds it, and
/// <see cref="StaticDataAgent"/> defines the same names.
/// </summary>
internal abstract class MatterCustomFieldValueAgent<TData> : Agent<TData, Include_MatterCustomFieldValue>
	where TData : class
{
	/// <summary>
	/// The fields of a row: definition name, field kind and value. Without a row, the names and
	/// kinds alone, which <see cref="StaticDataAgent"/> defines.
	/// </summary>
	protected abstract IEnumerable<(string Name, string Kind, object? Value)> GetFields(TData Input);

	/// <summary>
	/// The case a row belongs to.
	/// </summary>
	protected abstract long GetMatterId(TData Input);

	/// <summary>
	/// The id a row's values are built from.
	/// </summary>
	protected abstract string GetId(TData Input);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetId(Input);
		foreach (var (Name, _, Value) in GetFields(Input))
		{
			// CreateIfValid drops a field whose value is blank.
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, Name),
					Value = CustomFieldValuePacket.StringValue(Value),
					Parent = PolymorphicIds.From(Id_Matter_CaseTable(GetMatterId(Input)), MigrationDbContextTables.MatterPacket),
					CustomFieldDefinition = { Id = Name },
				},
			}.CreateIfValid();
		}
	}
}

/// <summary>
/// The statute of limitations fields of a case.
/// </summary>
internal class MatterCustomFieldValueAgent_Sol : MatterCustomFieldValueAgent<MatterCustomFieldValue_Sol>
{
	protected override string GetId(MatterCustomFieldValue_Sol Input) => Id_MatterCustomFieldValue_Sol(Input.Id);
	protected override long GetMatterId(MatterCustomFieldValue_Sol Input) => Input.MatterId;

	protected override IEnumerable<(string Name, string Kind, object? Value)> GetFields(MatterCustomFieldValue_Sol Input) => Fields(Input);

	public static IEnumerable<(string Name, string Kind, object? Value)> Fields(MatterCustomFieldValue_Sol? Input) =>
	[
		(CustomFieldDefinitionPacketNames.Accident_Date, CustomFieldDefinitionPacketKind.Date, Input?.DOA_Date),
		(CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldDefinitionPacketKind.Date, Input?.SOL_Date),
		(nameof(Input.SOL_Type), CustomFieldDefinitionPacketKind.TextLine, Input?.SOL_Type),
		(nameof(Input.SOL_Complied), CustomFieldDefinitionPacketKind.CheckBox, Input?.SOL_Complied),
		(nameof(Input.SOL_Complied_At), CustomFieldDefinitionPacketKind.Date, Input?.SOL_Complied_At),
		(nameof(Input.SOL_Extended_Till), CustomFieldDefinitionPacketKind.Date, Input?.SOL_Extended_Till),
	];
}

/// <summary>
/// The marketing fields of a case: how the client heard of the firm.
/// </summary>
internal class MatterCustomFieldValueAgent_CaseMarketing : MatterCustomFieldValueAgent<MatterCustomFieldValue_CaseMarketing>
{
	protected override string GetId(MatterCustomFieldValue_CaseMarketing Input) => Id_MatterCustomFieldValue_CaseMarketing(Input.Id);
	protected override long GetMatterId(MatterCustomFieldValue_CaseMarketing Input) => Input.MatterId;

	protected override IEnumerable<(string Name, string Kind, object? Value)> GetFields(MatterCustomFieldValue_CaseMarketing Input) => Fields(Input);

	public static IEnumerable<(string Name, string Kind, object? Value)> Fields(MatterCustomFieldValue_CaseMarketing? Input) =>
	[
		(nameof(Input.SeenOnTv), CustomFieldDefinitionPacketKind.CheckBox, Input?.SeenOnTv),
		(nameof(Input.SeenOnTv_InfluenceDecision), CustomFieldDefinitionPacketKind.CheckBox, Input?.SeenOnTv_InfluenceDecision),
		(nameof(Input.ReferralSourceType_English), CustomFieldDefinitionPacketKind.TextLine, Input?.ReferralSourceType_English),
		(nameof(Input.ReferralSourceType_Spanish), CustomFieldDefinitionPacketKind.TextLine, Input?.ReferralSourceType_Spanish),
		(nameof(Input.ReferralSource), CustomFieldDefinitionPacketKind.TextLine, Input?.ReferralSource),
	];
}

/// <summary>
/// The style fields of a case: its court, judge and parties as the court names them.
/// </summary>
internal class MatterCustomFieldValueAgent_Style : MatterCustomFieldValueAgent<MatterCustomFieldValue_Style>
{
	protected override string GetId(MatterCustomFieldValue_Style Input) => Id_MatterCustomFieldValue_Style(Input.Id);
	protected override long GetMatterId(MatterCustomFieldValue_Style Input) => Input.MatterId;

	protected override IEnumerable<(string Name, string Kind, object? Value)> GetFields(MatterCustomFieldValue_Style Input) => Fields(Input);

	public static IEnumerable<(string Name, string Kind, object? Value)> Fields(MatterCustomFieldValue_Style? Input) =>
	[
		(nameof(Input.Plaintiff_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Plaintiff_Name),
		(nameof(Input.Defendant_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Defendant_Name),
		(nameof(Input.CourtCase_Number), CustomFieldDefinitionPacketKind.TextLine, Input?.CourtCase_Number),
		(nameof(Input.CourtCase_Title), CustomFieldDefinitionPacketKind.TextLine, Input?.CourtCase_Title),
		(nameof(Input.CourtCase_Caption), CustomFieldDefinitionPacketKind.TextArea, Input?.CourtCase_Caption),
		(nameof(Input.Judge_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Judge_Name),
		(nameof(Input.Court_Address), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_Address),
		(nameof(Input.CourtCase_Jurisdiction), CustomFieldDefinitionPacketKind.TextLine, Input?.CourtCase_Jurisdiction),
		(nameof(Input.Court_RoomNumber), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_RoomNumber),
		(nameof(Input.ThirdParty_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.ThirdParty_Name),
		(nameof(Input.ThirdPartyDefendant_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.ThirdPartyDefendant_Name),
		(nameof(Input.ThirdParty_CaseNumber), CustomFieldDefinitionPacketKind.TextLine, Input?.ThirdParty_CaseNumber),
		(nameof(Input.Court_City), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_City),
		(nameof(Input.Clerk_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Clerk_Name),
		(nameof(Input.Coordinator_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Coordinator_Name),
		(nameof(Input.Court_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_Name),
		(nameof(Input.Court_Division), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_Division),
		(nameof(Input.Court_Region), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_Region),
		(nameof(Input.Court_PostalCode), CustomFieldDefinitionPacketKind.TextLine, Input?.Court_PostalCode),
		(nameof(Input.Arbitrator_Name), CustomFieldDefinitionPacketKind.TextLine, Input?.Arbitrator_Name),
	];
}
