/*
 * Turns one source matter into up to four output packets, each behind its own include flag: the
 * matter itself, a responsible-attorney participant link, a custom field value holding the long
 * name, and an office link. The stringified matter id is the shared key that ties these packets
 * back to the matter. Injected caches supply the matter's client participant, contact ids and
 * stage names, so no further lookups happen per matter.
 */
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;

using UniversalMigrator.Storage;

using static UniversalMigrator.Extract.FenteniaCloud.Agents.AgentHelpers;

using AgentBase = UniversalMigrator.Extract.FenteniaCloud.Agents.Agent<UniversalMigrator.Extract.FenteniaCloud.Legacy.Matter, UniversalMigrator.Agents.Include_Any>;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class MatterAgent : AgentBase
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
	public required MatterParticipantCache MatterParticipants { protected get; init; }
	public required ContactOutlookItemCache Contacts { protected get; init; }
	public required MatterStageCache Stages { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		string Matter_Id = $"{Input.Id}";

		string CustomFieldParentTable = MigrationDbContextTables.MatterPacket;

		if(FlagOptions.IsEnabled(Include_Matter, false))
		{
			// Builds the display number from the client and matter reference codes with blanks
			// dropped and duplicates removed, so if both are "A1" only one "A1" is passed in.
			var DisplayNumber = MatterPacket.Create_DisplayNumber(
					new[] { Input.ClientReferenceCode, Input.MatterReferenceCode }
						.WhereIsNotBlank().Distinct()
				)
			;

			var Subject = Input.Name_Short;

			// Summary and description go on separate lines, and a blank one is skipped instead of
			// leaving an empty line.
			var Description = new[]
			{
				Input.Summary,
				Input.Description,
			}
				.WhereIsNotBlank()
				.JoinLine()
			;

			string? ClientContact_Id = default;

			// Only the first client participant of the matter is used; with none, ClientContact_Id
			// stays null.
			if(MatterParticipants.ClientsByMatterId[Input.Id].FirstOrDefault() is { } ClientParticipant)
			{
				ClientContact_Id = $"{ClientParticipant.ContactId}";
			}

			// Status stays Unknown when the stage id is not in the cache or its display name does
			// not parse.
			var Status = PacketStatus.Unknown;

			if(Stages.ById.TryGetValue(Input.MatterStageId, out var Stage))
			{
				if(PacketStatuses.Parse(Stage.DisplayName) is { } Status_Parsed)
				{
					Status = Status_Parsed;
				}
			}

			yield return new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Status,
					Id = Matter_Id,

					ReferenceCode = DisplayNumber,
					Subject = Subject,
					Description = Description,

					ClientContact =
					{
						Id = GetContactId(ClientContact_Id, Contacts),
					},
					MatterStage =
					{
						Id = $"{Input.MatterStageId}",
					},
					PracticeArea =
					{
						Id = $"{Input.PracticeAreaId}",
					},

					Date_Closed = Input.Closed_At,
					Date_Opened = Input.Opened_At,
				},
			}
				.WithMeta(TargetTimeZone, Input)
				.Create();
		}

		if(FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
		{
			// The id joins the matter id with the role name, so each matter gets exactly one
			// responsible-attorney link.
			yield return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(Matter_Id, CustomFieldDefinitionPacketNames.ResponsibleAttorney),

					Matter =
					{
						Id = Matter_Id,
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = $"{Input.ResponsibleAttorneyUserId}",

						Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
					},
				},
			}
				.CreateIfValid()
			;
		}

		if(FlagOptions.IsEnabled(Include_MatterCustomFieldValue, false))
		{
			// A table with a single entry; another matter field becomes a custom field value by
			// adding a tuple here.
			foreach(var (CustomFieldDefinition_Id, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldValuePacket.StringValue(Input.Name_Long)),
			})
			{
				// The definition id joins only the table and field name, so every matter points at
				// the same definition, while the value id also includes the matter id.
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Matter_Id, CustomFieldParentTable, CustomFieldDefinition_Id),

						Value = Value,

						Parent = PolymorphicIds.From(Matter_Id, CustomFieldParentTable),

						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(CustomFieldParentTable, CustomFieldDefinition_Id),
						},
					},
				}
					.CreateIfValid()
				;
			}
		}

		if(FlagOptions.IsEnabled(Include_OfficeParticipatingMatter, false))
		{
			// The office link reuses the matter id as its own id, because each matter yields at
			// most one such link here.
			yield return new Frame<OfficeParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Matter_Id,

					Office =
					{
						Id = GetOfficeId(Input.OfficeId),
					},
					Participant =
					{
						Type = CustomFieldParentTable,
						Id = Matter_Id,
					},
				},
			}
				.CreateIfValid()
			;
		}
	}
}
