/*
 * Converts each matter record from the matter query into a matter packet, followed by one
 * attempted custom field value per mapped matter attribute, all keyed by the matter id. Both
 * outputs read from Matter_Info, so a record without it yields nothing. Each output kind is gated
 * by its own include switch, and for every record the matter packet comes before its custom field
 * values.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using UniversalMigrator.Common.CloudLex.Caching;

internal class MatterAgent : Agent<MatterEditJson, Include_Any>
{
	public required Include_Matter
		Include_Matter { protected get; init; }
	public required Include_MatterCustomFieldValue
		Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingContact
		Include_MatterParticipatingContact { protected get; init; }
	public required MatterApiQuery
		Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterEditJson Group, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// matterId and matterType are reused for the matter packet and for each custom field
		// value's id, parent and definition id.
		string matterId = GetMatterId(Group.MatterId);
		string matterType = MigrationDbContextTables.MatterPacket;
		MatterEditJsonInfo? info = Group.Matter_Info;

		if (info != null)
		{
			if (Include_Matter.IsEnabled())
			{
				// A status that fails to parse falls back to the enum default. A positive
				// Is_Deleted then overrides whatever was parsed, so a deleted matter always ends
				// up Deleted regardless of its Status text.
				PacketStatus status = PacketStatuses.Parse(info.Status) ?? default;
				if (info.Is_Deleted > 0) status = PacketStatus.Deleted;

				string matterStageId = new[]
				{
					GetMatterStage2Id(info.Sub_Status_Id), // The "sub status" value is more specific
					GetMatterStage1Id(info.Status_Id) // And the "status" is more general, so should be usable as a fallback
				}.WhereIsNotBlank().Coalesce();

				string practiceAreaId = new[]
				{
					GetPracticeArea2Id(info.Sub_Type_Id), // The "sub type" value is more specific
					GetPracticeArea1Id(info.Type_Id) // And the "type" is more general, so should be usable as a fallback
				}.WhereIsNotBlank().Coalesce();

				// ReferenceCode and Subject fall back to the literal property names when the
				// source values are null. The closed and opened dates each take the first non-null
				// of their two source fields.
				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Status = status,

						Id = matterId,
						ReferenceCode = info.File_Number ?? nameof(info.File_Number),
						Subject = info.Matter_Name ?? nameof(info.Matter_Name),
						Description = info.Matter_Summary.FromHtmlToTxt(),

						Date_Closed = info.Closed_Date ?? info.Closure_Date,
						Date_Opened = info.C_Opened_Date ?? info.Matter_Created_Date,

						ClientContact =
						{
							// The "plaintiff" (which is what CloudLex appears to refer to the "client" by, weirdly enough) is their primary contact associated with the matter
							Id = GetContactId(info.Plaintiff?.Id)
						},

						MatterStage =
						{
							Id = matterStageId
						},

						PracticeArea =
						{
							Id = practiceAreaId
						},

						Created =
						{
							At = info.Matter_Created_Date,
							By = PolymorphicIds.FromUser(GetUserId(info.Created_By))
						},

						Updated =
						{
							At = info.Modified_Date,
							By = PolymorphicIds.FromUser(GetUserId(info.Modified_By))
						}
					},

					Source =
					{
						Content = Serialize(Group),
						View_Url = GetViewUrl(Group)
					}
				}
				.Create();
			}

			if (Include_MatterCustomFieldValue.IsEnabled())
			{
				// Dates and the settlement amount are turned into strings through
				// CustomFieldValuePacket.StringValue. Text fields go in as they are, and the judge
				// and plaintiff are stored as contact ids rather than names.
				List<(string definitionKey, string value)> data =
				[
					(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(info.Date_Of_Incidence)),
					(CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldValuePacket.StringValue(info.Intake_Date)),
					(CustomFieldDefinitionPacketNames.FirstContacted_Date, CustomFieldValuePacket.StringValue(info.First_Contacted_Date)),
					(CustomFieldDefinitionPacketNames.Retained_Date, CustomFieldValuePacket.StringValue(info.Retained_Date)),
					(CustomFieldDefinitionPacketNames.Retainer_Date, CustomFieldValuePacket.StringValue(info.Retainer_Date)),
					(CustomFieldDefinitionPacketNames.Settlement_Date, CustomFieldValuePacket.StringValue(info.Settled_Date)),
					(CustomFieldDefinitionPacketNames.CourtCase_Number, info.Index_Number),
					(CustomFieldDefinitionPacketNames.Accounting_Number, info.Accounting_Number),
					(CustomFieldDefinitionPacketNames.IncidentReport_Number, info.Incident_Report_Number),
					(CustomFieldDefinitionPacketNames.Incident_Location, info.Accident_Location),
					(CustomFieldDefinitionPacketNames.Settlement_Amount, CustomFieldValuePacket.StringValue(info.Settlement_Amount)),
					(CustomFieldDefinitionPacketNames.Judge, GetContactId(info.Judge?.Id)),
					(CustomFieldDefinitionPacketNames.Plaintiff, GetContactId(info.Plaintiff?.Id))
				];

				foreach ((string definitionKey, string? value) in data)
				{
					// The value id joins the matter id and the field key, so it is distinct for
					// each matter. The definition id joins the matter table name and the key, so
					// every matter points at the same shared definition. CreateIfValid decides
					// whether a frame is produced.
					Frame<CustomFieldValuePacket>? field = new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matterId, definitionKey),

							Value = value.Coalesce(),

							Parent = PolymorphicIds.From(matterId, matterType),

							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(matterType, definitionKey)
							}
						}
					}.CreateIfValid();

					yield return field;
				}
			}

			if (Include_MatterParticipatingContact.IsEnabled())
			{

			}
		}
	}

	/// <summary>
	/// The whole matter query is passed through without any filtering.
	/// </summary>
	protected override IAsyncEnumerable<MatterEditJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
