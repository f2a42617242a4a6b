/*
 * Finds contact ids that Used1 or Used2 refer to but Existing lacks, and makes a placeholder
 * contact for each. ConvertItemAsync yields one Deleted person packet with a warning comment per
 * id. The id also serves as the packet's reference code and full name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingContactAgent : Agent<string, MissingContactAgentOptions>
{
	public required DocumentFileCsvTreeCache_ByContactId Used1 { protected get; init; }
	public required MatterCsvCache_ByContactId Used2 { protected get; init; }
	public required ContactCsvCache_ByContactId Existing { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		Frame<ContactPacket> frame = new()
		{
			Comment = FrameComments.Warning(MissingRecords.SynthesizedComment),
			Original =
			{
				Status = PacketStatus.Deleted,
				Id = Input,
				Kind = ContactPacketKind.Person,
				ReferenceCode = Input,
				FullName = Input,
			},
		};
		yield return frame.Create();
	}
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// ToHashSet keeps one copy of an id found in both caches, so "C1" in Used1 and Used2
		// yields one packet. Blank ids and ids Existing already holds are dropped before the list
		// is built.
		return Used1.ByIds
			.Select(x => x.Key)
			.Concat(Used2.ByIds
				.Select(x => x.Key))
			.ToHashSet()
			.Where(x => !Existing.ByIds
				.Contains(x) && x.IsNotBlank()).ToList().ToAsyncEnumerable();
	}
}
