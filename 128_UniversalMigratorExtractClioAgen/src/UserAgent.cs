/*
 * Turns each Clio user record into up to three packets: the user itself, a link from the user to
 * an office, and a link from the user to the default rate class. Each packet is produced only when
 * its include switch is enabled. The user's Id, as text, keys all three, so both links point back
 * to the user packet through that Id. Records come from the base enumeration, or from the user
 * synchronizer's cached users when it holds an API client.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User
	{
		protected get;
		init;
	}

	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser
	{
		protected get;
		init;
	}

	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser
	{
		protected get;
		init;
	}

	public required UserSynchronizer Users
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		UserJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		// Formatted once and reused as the user packet Id and as the participant Id in both link
		// packets.
		string Id = $"{Input.Id}";
		if (Include_User.IsEnabled())
		{
			// Missing optional fields become empty strings, and the Enabled flag picks Active or
			// Inactive.
			Frame<UserPacket> Packet = new Frame<UserPacket>()
			{
				Original =
				{
					Status = Input.Enabled ? PacketStatus.Active : PacketStatus.Inactive,
					Id = Id,
					ReferenceCode = Input.Initials ?? "",
					FirstName = Input.First_Name ?? "",
					LastName = Input.Last_Name ?? "",
					Email = Input.Email ?? "",
					Phone = Input.Phone_Number ?? "",
					Title = Input.Job_Title?.Name ?? "",
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();

			yield return Packet;
		}

		if (Include_OfficeParticipatingUser.IsEnabled())
		{
			// A user without an account gets an empty office Id here, because interpolating null
			// produces an empty string.
			string OfficeId = $"{Input.Account?.Id}";
			Frame<OfficeParticipatingEntityPacket> Packet = new Frame<OfficeParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Id,
					Office =
					{
						Id = OfficeId,
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Id,
					},
				},
			}.Create();

			yield return Packet;
		}

		if (Include_RateClassParticipatingUser.IsEnabled())
		{
			// Every user is linked to the same default rate class. The link Id combines the
			// rate-class Id with the user Id, and the user's own rate is carried as the hourly
			// rate.
			string DefaultRateClassId = RateClassPackets.DefaultId();
			Frame<RateClassParticipatingEntityPacket> Packet = new Frame<RateClassParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(DefaultRateClassId, Id),
					HourlyRate = Input.Rate,
					RateClass =
					{
						Id = DefaultRateClassId,
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Id,
					},
				},
			}.Create();

			yield return Packet;
		}
	}

	protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
	{
		IAsyncEnumerable<UserJson> Result = base.GetItemsAsync(Token);
		CachedApiClient? ApiClient = Users.ApiClient;
		// The cached users are read in place of the base enumeration only when the synchronizer
		// has a client.
		if (ApiClient is not null)
		{
			Result = ApiClient.Users.Cache.WhereEnumerableAsync();
		}

		return Result;
	}
}
