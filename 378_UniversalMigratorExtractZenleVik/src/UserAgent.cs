/*
 * Converts each cached user record into a user packet while the user include is enabled, yielding
 * nothing otherwise. Missing name, phone, title and email fields become empty strings, and the
 * email also serves as the user name.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
	public required Include_User       Include_User { protected get; init; }
	public required UniversalMigrator.Common.ZenleVik.Agents.UserApiQuery Cache        { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetUserId(Input.Id);

		// When users are disabled the method completes without yielding, so no packet is produced
		// for this record.
		if (Include_User.IsEnabled())
			yield return new Frame<UserPacket>
			             {
				             Original =
				             {
					             Status     = Input.Active ? PacketStatus.Active : PacketStatus.Inactive,
					             Id         = Id,
					             FirstName  = Input.First_Name ?? "",
					             MiddleName = Input.Middle_Initial ?? "",
					             LastName   = Input.Last_Name ?? "",
					             UserName   = Input.Email ?? "",
					             Email      = Input.Email ?? "",
					             Phone      = Input.Work_Phone_Number ?? "",
					             Title      = Input.Title ?? "",
				             },
				             Source =
				             {
					             Content  = Serialize(Input),
					             View_Url = GetViewUrl(Input),
				             },
			             }.WithMeta(Input)
			             .Create();
	}

	/// <summary>
	/// Users come directly from the injected cache query.
	/// </summary>
	protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
