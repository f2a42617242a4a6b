/*
 * Converts each legacy rate class into one rate-class frame holding its converted id, reference
 * code and subject; when the rate-class include option is disabled, nothing is yielded.
 */
namespace UniversalMigrator.Extract.WelnoVo.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
	{
		var id = GetRateClassId(Input.Id);

		if (this.Include_RateClass.IsEnabled())
		{
			yield return new Frame<RateClassPacket>
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();
		}
	}
}
