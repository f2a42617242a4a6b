/*
 * Turns one MerusCase communication item into migration packets: the email itself, a link for each
 * attachment, a link to its matter, and one record per participating address. Each packet kind is
 * gated by its own include switch, and IsEnabled reports whether any of the four is on. Nothing is
 * yielded when the item has no Message. Participants are gathered first from the raw sender and
 * recipient headers, then from the item's recipient list, into a case-insensitive map keyed by
 * email. QuickContact merges their names and roles before one packet per address is emitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MimeKit;
using Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Parameters;
using UniversalMigrator.Builder;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;



internal class AgentExtensions_Communications
{
	public required Include_Communication Include_Communication { protected get; init; }

	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }



	public bool IsEnabled()
	{
		return Include_Communication.IsEnabled()
		|| Include_CommunicationRelatedDocumentFile.IsEnabled()
		|| Include_CommunicationRelatedMatter.IsEnabled()
		|| Include_CommunicationParticipatingEmailAddress.IsEnabled()
		;
	}



	public async IAsyncEnumerable<object> ConvertItemAsync(string Id, CommunicationItemJson Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Header.Message is { } content)
		{
			if (Include_Communication.IsEnabled())
			{
				var body = content.Body ?? VALUES.Static_.Nothing;

				var frame = new Frame<CommunicationPacket>();

				frame.Original.Id = Id;

				frame.Original.Kind = CommunicationPacketKind.Email;

				frame.Original.Subject = content.Subject ?? VALUES.Static_.Nothing;

				frame.Original.Body.Html = body;

				frame.Original.ConversationId = content.Thread_Uuid ?? VALUES.Static_.Nothing;
				frame.Original.ConversationItemId = content.Id ?? VALUES.Static_.Nothing;
				frame.Original.Date.From = content.Date_Sent;
				frame.Original.Created.By = PolymorphicIds.FromUser($"{content.User_Id}");

				// The stored source is the whole item, not just its message.
				frame.Source.Content = AgentExtensions.Serialize(Header);

				yield return frame.Create();
			}

			if (Include_CommunicationRelatedDocumentFile.IsEnabled())
			{
				// Only each attachment's key is used, as the document id; a null attachment list
				// yields no links.
				foreach (var (attachment_id, _) in content.Attachments.EmptyIfNull())
				{
					var frame = new Frame<CommunicationRelatedDocumentFilePacket>();

					// Combining the communication id with the attachment id keeps link ids
					// distinct when messages share an attachment.
					frame.Original.Id = Frame.AggregateId(Id, attachment_id);

					frame.Original.Communication.Id = Id;
					frame.Original.Communication.Kind = CommunicationRelatedDocumentFilePacketKind.Email;

					frame.Original.DocumentFile.Id = attachment_id ?? VALUES.Static_.Nothing;
					frame.Original.DocumentFile.Kind = CommunicationRelatedDocumentFilePacketKind.Attachment;

					yield return frame.Create();
				}
			}

			if (Include_CommunicationRelatedMatter.IsEnabled())
			{
				// A null Case_File_Id interpolates to an empty string; unlike the other packets,
				// this one goes through CreateIfValid.
				var related_value = $"{content.Case_File_Id}";
				var related_key = MigrationDbContextTables.MatterPacket;

				var frame = new Frame<CommunicationRelatedEntityPacket>();

				frame.Original.Id = Id;
				frame.Original.Communication.Id = Id;
				frame.Original.RelatedTo = PolymorphicIds.From(related_value, related_key);

				yield return frame.CreateIfValid();
			}

			if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
			{
				var all_quick_people = new Dictionary<string, QuickContact>(StringComparer.InvariantCultureIgnoreCase);

				// Order matters because Update always overwrites the role here. An address in both
				// the sender and To headers ends as To, and the recipient list processed
				// afterwards overrides the header roles again.
				foreach (var (address, role) in new[]
				{
					(content.Sender_Header, CommunicationParticipatingPacketRole.Sender),
					(content.Recipient_Header_To, CommunicationParticipatingPacketRole.To),
					(content.Recipient_Header_Cc, CommunicationParticipatingPacketRole.Cc),
					(content.Recipient_Header_Bcc, CommunicationParticipatingPacketRole.Bcc),
				})
				{
					// Blank headers and headers that MimeKit cannot parse add no one.
					if (address.IsNotBlank() && MailboxAddresses.TryParse(address, out var people_from_header))
					{
						foreach (var person_from_header in people_from_header)
						{
							QuickContact_(person_from_header.Address, all_quick_people)
								.Update(person_from_header.Name, role)
								;
						}

					}
				}

				foreach (var (email, person) in Header.Recipient.EmptyIfNull())
				{
					var contact_name = person.Display;

					// When the display text parses as an address, its parsed name is preferred; if
					// that name is blank, the raw display text is kept.
					if (InternetAddress.TryParse(contact_name, out var address))
					{
						contact_name = new[]
						{
							address.Name,
							contact_name,
						}
						.WhereIsNotBlank()
						.Coalesce()!;
					}

					// Matching is exact and case-sensitive, so any other value, including
					// lowercase to, maps to Unknown, which still overwrites an earlier header
					// role.
					var contact_role = person.Disposition switch
					{
						"To" => CommunicationParticipatingPacketRole.To,
						"Cc" => CommunicationParticipatingPacketRole.Cc,
						"Bcc" => CommunicationParticipatingPacketRole.Bcc,
						_ => CommunicationParticipatingPacketRole.Unknown,
					};

					QuickContact_(email, all_quick_people)
						.Update(contact_name, contact_role)
						;
				}

				foreach (var people in all_quick_people.Values)
				{
					var frame = new Frame<CommunicationParticipatingEmailAddressPacket>();

					// The email part uses the casing first seen for that address.
					frame.Original.Id = Frame.AggregateId(Id, people.Email);

					frame.Original.Role = people.Role;

					frame.Original.Communication.Id = Id;

					frame.Original.Participant.Email = people.Email ?? VALUES.Static_.Nothing;
					frame.Original.Participant.Name = people.Name ?? VALUES.Static_.Nothing;

					yield return frame.Create();
				}
			}
		}
	}

	/// <summary>
	/// Collects one participant while headers and recipients are merged; it lives only within one
	/// ConvertItemAsync call.
	/// </summary>
	class QuickContact
		: DisplayClass
	{
		public string? Name { get; set; }
		public string? Email { get; set; }
		public CommunicationParticipatingPacketRole Role { get; set; }


		public void Update(string? Name, CommunicationParticipatingPacketRole? Type)
		{
			// Keeps the longer non-blank name: an existing Bo and a new Bob Li give Bob Li. On
			// equal length the new name wins because the sort is stable, and if both are blank the
			// name becomes null.
			this.Name = new[]
			{
				Name,
				this.Name,
			}
			.WhereIsNotBlank()
			.OrderByDescending(x => x.Length)
			.FirstOrDefault()
			;

			// A null role leaves the current role unchanged.
			Role = Type ?? Role;
		}


		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Role)
				.Data.Add(Email)
				.Type.Add(Name)
				;
		}
	}

	/// <summary>
	/// Gets or adds the contact for an address; because the map ignores case, the stored Email
	/// keeps the first casing seen.
	/// </summary>
	static QuickContact QuickContact_(string Email, Dictionary<string, QuickContact> People)
	{
		QuickContact output;

		if (People.TryGetValue(Email, out var input))
		{
			output = input;
		}
		else
		{

			output = new QuickContact
			{
				Email = Email,
			};

			People[Email] = output;
		}

		return output;
	}
}
