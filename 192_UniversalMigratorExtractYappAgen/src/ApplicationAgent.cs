/*
 * Turns one API response into migration packets: organizations, contacts with their employer links
 * and their email, web, phone and social addresses, calendar entry categories with their linked
 * entries, and calendar entries. The response's Data and Included objects are gathered into one
 * list. Distinct company names from the people in that list are emitted as organizations first.
 * Each object is then matched on its runtime type and turned into one or more Frame packets. Every
 * output group is gated by its own Include_* option, so turning one off drops only that packet
 * kind.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Yapp;
using UniversalMigrator.Common.Yapp.Caching;
using Strings;

namespace UniversalMigrator.Extract.Yapp.Agents;

/// <summary>
/// Input items are ResponseJson pages from GetItemsAsync, and each page is converted to a stream of
/// untyped packet objects.
/// </summary>
internal class ApplicationAgent : Agent<ResponseJson, Include_Any>
{
    /// <summary>
    /// Each required Include_* property is an option handed to FlagOptions.IsEnabled to decide
    /// whether one packet kind is produced; the same Include_Contact gate controls both
    /// organizations and person contacts.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }


    /// <summary>
    /// Cached API query that is returned as-is from GetItemsAsync, so it serves as the sequence of
    /// ResponseJson pages.
    /// </summary>
    public required ApplicationApiQuery Cache { protected get; init; }

    /// <summary>
    /// Lazily yields packets as they are built, so nothing is produced until the caller enumerates
    /// the result.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ResponseJson Group, QueryExtractorInputContext InputContext)
    {
        // Data and Included are each one DynamicJson object, so this list has at most two entries;
        // either may be null and is dropped just below.
        var source = new List<DynamicJson>
        {
            Group.Data,
            Group.Included,
        };

        var json = source
            .WhereIsNotNull()
            .ToList();

        // Organizations are emitted before any person, so the Employer links made later can point
        // at an organization Id from the same page.
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Companies are de-duplicated case-insensitively, so "Acme" and "ACME" give a single
            // organization, named by whichever spelling comes first.
            var grouped = json
                .OfType<PersonJson>()
                .Select(x => x.Attributes?.Company)
                .WhereIsNotBlank()
                .Distinct(StringComparer.InvariantCultureIgnoreCase)
                .ToList();

            foreach (var name in grouped)
            {
                // The organization Id is the upper-cased company name, for example "Acme Ltd"
                // becomes "ACME LTD"; the person branch upper-cases Company the same way to build
                // its Employer parent Id.
                yield return new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = name.ToUpperInvariant(),
                        Kind = ContactPacketKind.Organization,
                        FullName = name,
                    },
                }
                .Create();
            }
        }
        
        // Each object yields zero or more packets depending on its runtime type and the enabled
        // options.
        foreach (var entity in json)
        {
            // An object without an Id falls back to StringTable.GetString23(), so the packets it
            // produces all share that fallback Id.
            var id = entity.Id ?? StringTable.GetString23();

            // The contact table name is used as the Parent type of the email, web, phone and
            // social address packets built in the person branch.
            var tableName = MigrationDbContextTables.ContactPacket;

            switch (entity)
            {
                // The category packet and its participant links are gated separately, so links can
                // be emitted without the category itself and the reverse.
                case EventCategoryJson category:
                {
                    if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
                    {
                        yield return new Frame<CalendarEntryCategoryPacket>()
                        {
                            Original =
                            {
                                Id = id,
                                DisplayOrder = category.Attributes?.DisplayOrder,
                                Subject = category.Attributes?.Name ?? StringTable.GetString23(),
                            },
                            Source =
                            {
                                Content = Serialize(category),
                            },
                        }
                        .CreateIfValid();
                    }

                    if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry))
                    {
                        // Only schedule-item relationship entries whose Type text equals
                        // StringTable.GetString22() are kept; a missing Relationships,
                        // ScheduleItems or Data becomes an empty list, so such a category yields
                        // no links.
                        var participants = (category.Relationships
                            ?.ScheduleItems
                            ?.Data)
                            .EmptyIfNull()
                            .Where(x => x.Type.AsText().Equals(StringTable.GetString22()))
                            .ToList();

                        foreach (var participant in participants)
                        {
                            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId([id, participant.Id]),
                                    CalendarEntryCategory =
                                    {
                                        Id = id,
                                    },
                                    Participant =
                                    {
                                        Type = MigrationDbContextTables.CalendarEntryPacket,
                                        Id = participant.Id ?? StringTable.GetString23(),
                                    },
                                },
                            }
                            .CreateIfValid();
                        }
                    }


                    break;
                }
                // The guard sits on the case, so an EventJson whose option is off is not converted
                // here and is tested against the remaining cases instead.
                case EventJson calendarEntry when FlagOptions.IsEnabled(Include_CalendarEntry):
                {
                    // DateAndTime is parsed into a start and end, which become the entry's From
                    // and Till dates.
                    var dates = DynamicJsonDate.ParseRange(calendarEntry.Attributes?.DateAndTime);

                    yield return new Frame<CalendarEntryPacket>()
                    {
                        Original =
                        {
                            Id = id,
                            Subject = calendarEntry.Attributes?.Title ?? StringTable.GetString23(),
                            Description = TextMember.FromText($"{calendarEntry.Attributes?.Description}"),
                            Location = calendarEntry.Attributes?.Location ?? StringTable.GetString23(),
                            Date =
                            {
                                From = dates.Start,
                                Till = dates.End,
                            },
                        },
                        Source =
                        {
                            Content = Serialize(calendarEntry),
                        },
                    }
                    .CreateIfValid();

                    break;

                }
                // A person can yield a contact, an Employer link, one email, one web address, two
                // phone numbers and seven social addresses, each group under its own option.
                case PersonJson contact:
                {
                    if (FlagOptions.IsEnabled(Include_Contact))
                    {
                        // Blank name parts are skipped before the join, so a FirstName of "Ada"
                        // with no LastName gives a FullName of "Ada" rather than a name with a
                        // trailing space.
                        var fullName = new[] { contact.Attributes?.FirstName, contact.Attributes?.LastName }.WhereIsNotBlank().JoinSpace(1);
                        yield return new Frame<ContactPacket>()
                        {
                            Original =
                            {
                                Id = id,
                                Kind = ContactPacketKind.Person,
                                FullName = fullName,
                                FirstName = contact.Attributes?.FirstName ?? StringTable.GetString23(),
                                LastName = contact.Attributes?.LastName ?? StringTable.GetString23(),
                            },
                            Source =
                            {
                                Content = Serialize(contact),
                            },
                        }
                        .Create();
                    }

                    if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
                    {
                        // Upper-casing Company reproduces the organization Id built from the same
                        // company name. For example, "Acme Ltd" gives "ACME LTD", which links this
                        // person to that organization.
                        var name = contact.Attributes?.Company?.ToUpperInvariant() ?? StringTable.GetString23();

                        yield return new Frame<ContactRelatedEntityPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId([name, id]),
                                Parent =
                                {
                                    Id = name,
                                    Type = MigrationDbContextTables.ContactPacket,
                                    Kind = ContactRelatedEntityPacketKind.Employer,
                                },
                                Child =
                                {
                                    Id = id,
                                    Type = MigrationDbContextTables.ContactPacket,
                                    Kind = ContactRelatedEntityPacketKind.Employee,
                                    Role = contact.Attributes?.Title ?? StringTable.GetString23(),
                                },
                            },
                        }
                        .CreateIfValid();
                    }

                    if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
                    {
                        // Each entry is a subject, value, location and display order tuple, so
                        // more email kinds can be added as extra rows without changing the loop.
                        var addresses = new[]
                        {
                            (StringTable.GetString24(), value: contact.Attributes?.Email, AddressPacketLocation.Work, DisplayOrder: 1),
                        };
                        foreach (var (subject, value, location, DisplayOrder)  in addresses)
                        {
                            yield return new Frame<EmailAddressPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId([id, subject]),
                                    DisplayOrder = DisplayOrder,
                                    Subject = subject ?? StringTable.GetString23(),
                                    Location = location,
                                    Value = value ?? StringTable.GetString23(),
                                    Parent = PolymorphicIds.From(id, tableName),
                                },
                            }
                            .CreateIfValid();
                        }
                    }

                    if (FlagOptions.IsEnabled(Include_ContactWebAddress))
                    {
                        var addresses = new[]
                        {
                            (StringTable.GetString25(), contact.Attributes?.Website, AddressPacketLocation.Work, DisplayOrder: 1),
                        };
                        foreach (var (subject, value, location, DisplayOrder)  in addresses)
                        {
                            yield return new Frame<WebAddressPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId([id, subject]),
                                    DisplayOrder = DisplayOrder,
                                    Subject = subject ?? StringTable.GetString23(),
                                    Location = location,
                                    Value = value ?? StringTable.GetString23(),
                                    Parent = PolymorphicIds.From(id, tableName),
                                },
                            }
                            .CreateIfValid();
                        }
                    }

                    if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
                    {
                        // Work phone and mobile are two rows that differ by subject and location,
                        // so their combined Ids differ, and both use display order 1.
                        var addresses = new[]
                        {
                            (StringTable.GetString26(), value: contact.Attributes?.Phone, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, DisplayOrder: 1),
                            (StringTable.GetString27(), value: contact.Attributes?.Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, DisplayOrder: 1),
                        };
                        foreach (var (subject, value, location, kind, DisplayOrder)  in addresses)
                        {
                            yield return new Frame<PhoneAddressPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId([id, subject]),
                                    Kind = kind,
                                    DisplayOrder = DisplayOrder,
                                    Subject = subject ?? StringTable.GetString23(),
                                    Location = location,
                                    PhoneNumber = value ?? StringTable.GetString23(),
                                    Parent = PolymorphicIds.From(id, tableName),
                                },
                            }
                            .CreateIfValid();
                        }
                    }

                    if (FlagOptions.IsEnabled(Include_ContactSocialAddress))
                    {
                        // Seven platform and value pairs, one social address packet each; the
                        // platform value is used both as Subject and as Platform.
                        var socialAddresses = new[]
                        {
                            (SocialAddressPacketPlatforms.X, contact.Attributes?.Twitter),
                            (SocialAddressPacketPlatforms.Facebook, contact.Attributes?.FacebookUrl),
                            (SocialAddressPacketPlatforms.LinkedIn, contact.Attributes?.LinkedInUrl),
                            (SocialAddressPacketPlatforms.Instagram, contact.Attributes?.Instagram),
                            (SocialAddressPacketPlatforms.Pinterest, contact.Attributes?.Pinterest),
                            (SocialAddressPacketPlatforms.WhatsApp, contact.Attributes?.WhatsApp),
                            (SocialAddressPacketPlatforms.Spotify, contact.Attributes?.SpotifyUrl),
                        };
                        foreach (var address in socialAddresses)
                        {
                            // The tuple is split here rather than in the foreach header, and the
                            // two parts are used the same way as in the other address loops.
                            var (subject, alias) = address;
                            yield return new Frame<SocialAddressPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId([id, subject]),
                                    Subject = subject ?? StringTable.GetString23(),
                                    Alias = alias ?? StringTable.GetString23(),
                                    Platform = subject ?? StringTable.GetString23(),
                                    Parent = PolymorphicIds.From(id, tableName),
                                },
                            }
                            .CreateIfValid();
                        }
                    }

                    break;
                }
                // Objects of any other type produce no packets.
                default:
                    break;
            } 
        }
    }

    /// <summary>
    /// The cached query itself is the item source; no extra filtering or paging happens here.
    /// </summary>
    protected override IAsyncEnumerable<ResponseJson> GetItemsAsync(CancellationToken Token) => Cache;
}
