namespace UniversalMigrator.Extract.LandeDex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Api;

/// <summary>
/// The agent responsible for migrating
/// any and all resources in a LandeDex system.
/// </summary>
internal class ResourceAgent : Agent<ResourceJson, Include_Any>
{
	/// <summary>
	/// Gets the inclusion criteria for user packets.
	/// </summary>
	public required Include_User Include_User { protected get; init; }

	/// <summary>
	/// Gets the resource query manager.
	/// </summary>
	public required ResourceApiQuery Cache { protected get; init; }

	/// <inheritdoc />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ResourceJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		var id = GetResourceId(Input.Id);

		// With user inclusion disabled the agent yields nothing, though the resource id is still
		// computed.
		if (Include_User.IsEnabled())
		{
			// The full name is split into first, middle and last parts before building the user.
			UserPacket.ParseName(Input.FullName, out var first, out var middle, out var last);

			var user = new UserPacket
			{
				Status = Input.IsActive > 0
					? PacketStatus.Active
					: PacketStatus.Inactive,
				Id = id,
				FirstName = first,
				MiddleName = middle,
				LastName = last,
				Email = Input.ResourceEmail ?? data.Unknown,
			}.AddSource(origin => origin
					.Content = Serialize(Input));

			if (user.Create() is { } userFrame)
				yield return userFrame;
		}
	}

	/// <inheritdoc />
	protected override IAsyncEnumerable<ResourceJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
