/*
 * Turns cached email records into migration packets. Items come straight from the cache. Each
 * email can yield a communication packet, a packet linking it to its matter, and one packet per
 * sender, recipient or CC address, with each kind gated by its own include option. All packets
 * carry the email's id, so they can be related to one another.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Engine.Converters;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.CommunicationParticipatingPacketRole;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class EmailCommunicationAgent : Agent<EmailCommunicationJson, Include_Any>
{
	public required Include_Communication                       Include_Communication                        { protected get; init; }
	public required Include_CommunicationRelatedMatter          Include_CommunicationRelatedMatter           { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required EmailCommunicationCache                     Cache                                        { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailCommunicationJson Input, QueryExtractorInputContext InputContext)
	{
		// When the id is missing, a random GUID is used instead, so that email gets a different id
		// on every conversion.
		var emailId  = Input.Id ?? Guid.NewGuid().ToString();
		// When there is no matter reference, the related-matter packet points at a fresh random
		// GUID.
		var matterId = Input.Matter_Ref?.Id ?? Guid.NewGuid().ToString();

		if (Include_Communication.IsEnabled())
		{
			var text = Input.Body_Text.Coalesce();
			var html = Input.Body_Html.Coalesce();
			// The external thread id fills both the conversation id and the conversation item id.
			// The serialized input is kept as source content.
			var result = new Frame<CommunicationPacket>()
			{
				Original =
				{
					Id                = emailId,
					Kind              = CommunicationPacketKind.Email,
					Subject           = Input.Subject.Coalesce(),
					Body              = { Html = html, Text = text },
					ConversationId    = Input.External_Thread_Id.Coalesce(),
					ConversationItemId= Input.External_Thread_Id.Coalesce(),
					Date              = { From = Input.Date },
				},
				Source =
				{
					Content = Serialize(Input),
				},
			}
			.WithMeta(Input)
			.Create();
			yield return result;
		}

		if (Include_CommunicationRelatedMatter.IsEnabled())
		{
			var result = new Frame<CommunicationRelatedEntityPacket>()
			{
				Original =
				{
					Id            = emailId,
					Communication = { Id = emailId },
					RelatedTo     = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
				},
			}
			.CreateIfValid();
			yield return result;
		}

		if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
		{
			// The single sender is wrapped in an array so that all three roles can be iterated the
			// same way. A null From becomes an empty array.
			var addresses = new (CommunicationParticipatingPacketRole, ImmutableArray<EmailAddressReferenceJson>?)[]
			{
				(From     , new[] { Input.From }.WhereIsNotNull().ToImmutableArray()),
				(To       , Input.To),
				(CC       , Input.CC),
			};

			foreach (var (role, participations) in addresses)
			{
				// Null To or CC lists are treated as empty. The index counts positions within one
				// role only.
				foreach (var (i, participant) in participations.EmptyIfNull().WithIndexes())
				{
					var address = participant.Address ?? Guid.NewGuid().ToString();
					// Role, address and position all go into the id. As a result, the same address
					// appearing as From at 0 and as To at 0, or twice within one list, still gets
					// distinct ids.
					var id     = Frame.AggregateId(emailId, $"{role}", address, $"{i}");
					var result = new Frame<CommunicationParticipatingEmailAddressPacket>()
					{
						Original =
						{
							Id            = id,
							Communication = { Id = emailId },
							Role          = role,
							Participant   = { Email = address },
						},
					}
					.Create();
					yield return result;
				}
			}
		}
	}

	protected override IAsyncEnumerable<EmailCommunicationJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
