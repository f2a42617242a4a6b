using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Each rate code becomes a rate class under its code, which matters and the users' rates name.
/// </summary>
internal class RateClassAgent : Agent<RateClass, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
	{
		if (Include_RateClass.IsEnabled())
		{
			yield return new Frame<RateClassPacket>
			{
				Original =
				{
					Id = Input.Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}.Create();
		}
	}
}
