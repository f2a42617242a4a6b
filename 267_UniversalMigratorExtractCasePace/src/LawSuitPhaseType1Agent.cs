/*
 * Reads each phase-type record from the API cache and turns it into MatterStage frames, one for
 * every law suit type key in LawSuitTypes.ById plus one more with a null type, so each copy sits
 * under a different practice area. Frames are produced only while Include_MatterStage is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

/// <summary>
/// Extracts a <see cref="LawSuitPhaseType1Json"/> resource from CasePacer
/// and converts it to a "MatterStage" object (legacy name: "phase type").
/// </summary>
internal class LawSuitPhaseType1Agent : Agent<LawSuitPhaseType1Json, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }
	public required LawSuitPhaseType1ApiCache Cache { protected get; init; }
	public required LawSuitTypeApiCache LawSuitTypes { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		LawSuitPhaseType1Json Input,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext)
	{
		// XREF:LAW_SUIT_PHANTOM_PARENTS
		var Ids = LawSuitTypes.ById.Select(x => x.Key).ToList().AsNullable().Append(null);
		foreach (var Id in Ids)
		{
			// The frame id combines the record id with the type id, which keeps the per-type
			// copies of one record distinct.
			var IdS = AgentHelpers.GetLawSuitPhaseType1Id(Input.Id, Id);
			if (Include_MatterStage.IsEnabled())
			{
				yield return FrameExtensions.Create(AgentHelpers.WithMeta(new Frame<MatterStagePacket>
				{
					Original =
					{
						Id = IdS,
						Subject = Input.LawsuitPhaseTypeName ?? "(null)",
						ParentPracticeArea = { Id = AgentHelpers.GetLawSuitTypeId(Id) },
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				}, Input));
			}
		}
	}

	protected override IAsyncEnumerable<LawSuitPhaseType1Json> GetItemsAsync(CancellationToken Token) => Cache;
}
