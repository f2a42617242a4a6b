/*
 * Turns each cached top-level matter type into a practice-area frame, and each of its children
 * into a child practice-area frame that points back at that top-level id. GetItemsAsync supplies
 * the items from Cache. ConvertItemAsync is run per item and yields the frames lazily. The parent
 * frame is yielded first, then its children. Both the parent and the child frames are gated by the
 * same Include_PracticeArea switch.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Extract.CloudLex.Agents;
internal class PracticeAreaAgent : Agent<ConfigurationJsonMatterType1, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required Common.CloudLex.Caching.MatterType1ApiCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonMatterType1 Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// Computed before either block because every child frame below reuses it as its
		// ParentPracticeArea id.
		string PracticeArea1Id = GetPracticeArea1Id(Input.Id);
		if (Include_PracticeArea.IsEnabled())
		{
			yield return Storage.FrameExtensions.Create(new Storage.Frame<Storage.PracticeAreaPacket>()
			{
				Original =
				{
					Id = PracticeArea1Id,
					Subject = Input.Name ?? Guard.MissingValue(),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			});
		}
		if (Include_PracticeArea.IsEnabled())
		{
			// EmptyIfNull makes a null Children list yield no child frames instead of failing.
			foreach (ConfigurationJsonMatterType2 Input2 in Input.Children.EmptyIfNull())
			{
				string PracticeArea2Id = GetPracticeArea2Id(Input2.Id);
				yield return Storage.FrameExtensions.Create(new Storage.Frame<Storage.PracticeAreaPacket>()
				{
					Original =
					{
						Id = PracticeArea2Id,
						Subject = Input2.Name ?? Guard.MissingValue(),
						ParentPracticeArea = { Id = PracticeArea1Id },
					},
					Source =
					{
						Content = Serialize(Input2),
						View_Url = GetViewUrl(Input2),
					},
				});
			}
		}
	}
	/// <summary>
	/// The cache object is itself the async sequence of top-level matter types.
	/// </summary>
	protected override IAsyncEnumerable<ConfigurationJsonMatterType1> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
