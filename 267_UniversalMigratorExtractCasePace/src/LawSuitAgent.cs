/*
 * Turns each lawsuit record into a matter packet and a set of custom field value packets, each
 * group emitted only when its include option is enabled. Records stream from the injected lawsuit
 * query, while phase, party and party type details come from caches keyed by id. Custom field
 * values take their ids from the lawsuit id and point back to the matter as parent.
 */
namespace UniversalMigrator.Extract.CasePacer.Agents;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

internal class LawSuitAgent : Agent<LawSuitJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required LawSuitApiQuery Cache { protected get; init; }
	public required LawSuitPhaseType1ApiCache Phase1Cache { protected get; init; }
	public required LawSuitPhaseType2ApiCache Phase2Cache { protected get; init; }
	public required LawSuitPartyApiCache_ByLawSuitId Parties { protected get; init; }
	public required LawSuitPartyTypeApiCache PartyTypes { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(LawSuitJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var Id = AgentHelpers.GetLawSuitId(Input.Id);
		// The matter packet table serves as both the parent type of each custom field value and
		// the scope of its field definition id.
		var AggregateId = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			// A party flagged as client wins; otherwise the first party whose cached type name
			// equals the plaintiff name is used, and parties with no cached type are skipped. If
			// neither matches, the contact id comes from a null party id.
			var Client_Party = Parties.ByIds.TryGetValue(Input.Id)
				.Where(x => x.ClientFlag.GetValueOrDefault())
				.FirstOrDefault()
				?? Parties.ByIds.TryGetValue(Input.Id)
					.Select(x => new { x, PartyType = PartyTypes.ById.TryGetValue(x.LawsuitPartyTypeId) })
					.Where(x => x.PartyType != null)
					.Where(x => x.PartyType.LawsuitPartyTypeName.AsText().Equals(CustomFieldDefinitionPacketNames.Plaintiff))
					.Select(x => x.x)
					.FirstOrDefault();
			var ContactId = AgentHelpers.GetPartyId(Client_Party?.PartyId);

			var Phase = Phase1Cache.ById.TryGetValue(Input.LawSuitPhaseType1Id);
			var SubPhase = Phase2Cache.ById.TryGetValue(Input.LawSuitPhaseType2Id);

			// The phase name is tried first, then the sub-phase name, falling back to the default
			// status when neither parses.
			var Status = PacketStatuses.Parse(Phase?.LawsuitPhaseTypeName)
				?? PacketStatuses.Parse(SubPhase?.SubPhaseTypeName)
				?? default(PacketStatus);
			// Blank ids are dropped before coalescing, so the phase-1 id, derived together with
			// the lawsuit type, takes precedence over the phase-2 id.
			var MatterStageId = (new string?[]
			{
					AgentHelpers.GetLawSuitPhaseType1Id(Input.LawSuitPhaseType1Id, Input.LawSuitTypeId),
					AgentHelpers.GetLawSuitPhaseType2Id(Input.LawSuitPhaseType2Id),
			}).WhereIsNotBlank().Coalesce();

			yield return new Frame<MatterPacket>
			{
				Original =
				{ 
					Status = Status,
					Id = Id,
					Description = Input.Description ?? "",
					Date_Opened = Input.OpenDate,
					ClientContact = { Id = ContactId },
					MatterStage = { Id = MatterStageId },
					PracticeArea = { Id = AgentHelpers.GetLawSuitTypeId(Input.LawSuitTypeId) }
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				}
			}.WithMeta(Input).Create();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			var Items = new (string? Field, object Value)[]
			{
				(CustomFieldDefinitionPacketNames.Accident_City, Input.CityOfAccident),
				(CustomFieldDefinitionPacketNames.Accident_County, Input.CountyOfAccident),
				(CustomFieldDefinitionPacketNames.Accident_Date, Input.AccidentDate),
				(CustomFieldDefinitionPacketNames.Accident_Region, Input.StateOfAccident),

				(CustomFieldDefinitionPacketNames.ContingencyFee_Percentage, Input.ContigentFee),

				(CustomFieldDefinitionPacketNames.FirstContacted_Date, Input.DateCalled),

				(CustomFieldDefinitionPacketNames.Lead_Source, Input.LeadSource),
				(CustomFieldDefinitionPacketNames.Referral_Source, Input.ReferralSource),
				(CustomFieldDefinitionPacketNames.Statute_Date, Input.SoLDate),
			};

			// Each field yields one packet whose id joins the lawsuit id with the field name,
			// built through CreateIfValid rather than Create.
			foreach (var Item in Items)
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Item.Field!),
						Value = CustomFieldValuePacket.StringValue(Item.Value),
						Parent = PolymorphicIds.From(Id, AggregateId),
						CustomFieldDefinition = { Id = Frame.AggregateId(AggregateId, Item.Field!) },
					},
				}.CreateIfValid();
		}
	}

	/// <summary>
	/// Records are enumerated straight from the injected lawsuit query.
	/// </summary>
	protected override IAsyncEnumerable<LawSuitJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
