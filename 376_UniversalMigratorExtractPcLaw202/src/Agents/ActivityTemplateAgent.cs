/*
 * Turns each cached activity template into zero, one or two packets: a time-template packet and an
 * expense-template packet. Each is emitted only when its include option is enabled and the
 * template carries the matching flag, and both share the same string id, status, reference code
 * and subject.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class ActivityTemplateAgent : Agent<ActivityTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required ActivityTemplateCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		// A template flagged for both kinds yields two packets with the same id, while one with
		// neither flag, or with both options off, yields nothing.
		if (Include_TimeActivityTemplate.IsEnabled() && Input.Flags.Contains(ActivityTemplateFlag.TimeActivityTemplate))
		{
			Frame<TimeActivityTemplatePacket> Output = new();
			Output.Original.Status = GetPacketStatus(Input.Status);
			Output.Original.Id = id;
			Output.Original.ReferenceCode = Input.ReferenceCode;
			Output.Original.Subject = Input.Subject;

			yield return Output.Create();
		}

		if (Include_ExpenseActivityTemplate.IsEnabled() && Input.Flags.Contains(ActivityTemplateFlag.ExpenseActivityTemplate))
		{
			Frame<ExpenseActivityTemplatePacket> Output = new();
			Output.Original.Status = GetPacketStatus(Input.Status);
			Output.Original.Id = id;
			Output.Original.ReferenceCode = Input.ReferenceCode;
			Output.Original.Subject = Input.Subject;

			yield return Output.Create();
		}
	}

	/// <summary>
	/// Items are read from the injected template cache.
	/// </summary>
	protected override IAsyncEnumerable<ActivityTemplate> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
