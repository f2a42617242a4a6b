/*
 * Converts each legacy practice area into a single PracticeAreaPacket, but only when the
 * Include_PracticeArea flag is enabled. When the flag is disabled, the item yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }




	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		var Data_Id = GetPracticeAreaId(Input.Id);


		if (FlagOptions.IsEnabled(Include_PracticeArea)) {
			var Data = new Frame<PracticeAreaPacket>();
			// Any inactive date marks the packet Deleted and also fills Deleted.At, so a practice
			// area with no inactive date stays Active.
			Data.Original.Status = Input.InActiveDate.HasValue ? PacketStatus.Deleted : PacketStatus.Active;
			Data.Original.Id = Data_Id;
			Data.Original.Description = Input.Description;
			Data.Original.Deleted.At = Input.InActiveDate.WithTimeZone(TargetTimeZone.Value);

			yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
		}
	}
}
