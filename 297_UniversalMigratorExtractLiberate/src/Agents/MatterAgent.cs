/*
 * Converts each matter read from the injected MatterCache into up to three kinds of packets, each
 * gated by its own include flag: the matter itself, custom field values for five legacy fields,
 * and participating users for four roles. Every related packet id is built from the mapped matter
 * id. Packets are streamed one at a time through yield.
 */
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Liberate.Agents;

class MatterAgent(

) : 
	Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter
	{ protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
	{ protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser
	{ protected get; init; }

	/// <summary>
	/// Source of the matters to convert; GetItemsAsync enumerates it directly instead of running a
	/// new query.
	/// </summary>
	public required MatterCache Cache
	{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		var MatterId = GetMatterId(Input.Id);
		// Matter table name, used both as the parent type given to PolymorphicIds and as the
		// prefix of custom field definition ids.
		var MatterPrefix = MigrationDbContextTables.MatterPacket;

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Matter))
		{
			// A matter that is closed or due for destruction is marked Deleted. For example,
			// Closed_At set with Destroy_At null still gives Deleted. Client, stage and practice
			// area are linked only by their mapped ids, and the stage id is derived from both the
			// practice area and the stage.
			var Matter = new Frame<MatterPacket>
			{
				Original =
				{
					Status = Input.Destroy_At != null || Input.Closed_At != null ? PacketStatus.Deleted : PacketStatus.Active,
					Id = MatterId,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Date_Closed = Input.Closed_At,
					Date_Opened = Input.Opened_At,
					ClientContact =
					{
						Id = GetClientId(Input.ClientId),
					},
					MatterStage =
					{
						Id = GetMatterStageId(Input.PracticeAreaId, Input.MatterStageId),
					},
					PracticeArea =
					{
						Id = GetPracticeAreaId(Input.PracticeAreaId),
					},
				},
			}.Create();
			yield return Matter;
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
		{
			foreach (var (CustomFieldString, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, Input.AlternativeReferenceCode),
				(CustomFieldDefinitionPacketNames.Archive_Location, Input.ArchivedCaseCode),
				(CustomField_CaseAlert, Input.Note_CaseAlert),
				(CustomField_Reporting1, Input.Note_Reporting1),
				(CustomField_RiskStatus, Input.Note_RiskStatus),
			})
			{
				// The value id joins the matter id and the field name, so each matter gets one
				// value per field. The definition id joins the matter table name and the field
				// name, so all matters share one definition per field.
				var MatterCustomFieldValue = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, CustomFieldString),
						Value = Value,
						Parent = PolymorphicIds.From(MatterId, MatterPrefix),
						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(MatterPrefix, CustomFieldString),
						},
					},
				}.CreateIfValid();
				yield return MatterCustomFieldValue;
			}
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser))
		{
			// Roles come from CustomFieldDefinitionPacketNames. OriginatingAttorney takes the
			// fee-earner id mapping, while the other three roles use the user id mapping.
			foreach (var (Enabled, Role, User) in new (bool, string, string)[]
			{
				(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser), CustomFieldDefinitionPacketNames.Agent, GetUserId(Input.UserUserId)),
				(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser), CustomFieldDefinitionPacketNames.Conveyancer, GetUserId(Input.OwnerUserId)),
				(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser), CustomFieldDefinitionPacketNames.SupervisingAttorney, GetUserId(Input.SupervisorUserId)),
				(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser), CustomFieldDefinitionPacketNames.OriginatingAttorney, GetFeeEarnerId(Input.FeeEarnerId)),
			})
			{
				if (!Enabled)
				{
					continue;
				}

				// The id joins the matter id and the role, giving at most one participant per role
				// per matter. All four participants are typed as user packets.
				var MatterPractitioner = new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(MatterId, Role),
						Matter =
						{
							Id = MatterId,
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = User,
							Role = Role,
						},
					},
				}.CreateIfValid();
				yield return MatterPractitioner;
			}
		}
	}

	protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
}
