/*
 * Turns each user record from the query into one user packet, but only while the user include is
 * enabled. GetItemsAsync supplies the records and ConvertItemAsync maps each one, keeping the
 * serialized input as source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required UniversalMigrator.Common.TimeSolv.Agents.UserApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input,
		QueryExtractorInputContext InputContext)
	{
		// The record's Id, as text, becomes the packet Id.
		var namekey = $"{Input.Id}";

		// When disabled, the record yields nothing.
		if (Include_User.IsEnabled())
		{
			Frame<UserPacket> UserPacket = new();
			// Any status other than Active becomes Inactive.
			UserPacket.Original.Status = Input.UserStatus == UserStatus.Active ? PacketStatus.Active : PacketStatus.Inactive;
			UserPacket.Original.Id = namekey;
			UserPacket.Original.ReferenceCode = Input.BillingInitials.Coalesce();
			UserPacket.Original.FirstName = Input.FirstName.Coalesce();
			UserPacket.Original.LastName = Input.LastName.Coalesce();
			UserPacket.Original.Email = Input.Email.Coalesce();
			UserPacket.Original.Fax = Input.Fax.Coalesce();
			UserPacket.Original.Phone = Input.OfficePhone.Coalesce();
			UserPacket.Original.Title = Input.Title.Coalesce();
			UserPacket.Source.Content = Serialize(Input);
			yield return UserPacket.WithMeta(Input).Create();
		}
	}

	/// <summary>
	/// The Cache query itself is the record sequence.
	/// </summary>
	protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;
}
