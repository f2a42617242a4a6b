/*
 * Reads library groups from a cache and, when the user-category include is enabled, turns each
 * group into one user-category packet frame carrying its status, identifiers, serialized content
 * and view URL.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class UserCategoryAgent : Agent<LibraryGroupJson, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }
	public required Common.IManageWork.Caching.LibraryGroupApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( LibraryGroupJson Input, QueryExtractorInputContext InputContext, AgentContext Context )
	{
		var Id = AgentHelpers.GetLibraryGroupId( Input.Id );

		if( Include_UserCategory.IsEnabled( false ) )
		{
			// A null Id or Full_Name throws ArgumentException and ends the enumeration. Id is also
			// offered to WhereIsNotBlank and Coalesce as a second subject candidate.
			var ReferenceCode = Input.Id ?? throw new ArgumentException();
			var Subject = new[] { Input.Full_Name ?? throw new ArgumentException(), Input.Id }.WhereIsNotBlank().Coalesce();

			// Disabled groups are still emitted, marked Disabled instead of Unprocessed.
			var OutputFrame = new Frame<UserCategoryPacket>
			{
				Original = { Status = Input.Enabled ? PacketStatus.Unprocessed : PacketStatus.Disabled, Id = Id, ReferenceCode = ReferenceCode, Subject = Subject },
				Source = { Content = Input.Serialize(), View_Url = GetViewUrl( Input ) }
			}.Create();

			yield return OutputFrame;
		}
	}

	protected override IAsyncEnumerable<LibraryGroupJson> GetItemsAsync( CancellationToken Token )
	{
		return Cache;
	}
}
