/*
 * Turns each cached library user into a user packet when the user switch is enabled. The packet
 * carries the parsed name parts, login and email, the raw JSON and a view link.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class UserAgent : Agent<LibraryUserJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required LibraryUserApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(LibraryUserJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var userId = AgentHelpers.GetUserId(Input.Id);

		if (Include_User.IsEnabled())
		{
			// The full name is split into first, middle and last parts before the packet is built.
			UserPacket.ParseName(Input.Full_Name, out var firstName, out var middleName, out var lastName);

			// Users without logon permission are still emitted, marked Obsolete instead of Active.
			yield return new Frame<UserPacket>
			{
				Original = //extracted metadata that Migrator can parse
				{
					Status = Input.Allow_Logon ? PacketStatus.Active : PacketStatus.Obsolete,
					Id = userId,
					ReferenceCode = Input.Id ?? "",

					FullName = Input.Full_Name ?? "",
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					UserName = Input.User_Id ?? "",
					Email = Input.Email ?? "",
				},
				Source = //raw data
				{
					Content = AgentHelpers.Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<LibraryUserJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself serves as the item stream, and the token is unused here.
		return Cache;
	}
}
