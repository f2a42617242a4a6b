/*
 * Converts one legacy user into a single user packet, but only when the user include flag is
 * enabled. Name fields come from the first cached entity stored under the user's Id. The packet
 * status is derived from both the deleted and the active flags. Timestamps are moved into the
 * target time zone, and the creator and updater names are resolved to user ids.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using Args = global::UniversalMigrator.Agents;
using Jalravel = global::UniversalMigrator.Extract.Jalravel;
using Legacy = global::UniversalMigrator.Extract.PracticeEvolve.Legacy;
using Storage = global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage;
using System.Linq;

internal class UserAgent
	: Agent <Legacy::User, Args.Include_Any>
{
	public required Args.Include_User Include_User { protected get; init; }
	/// <summary>
	/// Lookup of legacy entities keyed by user id; it supplies the personal name fields that the
	/// user row itself does not carry.
	/// </summary>
	public required Legacy::EntityCache_ByUserId Cache { protected get; init; }

	protected override async IAsyncEnumerable <object> ConvertItemAsync(Legacy::User Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// The id comes from the Jalravel extension helper, not the local one used for task entry
		// types.
		string userId = UniversalMigrator.Extract.Jalravel.AgentExtensions.GetUserId(Input.Id);

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_User, false))
		{
			// Only the first matching entity is used; any others under the same id are ignored.
			Legacy::Entity? entity = Cache.ByIds[Input.Id].FirstOrDefault();

			// These empty-string defaults remain in the packet when no entity is found for the
			// user.
			string firstName = string.Empty;
			string middleName = string.Empty;
			string lastName = string.Empty;
			string entityNickName = string.Empty;

			if (entity != null)
			{
				firstName = entity.FirstName;
				middleName = entity.MiddleName;
				lastName = entity.LastName;
				entityNickName = entity.NickName;
			}

			// Both the deleted flag and the active flag feed into the status.
			Storage::PacketStatus status = Agent <Legacy::User, Args.Include_Any>.GetPacketStatus
			(
				Input.IsDeleted, Input.IsActive
			);

			Storage::Frame <Storage::UserPacket> packet = new();

			packet.Original.Status = status;
			packet.Original.Id = userId;

			// FullName is filled from the entity's nickname rather than being composed from the
			// first, middle and last names.
			packet.Original.FullName = entityNickName;
			packet.Original.FirstName = firstName;
			packet.Original.MiddleName = middleName;
			packet.Original.LastName = lastName;

			packet.Original.UserName = Input.UserName;
			packet.Original.Email = Input.Email;

			packet.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Created.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName));

			packet.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Updated.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName));

			yield return packet.Create();
		}
	}
}
