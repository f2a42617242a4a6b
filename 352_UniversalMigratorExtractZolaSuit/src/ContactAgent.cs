/*
 * Turns each contact record read from the ZolaSuite contact detail cache into a stream of
 * migration frames: one for the contact itself and one for each related piece. The pieces are the
 * employer link, postal, web, phone, email and messenger addresses, notes, category membership and
 * a birth-date custom field. Each section runs only when its include switch is enabled, so callers
 * choose which tables are filled. The contact id from GetContactId is the shared key: child frames
 * either reuse it or combine it with their own source id, and they point back to it as parent with
 * the ContactPacket table type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

/// <summary>
/// Agent that reads ContactBaseJson items and yields untyped frame objects; the second type
/// argument is the include filter the base agent is keyed on.
/// </summary>
internal class ContactAgent : Agent<ContactBaseJson, Include_Any>
{
    /// <summary>
    /// Each include switch below gates one block in ConvertItemAsync; disabling one drops only that
    /// kind of frame, and the other blocks still run.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// Source of contacts, returned as-is by GetItemsAsync.
    /// </summary>
    public required ContactDetailApiCache Cache { protected get; init; }

    /// <summary>
    /// Yields frames in a fixed order: contact, relation, addresses, web, phone, email, social,
    /// note, category, custom fields. A contact that is neither a company nor a person still gets
    /// child frames but no ContactPacket.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactBaseJson Input, AgentContext InputContext)
    {
        // Used both as the contact's own packet Id and as the parent key of every child frame, so
        // all of them line up with the contact row.
        var Context = GetContactId(Input);

        // Table marker paired with the contact id in parent references and in the custom field
        // definition id.
        var Type = MigrationDbContextTables.ContactPacket;

        // Company and person records map to different packet kinds; the switch picks by runtime
        // type.
        if (Include_Contact.IsEnabled())
        {
            switch (Input)
            {
                case ContactCompanyJson Company:
                    {
                        // A company has only a single name, so it goes into FullName; a null
                        // CompanyName becomes an empty string.
                        yield return new Frame<ContactPacket>()
                        {
                            Original =
                            {
                                Id = Context,
                                Kind = ContactPacketKind.Business,
                                FullName = Company.CompanyName ?? String.Empty,
                            },

                            Source =
                            {
                                Content = Serialize(Input),
                                View_Url = GetViewUrl(Input)
                            }
                        }
                        .Create();
                        break;
                    }

                case ContactPersonJson Person:
                    {
                        // Prefix is interpolated rather than null-coalesced, which turns whatever
                        // type Prefix has into text; a null gives an empty string.
                        yield return new Frame<ContactPacket>()
                        {
                            Original =
                            {
                                Id = Context,
                                Kind = ContactPacketKind.Individual,
                                Prefix = $"{Person.Prefix}",
                                FirstName = Person.FirstName ?? String.Empty,
                                MiddleName = Person.MiddleName ?? String.Empty,
                                LastName = Person.LastName ?? String.Empty,
                                Suffix = Person.Suffix ?? String.Empty
                            },

                            Source =
                            {
                                Content = Serialize(Input),
                                View_Url = GetViewUrl(Input)
                            }
                        }
                        .Create();
                        break;
                    }
            }
        }

        // The property pattern matches only persons whose CompanyId is non-null. For example, a
        // person with CompanyId 42 yields a relation whose parent is "42" as Employer and whose
        // child is this contact as Employee. Companies never produce this frame.
        if (Include_ContactRelatedContact.IsEnabled() && Input is ContactPersonJson { CompanyId: { } CompanyId })
        {
            yield return new Frame<ContactRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Context,
                    Parent = { Type = Type, Id = $"{CompanyId}", Kind = ContactRelatedEntityPacketKind.Employer },
                    Child = { Type = Type, Id = Context, Kind = ContactRelatedEntityPacketKind.Employee }
                }
            }
                .CreateIfValid();
        }

        // EmptyIfNull lets a missing address list yield nothing instead of failing, and
        // WithIndexes supplies the position used as DisplayOrder.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            foreach (var (Index, Address) in (Input.AddressList).EmptyIfNull().WithIndexes())
            {
                // Unknown or unlisted address types fall back to Other rather than failing.
                var Location = Address.AddressType switch
                {
                    ContactAddressType.Shipping => AddressPacketLocation.Shipping,
                    ContactAddressType.Billing => AddressPacketLocation.Billing,
                    ContactAddressType.Physical => AddressPacketLocation.Physical,
                    _ => AddressPacketLocation.Other,
                };

                // Status uses IsDeleted == true, so a null flag counts as active. The Id combines
                // the contact id with the address id, which keeps addresses distinct across
                // contacts that share address ids.
                yield return new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Status = Address.IsDeleted == true ? PacketStatus.Removed : PacketStatus.Active,
                        Id = Frame.AggregateId(Context, $"{Address.Id}"),
                        DisplayOrder = Index,
                        Location = Location,
                        City = Address.City ?? String.Empty,
                        Region = Address.State ?? String.Empty,
                        PostalCode = Address.Zip ?? String.Empty,
                        Country = $"{Address.Country}",
                        Parent = PolymorphicIds.From(Context, Type)
                    },

                    Source =
                    {
                        Content = Serialize(Address),
                    }
                }
                .WithStreets([Address.Address1 ?? String.Empty, Address.Address2 ?? String.Empty])
                .Create();

            }
        }

        // Same list handling as addresses: a null list gives no frames, and the index becomes
        // DisplayOrder.
        if (Include_ContactWebAddress.IsEnabled())
        {
            foreach (var (Index, Website) in (Input.WebsiteList).EmptyIfNull().WithIndexes())
            {
                yield return new Frame<WebAddressPacket>()
                {
                    Original =
                    {
                        Status = Website.IsDeleted == true ? PacketStatus.Removed : PacketStatus.Active,
                        Id = Frame.AggregateId(Context, $"{Website.Id}"),
                        DisplayOrder = Index,
                        Value = Website.WebsiteAddress ?? String.Empty,
                        Parent = PolymorphicIds.From(Context, Type),
                    },

                    Source =
                    {
                        Content = Serialize(Website),
                    }
                }
                .Create();
            }
        }

        // Each phone becomes one frame; its location and kind come from the type mapping below.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            foreach (var (Index, Phone) in (Input.PhoneList).EmptyIfNull().WithIndexes())
            {
                // Any phone type outside the listed cases maps to Other location and Voice kind.
                var (Location, Kind) = Phone.PhoneType switch
                {
                    ContactPhoneType.Mobile => (AddressPacketLocation.Shipping, PhoneAddressPacketKind.Voice),

                    ContactPhoneType.Phone => (AddressPacketLocation.Billing, PhoneAddressPacketKind.Voice),
                    ContactPhoneType.Business => (AddressPacketLocation.Billing, PhoneAddressPacketKind.Voice),
                    ContactPhoneType.Office => (AddressPacketLocation.Mailing, PhoneAddressPacketKind.Voice),
                    ContactPhoneType.Home => (AddressPacketLocation.Billing, PhoneAddressPacketKind.Mobile),
                    ContactPhoneType.Fax => (AddressPacketLocation.Billing, PhoneAddressPacketKind.Fax),
                    ContactPhoneType.Direct => (AddressPacketLocation.Billing, PhoneAddressPacketKind.Voice),

                    _ => (AddressPacketLocation.Other, PhoneAddressPacketKind.Voice),
                };

                // IsPrimary is true only when the source flag is exactly true; false and null both
                // give false.
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Status = Phone.IsDeleted == true ? PacketStatus.Removed : PacketStatus.Active,
                        Id = Frame.AggregateId(Context, $"{Phone.Id}"),
                        Kind = Kind,
                        DisplayOrder = Index,
                        Subject = Phone.PhoneTypeName ?? String.Empty,
                        Location = Location,
                        IsPrimary = Phone.IsPrimary == true,
                        PhoneNumber = Phone.PhoneNumber ?? String.Empty,
                        Parent = PolymorphicIds.From(Context, Type),
                    },

                    Source =
                    {
                        Content = Serialize(Phone),
                    }
                }
                .Create();
            }
        }

        // A null email list yields no frames; otherwise one frame per email, in list order.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            foreach (var (Index, Email) in (Input.EmailList).EmptyIfNull().WithIndexes())
            {
                // A true flag gives (true, Physical); false or null fall to the discard case and
                // give (false, Other).
                var (IsPrimary, Location) = Email.IsPrimary switch
                {
                    true => (true, AddressPacketLocation.Physical),
                    _ => (false, AddressPacketLocation.Other),
                };

                yield return new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Status = Email.IsDeleted == true ? PacketStatus.Removed : PacketStatus.Active,
                        Id = Frame.AggregateId(Context, $"{Email.Id}"),
                        DisplayOrder = Index,
                        Location = Location,
                        IsPrimary = IsPrimary,
                        Value = Email.EmailAddress ?? String.Empty,
                        Parent = PolymorphicIds.From(Context, Type)
                    },

                    Source =
                    {
                        Content = Serialize(Email),
                    }
                }
                .Create();
            }
        }

        // Messenger entries carry no deleted flag here, so Status is not set on these frames.
        if (Include_ContactSocialAddress.IsEnabled())
        {
            foreach (var (Index, InstantMessenger) in (Input.ImList).EmptyIfNull().WithIndexes())
            {
                yield return new Frame<SocialAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Context, $"{InstantMessenger.Id}"),
                        DisplayOrder = Index,
                        Alias = InstantMessenger.Username ?? String.Empty,
                        Platform = InstantMessenger.MessengerTypeName ?? String.Empty,
                        Parent = PolymorphicIds.From(Context, Type)
                    },

                    Source =
                    {
                        Content = Serialize(InstantMessenger)
                    }
                }
                .Create();
            }
        }

        // At most one note per contact; its Id joins the constant "Comments" with the contact id
        // so it stays stable for each contact. CreateIfValid is used because Notes may be empty.
        if (Include_ContactNote.IsEnabled())
        {
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId("Comments", Context),
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(Context, Type),
                }
            }
            .CreateIfValid();
        }

        // The category source field differs by subtype: ContactType for persons and ContactTypeId
        // for companies.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Any other subtype gives null, which interpolates to an empty category id.
            var CategoryId = Input switch
            {
                ContactPersonJson Person => Person.ContactType,
                ContactCompanyJson Company => Company.ContactTypeId,
                _ => null,
            };

            // Uses CreateIfValid so a contact without a category need not become a frame.
            yield return new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Context,
                    ContactCategory = { Id = $"{CategoryId}" },
                    Participant = { Type = Type, Id = Context },
                }
            }
                .CreateIfValid();
        }

        // Only persons have custom field values here; companies produce none.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Recomputes the same id as Context for use as key and parent below.
            var C = GetContactId(Input);

            if (Input is ContactPersonJson X_Person)
            {
                // The array holds one (token, value) pair, so the loop yields one birth-date frame
                // per person. The birthday text is parsed, narrowed to a date and falls back to a
                // null DateOnly.
                foreach (var (Token, Value) in new (string, object)[] { (CustomFieldDefinitionPacketNames.Birth_Date, X_Person.Birthday.Parse().AsDateOnly().TryGetValue(default(DateOnly?))), })
                {
                    // The value Id combines contact and token, while the definition Id combines
                    // the table type and token, so every contact's birth date points to the same
                    // definition.
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(C, Token),
                            Value = CustomFieldValuePacket.StringValue(Value),
                            Parent = PolymorphicIds.From(C, Type),
                            CustomFieldDefinition = { Id = Frame.AggregateId(Type, Token) }
                        }
                    }
                        .CreateIfValid();
                }
            }
        }
    }

    /// <summary>
    /// The cancellation token is not forwarded; enumeration is whatever the cache itself provides.
    /// </summary>
    protected override IAsyncEnumerable<ContactBaseJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
