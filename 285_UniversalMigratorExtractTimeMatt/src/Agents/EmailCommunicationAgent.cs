/*
 * Converts each legacy email into a communication packet, a link to its matter, and one
 * participant packet per distinct address in the From, To, CC and BCC fields. Each of the three
 * groups is gated by its own include switch. Every packet carries the same communication id, which
 * ties the matter link and the participant packets back to the communication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extractor;
using UniversalMigrator.Storage;
using d = UniversalMigrator.Data;

namespace UniversalMigrator.Extract.TimeMatters.Agents
{
	internal class EmailCommunicationAgent : Agent<EmailCommunication, Include_Any>
	{
		public required Include_Communication Include_Communication
		{
			protected get;
			init;
		}

		public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress
		{
			protected get;
			init;
		}

		public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailCommunication Input, QueryExtractorInputContext InputContext)
		{
			// A missing id or matter id is replaced with a generated data-loss value. It is
			// computed once, so all packets from this email share it.
			var CommunicationId = Input.Id ?? d.ExtractDataLoss.Generate();
			var MatterId = Input.MatterId ?? d.ExtractDataLoss.Generate();

			if (Include_Communication.IsEnabled())
			{
				var TextValue = Input.Body_Text;
				var HtmlValue = Input.Body_Html;

				var frame = new Frame<CommunicationPacket>();
				frame.Original.Id = CommunicationId;
				frame.Original.Kind = CommunicationPacketKind.Email;
				frame.Original.Subject = Input.Subject;
				frame.Original.Body.Html = HtmlValue;
				frame.Original.Body.Text = TextValue;
				// Local timestamps are given the configured target time zone before they are
				// stored.
				frame.Original.Date.From = Input.Date_Local.WithTimeZone(TargetTimeZone.Value);
				frame.Original.Created.At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
				// The creator is found by turning the primary staff member's initials into a user
				// id.
				frame.Original.Created.By = PolymorphicIds.FromUser(Initials_to_Id(Input.Primary_Staff_Initials));
				frame.Original.Updated.At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

				yield return frame.Create();
			}

			if (Include_CommunicationRelatedMatter.IsEnabled())
			{
				var frame = new Frame<CommunicationRelatedEntityPacket>();
				frame.Original.Id = CommunicationId;
				frame.Original.Communication.Id = CommunicationId;
				// The link is typed as a matter packet reference, even when the matter id was
				// generated above.
				frame.Original.RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);

				yield return frame.Create();
			}

			if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
			{
				// Each address field is paired with its role and a freshly generated participant
				// value. That value feeds the aggregate id below, so the same address under two
				// roles gets different id inputs.
				var X =new[] {
					(Participant: d.ExtractDataLoss.Generate(), Role : CommunicationParticipatingPacketRole.Sender, Input.From_Address),
					(Participant: d.ExtractDataLoss.Generate(), Role : CommunicationParticipatingPacketRole.To, Input.To_Address),
					(Participant: d.ExtractDataLoss.Generate(), Role : CommunicationParticipatingPacketRole.CC, Input.CC_Address),
					(Participant: d.ExtractDataLoss.Generate(), Role : CommunicationParticipatingPacketRole.Bcc, Input.BCC_Address)
				};

				foreach (var x in X)
				{
					foreach (var Email in x.Item3.Parse()
							.AsEmailAddresses()
							.GetValue()
							.DistinctBy(x => x.Address, StringComparer.InvariantCultureIgnoreCase)
							.ToList())
					{
						var frame = new Frame<CommunicationParticipatingEmailAddressPacket>();
						frame.Original.Id = Frame.AggregateId(CommunicationId, x.Participant, Email.Address);
						frame.Original.Role = x.Role;
						frame.Original.Communication.Id = CommunicationId;
						frame.Original.Participant.Email = Email.Address;

						yield return frame.Create();
					}
				}
			}
		}
	}
}
