using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

/// <summary>
/// Turns one row of the matter communications into an e-mail of its matter, with its sender and
/// its To, CC and BCC addresses as participants. (CommunicationAgent.cs beside it is written against
/// another version and left out of the compile; this is the agent that the engine lists.)
/// </summary>
internal class CommunicationAgent : Agent<Communication, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Communication Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_Communication.IsEnabled())
			yield return Make<CommunicationPacket>(Original =>
			{
				Original.Id = Id;
				Original.Kind = CommunicationPacketKind.Email;
				Original.Subject = Input.Subject;
				Original.Date.From = Input.Date_From.WithTimeZone(TargetTimeZone.Value);
				Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
				Original.Created.By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Created_By, UserCache));
				Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
				Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Updated_By, UserCache));
			});

		if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
			foreach (var (Address, Role) in new[] { (Input.Sender, CommunicationParticipatingPacketRole.From) }
				.Concat(Input.To.Select(x => (x, CommunicationParticipatingPacketRole.To)))
				.Concat(Input.CC.Select(x => (x, CommunicationParticipatingPacketRole.CC)))
				.Concat(Input.BCC.Select(x => (x, CommunicationParticipatingPacketRole.BCC)))
				.Where(x => x.Item1.IsNotBlank()))
				yield return Make<CommunicationParticipatingEntityPacket>(Original =>
				{
					Original.Id = Frame.AggregateId(Id, $"{Role}", Address);
					Original.Role = Role;
					Original.Communication.Id = Id;
					Original.Participant.Type = MigrationDbContextTables.EmailAddressPacket;
					Original.Participant.Id = Address;
				});

		if (Include_CommunicationRelatedMatter.IsEnabled() && Input.Matter_Id != 0)
			yield return Make<CommunicationRelatedEntityPacket>(Original =>
			{
				Original.Id = Id;
				Original.Communication.Id = Id;
				Original.RelatedTo = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket);
			});
	}
}
