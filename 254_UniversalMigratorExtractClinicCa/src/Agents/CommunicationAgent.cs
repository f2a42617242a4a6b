/*
 * Turns one legacy communication record into a stream of migration packets: the email, its link to
 * a matter, and one participant link for the sender and for each To and Cc recipient. Each group
 * is emitted only when its own include flag is enabled, so the groups can be switched on
 * independently. Usernames are resolved to user ids through the injected username cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class CommunicationAgent : Agent<Communication, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

	protected override async EmittableAsync ConvertItemAsync(Communication Input, QueryExtractorInputContext InputContext)
	{
		// The record id as text serves as the email id, its conversation item id and the
		// communication reference in every related packet, so all packets emitted here point back
		// to the same email.
		var Key = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_Communication))
		yield return new Frame<CommunicationPacket>
		{
			Original =
			{
				Id               = Key,
				Kind             = CommunicationPacketKind.Email,
				Subject          = Input.Subject,
				Body             = { Html = Input.Body },
				ConversationId   = $"{Input.Thread_Id}",
				ConversationItemId = Key,
				Date =
				{
					From = Input.DateSent_At,
				},
			},
		}.Create();

		if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
		yield return new Frame<CommunicationRelatedEntityPacket>
		{
			Original =
			{
				Id            = Key,
				Communication = { Id = Key },
				RelatedTo     = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
			},
		}.CreateIfValid();

		if (FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
		{
			var AuthorId = GetUserIdByUserName(Input.From, UserCache_ByUsername);

			yield return new Frame<CommunicationParticipatingEntityPacket>
			{
				Original =
				{
					Id            = Frame.AggregateId(Key, AuthorId, $"{CommunicationParticipatingPacketRole.Author}"),
					Role          = CommunicationParticipatingPacketRole.Author,
					Communication = { Id = Key },
					Participant   =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id   = AuthorId,
					},
				},
			}.CreateIfValid();

			foreach (var (Index, To) in Input.To.WithIndexes())
			{
				var UserId = GetUserIdByUserName(To, UserCache_ByUsername);

				yield return new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
						Id            = Frame.AggregateId(Key, UserId, $"{CommunicationParticipatingPacketRole.To}", $"{Index}"),
						Role          = CommunicationParticipatingPacketRole.To,
						Communication = { Id = Key },
						Participant   =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id   = UserId,
						},
					},
				}.CreateIfValid();
			}

			foreach (var (Index, Cc) in Input.Cc.WithIndexes())
			{
				var UserId = GetUserIdByUserName(Cc, UserCache_ByUsername);

				yield return new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
						Id            = Frame.AggregateId(Key, UserId, $"{CommunicationParticipatingPacketRole.Cc}", $"{Index}"),
						Role          = CommunicationParticipatingPacketRole.Cc,
						Communication = { Id = Key },
						Participant   =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id   = UserId,
						},
					},
				}.CreateIfValid();
			}
		}
	}
}
