/*
 * Turns each legacy ActivityTagActivityCode row into at most one created ActivityTagPacket, and
 * only when the ActivityTag include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class ActivityTagActivityCodeAgent 
	: Agent<ActivityTagActivityCode, Include_Any>
{
	// Include...
	public required Include_ActivityTag Include_ActivityTag { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagActivityCode Input, QueryExtractorInputContext InputContext)
	{
		// The id is computed before the include check, so it runs even when nothing is yielded;
		// CategoryId is put into the category as its plain string form.
		var ActivityTagActivityCodeId = GetActivityTagActivityCodeId(Input.Id);

		// ActivityTag...
		if (Include_ActivityTag.IsEnabled())
			yield return new ActivityTagPacket
			{
				Id = ActivityTagActivityCodeId,
				ReferenceCode = Input.ReferenceCode,
				Description = Input.Description,
				ActivityTagCategory = { Id = $"{Input.CategoryId}" },
				Created =
				{
					At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
				}
			}.Create();
	}
}
