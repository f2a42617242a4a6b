/*
 * Turns Zoho team users into user packets. GetItemsAsync takes the first user from each entry of
 * the cache's ByIds collection. ConvertItemAsync maps each of those users to a UserPacket frame
 * that holds the mapped fields and the serialized raw input. When the user include is off, no
 * packet is produced for any user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Zoho;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Storage;

using QueryExtractorInput = UniversalMigrator.Connectivity.Zoho.TeamUserJson;
using QueryExtractorOutput = UniversalMigrator.Connectivity.Zoho.TeamUserJson;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

internal class UserAgent
	: Agent<QueryExtractorInput, Include_Any>
{
	public required Include_User Include_User
	{
		protected get;
		init;
	}

	public required TeamUserApiCache_ByZuid Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
			QueryExtractorInput Input,
			QueryExtractorInputContext InputContext)
	{
		// A missing attribute block or ZuId gives an empty ID rather than null.
		string ZuId = (Input.Attributes?.ZuId ?? "");

		if (this.Include_User.IsEnabled())
		{
			string DisplayName = (Input.Attributes?.Display_Name ?? "");
			string FirstName = default!;
			string MiddleName = default!;
			string LastName = default!;

			// Splits the display name into first, middle and last parts, which fill the packet's
			// name fields.
			UserPacket.ParseName(
				DisplayName,
				out FirstName,
				out MiddleName,
				out LastName);

			PacketStatus
				Status;

			// Status text is matched case-insensitively; any unrecognised or missing status is
			// treated like an invitation and maps to Prospective.
			switch ((Input.Attributes?.Status?.ToUpperInvariant()))
			{
			case "CONFIRMED":
				Status = PacketStatus.Active;
				break;
			case "INVITED":
				Status = PacketStatus.Prospective;
				break;
			case "DECLINED":
				Status = PacketStatus.Deleted;
				break;
			case "DEACTIVATED":
				Status = PacketStatus.Archived;
				break;
			default:
				Status = PacketStatus.Prospective;
				break;
			}
			;

			// Original holds the mapped user fields. Source keeps the raw JSON of the input user.
			// The invite time serves as the creation time.
			Frame<UserPacket> Frame = new()
			{
				Original =
				{
					Status = Status,
					Id = ZuId,
					FullName = DisplayName,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Email = (Input.Attributes?.Email_Id ?? ""),
					Created = { At = Input.Attributes?.Invited_Time },
				},
				Source =
				{
					Content = Serialize(Input)
				},
			};

			yield return (Frame.WithMeta(Input).Create());
		}
		;
	}

	protected override async IAsyncEnumerable<QueryExtractorOutput> GetItemsAsync(
			CancellationToken Token)
	{
		var Query = Cache.ByIds;

		// The ToList call builds the whole list from the cache before the first item is yielded.
		foreach (QueryExtractorOutput Output
				in Query.Select(X => X.First()).ToList())
		{
			yield return (Output);
		}
	}
}
