/*
 * Reads each subphase record from the API cache and, while Include_MatterStage is enabled, turns
 * it into a single MatterStage frame that links to both a parent stage and a practice area.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

/// <summary>
/// Extracts a <see cref="LawSuitPhaseType2Json"/> resource from CasePacer
/// and converts it to a "MatterStage" object (legacy name: "subphase").
/// </summary>
internal class LawSuitPhaseType2Agent : Agent<LawSuitPhaseType2Json, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }
	public required LawSuitPhaseType2ApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		LawSuitPhaseType2Json Input,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext)
	{
		var Id = AgentHelpers.GetLawSuitPhaseType2Id(Input.Id);
		if (Include_MatterStage.IsEnabled())
		{
			yield return FrameExtensions.Create(AgentHelpers.WithMeta(new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.SubPhaseTypeName ?? "(null)",
					ParentMatterStage = { Id = AgentHelpers.GetLawSuitPhaseType1Id(Input.LawSuitPhaseType1Id, Input.LawSuitTypeId) },
					ParentPracticeArea = { Id = AgentHelpers.GetLawSuitTypeId(Input.LawSuitTypeId) },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}, Input));
		}
	}

	protected override IAsyncEnumerable<LawSuitPhaseType2Json> GetItemsAsync(CancellationToken Token) => Cache;
}
