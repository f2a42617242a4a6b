/*
 * Emits one UserCategoryPacket per attorney type when its include flag is enabled. The items come
 * from AttorneyTypeCache, not from a query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class UserCategoryAgent : Agent<AttorneyType, Include_Any>
{
	public required Include_UserCategory  Include_UserCategory  { protected get;  init; }
	public required AttorneyTypeCache      Cache                 { protected get;  init; }
	
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(AttorneyType Input, QueryExtractorInputContext InputContext)
	{
		string ID = $"{Input.Id}";
		
		if (Include_UserCategory.IsEnabled())
		{
			yield return new Frame<UserCategoryPacket>
			{
				Original  =
				{
					Id   = ID,
					Subject = Input.Subject
				}
			}.Create();
		}
	}
	
	/// <summary>
	/// The cache is the item source, so categories come from the same data UserAgent uses to
	/// resolve Titles.
	/// </summary>
	protected override IAsyncEnumerable<AttorneyType> GetItemsAsync(CancellationToken Token ) => Cache;
}
