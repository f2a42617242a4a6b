/*
 * Converts a legacy rate class category into a RateClassPacket that sets no parent, so categories
 * and rate classes share one packet type. RateClassAgent points its packets here through
 * GetRateClassCategoryId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class RateClassCategoryAgent : Agent<RateClassCategory, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }




	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassCategory Input, QueryExtractorInputContext InputContext)
	{
		var Data_Id = GetRateClassCategoryId(Input.Id);

		// This uses the Include_RateClass flag, the same flag that controls the rate class packets
		// in RateClassAgent.
		if (FlagOptions.IsEnabled(Include_RateClass)) {
			var Data = new Frame<RateClassPacket>();
			Data.Original.Id = Data_Id;
			Data.Original.ReferenceCode = Input.ReferenceCode;
			Data.Original.Description = Input.Description;

			yield return Data.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
		}
	}
}
