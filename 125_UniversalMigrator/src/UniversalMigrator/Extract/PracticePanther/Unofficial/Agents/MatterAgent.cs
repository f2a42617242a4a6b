/*
 * Turns each cached matter record into up to two packets, each gated by its own include switch: a
 * matter packet, and a participating-user packet that records the matter's originating attorney.
 * Items come straight from the matter cache, and account lookups go through the account cache.
 * Both packets carry the serialized input record as their source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class MatterAgent : Agent<MatterListJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser
	{
		protected get;
		init;
	}

	public required MatterListApiCache Cache { protected get; init; }

	public required AccountListApiCache Accounts { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterListJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Guid;

		if (Include_Matter.IsEnabled())
		{
			// The client contact id is resolved from the matter's account GUID using the account
			// cache.
			var ClientGuid = PersonOrCompanyId(Accounts, Input.AccountGuid);

			// Closed maps to Inactive and Open and Moved to Active; every other status, including
			// unrecognised ones, becomes Cancelled.
			var Status = Input.Status switch
			{
				MatterStatus.Open => PacketStatus.Active,
				MatterStatus.Closed => PacketStatus.Inactive,
				MatterStatus.Moved => PacketStatus.Active,
				_ => PacketStatus.Cancelled
			};

			var Result = new Frame<MatterPacket>();

			Result.Original.Status = Status;
			Result.Original.Id = Id;
			// The matter number is formatted into a string to serve as the reference code.
			Result.Original.ReferenceCode = $"{Input.Number}";

			Result.Original.Subject = Input.Name;
			Result.Original.Date_Closed = Input.CloseDate;
			Result.Original.Date_Opened = Input.OpenDate;
			Result.Original.ClientContact.Id = ClientGuid;

			Result.Original.Created.At = Input.CreatedDate;
			Result.Original.Updated.At = Input.LastModifiedDate;

			Result.Source.Content = Serialize(Input);

			yield return Result.Create();
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			var Result = new Frame<MatterParticipatingEntityPacket>();

			// The participation reuses the matter's own id as its id, so each matter yields at
			// most one originating-attorney participation.
			Result.Original.Id = Id;
			Result.Original.Matter.Id = Id;

			Result.Original.Participant.Type = MigrationDbContextTables.UserPacket;

			// When no originating user is set, the id is null; this packet goes through
			// CreateIfValid rather than the unconditional Create used for the matter.
			Result.Original.Participant.Id = Input.OriginatedBy?.Guid ?? null!;
			Result.Original.Participant.Role = CustomFieldDefinitionPacketNames.OriginatingAttorney;

			Result.Source.Content = Serialize(Input);

			yield return Result.CreateIfValid();
		}
	}

	/// <summary>
	/// The cache itself is returned as the item stream; the cancellation token is not passed to it.
	/// </summary>
	protected override IAsyncEnumerable<MatterListJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
