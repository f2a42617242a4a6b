/*
 * Turns each MailChimp list member into a set of contact-related packets, and each packet kind is
 * emitted only when its include flag is enabled. Members come from the injected member cache
 * through GetItemsAsync, and ConvertItemAsync streams packets for each one. All packets share the
 * member id, and child packets point back to it through a polymorphic parent typed as the contact
 * table, so they can be tied to the contact packet.
 */
using MailChimp.Net.Models;

using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MailChimp.Agents;

internal class MemberAgent
	: Agent<Member, Include_Any>
{
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required MemberApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Member Input, QueryExtractorInputContext InputContext)
	{
		// The same id is the Id of the participation, contact, email, phone and address packets,
		// and it is also the parent id for the child packets.
		string InputId = GetMemberId(Input.Id);
		// Parent and participant links use the contact table name as their type, so they resolve
		// to the ContactPacket built below.
		string TypeName = MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(this.Include_ContactCategoryParticipatingContact))
			yield return
				new Frame<ContactCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = InputId,
						ContactCategory = { Id = GetListId(Input.ListId), },
						Participant =
						{
							Type = TypeName,
							Id = InputId,
						},
					},
				}.Create();

		if (FlagOptions.IsEnabled(this.Include_Contact))
		{
			// Takes the later of the opt-in and signup timestamps among those that parse. For
			// example, if only the signup time parses, that time is used. If neither parses,
			// FirstOrDefault returns default(DateTimeOffset).
			DateTimeOffset Updated =
				new[]
				{
					Input.TimestampOpt.Parse().AsDateTimeOffset().TryGetValue(),
					Input.TimestampSignup.Parse().AsDateTimeOffset().TryGetValue(),
				}
				.WhereIsNotNull()
				.OrderByDescending(x => x)
				.FirstOrDefault();

			yield return
				new Frame<ContactPacket>()
				{
					Original =
					{
						Id = InputId,
						Kind = ContactPacketKind.Person,
						FirstName = Input.GetFirstName(),
						LastName = Input.GetLastName(),
						Created = { At = Updated, },
						Updated = { At = Input.LastChanged.Parse().AsDateTimeOffset().TryGetValue(), },
					},
					Source = { Content = Serialize(Input), },
				}.Create();
		}

		if (FlagOptions.IsEnabled(this.Include_ContactEmailAddress))
			yield return
				new Frame<EmailAddressPacket>()
				{
					Original =
					{
						Id = InputId,
						IsPrimary = true,
						Value = Input.EmailAddress,
						Parent = PolymorphicIds.From(InputId, TypeName),
					},
				}.CreateIfValid();

		if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber))
			yield return
				new Frame<PhoneAddressPacket>()
				{
					Original =
					{
						Id = InputId,
						PhoneNumber = Input.GetPhone(),
						Parent = PolymorphicIds.From(InputId, TypeName),
					},
				}.CreateIfValid();

		if (FlagOptions.IsEnabled(this.Include_ContactPostalAddress))
		{
			(string Line1, string Line2, string City, string Region, string PostalCode, string Country) = Input.GetAddress();
			yield return
				new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = InputId,
						City = City,
						Region = Region,
						PostalCode = PostalCode,
						Country = Country,
						Parent = PolymorphicIds.From(InputId, TypeName),
					},
				}
				.WithStreets(Line1, Line2)
				.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(this.Include_TagRelatedContact))

			foreach (var ItemTag in Input.Tags.EmptyIfNull())
			{
				// Tag ids go through GetTagId, so this link names the tag in the same id form as
				// GetTagId.
				string TagId = GetTagId(ItemTag.Id);

				// The id joins the member id and the tag id, so each member-tag pair gets its own
				// link id.
				yield return
					new Frame<TagRelatedEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(InputId, TagId),
							Tag = { Id = TagId, },
							RelatedTo = PolymorphicIds.From(InputId, TypeName),
						},
					}.Create();
			}

		// Each (name, value) pair becomes one custom field value. A null company becomes an empty
		// string, and the definition id joins the contact table name with the field name.
		if (FlagOptions.IsEnabled(this.Include_ContactCustomFieldValue))
			foreach ((string Name, string Value) in
				new[]
				{
					(CustomFieldDefinitionPacketNames.Employer_Name, Input.GetCompany()),
				})
				yield return
					new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(InputId, Name),
							Value = Value ?? "",
							Parent = PolymorphicIds.From(InputId, TypeName),
							CustomFieldDefinition = { Id = Frame.AggregateId(TypeName, Name), },
						},
					}.CreateIfValid();
	}

	/// <summary>
	/// Members are read straight from the cache as an async sequence, and the token is not passed
	/// on.
	/// </summary>
	protected override IAsyncEnumerable<Member> GetItemsAsync(CancellationToken Token) => this.Cache;
}
