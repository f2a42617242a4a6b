/*
 * Turns one legacy matter row into up to three kinds of output frames, each behind its own include
 * switch: the matter packet, one custom-field value per listed field, and an office participation
 * link. All three share the matter's plain id string and the MatterPacket table name as parent
 * type, so the child records point back to the matter frame. The practice area comes from a walk
 * up the cached hierarchy from level 3 to level 1.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter? Include_Matter { protected get; init; }

	public required Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { protected get; init; }

	public required Include_OfficeParticipatingMatter? Include_OfficeParticipatingMatter { protected get; init; }

	public required PracticeArea1Cache PracticeArea1s { protected get; init; }

	public required PracticeArea2Cache PracticeArea2s { protected get; init; }

	public required PracticeArea3Cache PracticeArea3s { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// The matter id is the raw source id as text; MatterNoteAgent builds note parents from the
		// same plain form.
		string id = $"{Input.Id}";
		string parentType = MigrationDbContextTables.MatterPacket;

		if (Include_Matter!.IsEnabled())
		{
			// A missing level-3 record, or an unloaded cache, gives a null ParentId, so the
			// lower-level lookups also come back null.
			PracticeArea3? practiceArea3 = PracticeArea3s.ById?.TryGetValue(Input.PracticeArea3Id);
			PracticeArea2? practiceArea2 = PracticeArea2s.ById?.TryGetValue(practiceArea3?.ParentId);
			PracticeArea1? practiceArea1 = PracticeArea1s.ById?.TryGetValue(practiceArea2?.ParentId);
			// Blank or missing levels become empty strings and are filtered out, and the array is
			// ordered most specific first; for example, a blank level 3 under a set level 2 leaves
			// the level-2 id at the head.
			string? practiceAreaId = new[]
			{
				practiceArea3 is null || practiceArea3.IsBlank() ? string.Empty : GetPracticeArea3Id(practiceArea3.Id),
				practiceArea2 is null || practiceArea2.IsBlank() ? string.Empty : GetPracticeArea2Id(practiceArea2.Id),
				practiceArea1 is null || practiceArea1.IsBlank() ? string.Empty : GetPracticeArea1Id(practiceArea1.Id),
			}.WhereIsNotBlank().Coalesce();

			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone!.Value),
					Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone!.Value),

					MatterStage =
					{
						Id = GetMatterStageId(Input.StatusValue1Id),
					},

					PracticeArea =
					{
						Id = practiceAreaId,
					},
				},
			}.WithMeta(Input, TargetTimeZone!).Create();
		}
		if (Include_MatterCustomFieldValue!.IsEnabled())
		{
			// Each entry pairs a field-definition name with its value already turned into a
			// string; the incident date is shifted to the target time zone first.
			var customFields = new[]
			{
				(
					Name: CustomFieldDefinitionPacketNames.Incident_Date,
					Value: CustomFieldValuePacket.StringValue(Input.Custom_IncidentDate.WithTimeZone(TargetTimeZone!.Value))
				),
				(
					Name: Custom_Matter_TotalLiability!,
					Value: CustomFieldValuePacket.StringValue(Input.Custom_TotalLiability)
				),
			};
			foreach (var customField in customFields)
			{
				// The definition id depends only on the parent type and field name, so every
				// matter points at the same definition.
				string id2 = Frame.AggregateId(
					parentType,
					customField.Name
				);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(
							id2,
							id
						),
						Value = customField.Value,
						Parent = PolymorphicIds.From(id, parentType),
						CustomFieldDefinition =
						{
							Id = id2,
						},
					},
				}.WithMeta(Input, TargetTimeZone!).CreateIfValid();
			}
		}
		if (Include_OfficeParticipatingMatter!.IsEnabled())
		{
			// Keyed by parent type and matter id, this gives one office link per matter.
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(
						parentType,
						id
					),
					Office =
					{
						Id = GetOfficeId(Input.OfficeId),
					},
					Participant =
					{
						Type = parentType,
						Id = id,
					},
				},
			}.WithMeta(Input, TargetTimeZone!).CreateIfValid();
		}
	}
}
