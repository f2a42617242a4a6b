/*
 * Reads each law suit type record from the API cache and, while Include_PracticeArea is enabled,
 * emits one PracticeArea frame that carries its name, the serialized record and a view link.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

/// <summary>
/// Extracts a <see cref="LawSuitTypeJson"/> resource from CasePacer
/// and converts it to a "PracticeArea" object (legacy name: "law suit type").
/// </summary>
internal class LawSuitTypeAgent : Agent<LawSuitTypeJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required LawSuitTypeApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		LawSuitTypeJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext)
	{
		// The stage agents use this same helper for ParentPracticeArea, so for a given type id
		// their parent ids match the ids made here.
		var Id = AgentHelpers.GetLawSuitTypeId(Input.Id);
		if (Include_PracticeArea.IsEnabled())
		{
			yield return FrameExtensions.Create(AgentHelpers.WithMeta(new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.LawsuitTypeName ?? "(null)",
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}, Input));
		}
	}

	protected override IAsyncEnumerable<LawSuitTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
