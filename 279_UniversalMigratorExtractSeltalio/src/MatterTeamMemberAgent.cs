/*
 * Turns each matter team member record from the API query into up to two packets: a rate-class
 * participation that carries the billable hourly rate, and a matter participation that carries the
 * user's role name. Each packet is produced only when its own include option is enabled. Both
 * packets share the record's Id and name a user packet as participant. The role name is looked up
 * in the team role cache.
 */
#region

using Autofac;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class MatterTeamMemberAgent : Agent<MatterTeamMemberJson, Include_Any>
{
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required MatterTeamMemberApiQuery Cache { protected get; init; }

	public required MatterTeamRoleApiCache Roles { protected get; init; }

	/// <summary>
	/// Yields nothing when both options are off, one packet when one is on, and two when both are
	/// on, with the rate-class packet first. Any missing id, matter or user reference is replaced
	/// by a fresh random GUID string rather than left null.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTeamMemberJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var Id = Input.Id ?? Guid.NewGuid()
			.ToString();

		if (FlagOptions.IsEnabled(Include_RateClassParticipatingUser))
		{
			var status = GetPacketStatus(Input);

			// The rate class is identified by the matter id, and a missing hourly rate becomes the
			// default value of its type.
			var packet = new Frame<RateClassParticipatingEntityPacket>
			{
				Original =
				{
					Status = status,
					Id = Id,
					HourlyRate = Input.seltalio_pm__Billable_Hourly_Rate__c ?? default,
					RateClass =
					{
						Id = Input.seltalio_pm__Matter__c ?? Guid.NewGuid()
							.ToString()
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Input.seltalio_pm__User__c ?? Guid.NewGuid()
							.ToString()
					}
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return packet.WithMeta(Input)
				.Create();
		}

		if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
		{
			var status = GetPacketStatus(Input);

			// When the role id is not in the cache, or the role has no name, the role name becomes
			// a random GUID string.
			var roleName = Roles.ById.TryGetValue(Input.seltalio_pm__Role__c)?.Name ?? Guid.NewGuid()
				.ToString();

			var packet = new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Status = status,
					Id = Id,
					Matter =
					{
						Id = Input.seltalio_pm__Matter__c ?? Guid.NewGuid()
							.ToString()
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Input.seltalio_pm__User__c ?? Guid.NewGuid()
							.ToString(),
						Kind = "User",
						Role = roleName
					}
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return packet.WithMeta(Input)
				.Create();
		}
	}

	/// <summary>
	/// Records come straight from the injected query, which serves as the item source.
	/// </summary>
	protected override IAsyncEnumerable<MatterTeamMemberJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
