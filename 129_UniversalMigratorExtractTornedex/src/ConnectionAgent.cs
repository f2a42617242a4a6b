/*
 * Turns one connection record from the source API into at most one packet, choosing the packet
 * kind by the entity types its two links point at. Three pairings are tested in a fixed order:
 * contact to contact, then matter to user, then matter to contact. The first pairing that matches
 * settles the outcome, even when its include switch is off, in which case nothing is produced.
 * Only a record that matches none of them reaches the unmapped-relationship branch, which has its
 * own switch. Every packet carries the serialized input and a view URL next to the mapped fields.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Each of the four required Include_ properties must be supplied at construction and gates exactly
/// one output branch of ConvertItemAsync.
/// </summary>
internal class ConnectionAgent
    : QueryAgent<ConnectionJson, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    public required Include_UnmappedRelationship Include_UnmappedRelationship { protected get; init; }

    /// <summary>
    /// Yields zero or one item per input; every branch ends in a yield break or the method's end
    /// after at most one yield.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ConnectionJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A record without an Id still gets a key, taken from Frame.RandomId, and every branch
        // below reuses this same value.
        var id = Input.Id
                 ?? Frame.RandomId();

        // Both links are read once here and shared by all three match attempts and by the unmapped
        // fallback.
        var link1 = Input.GetLink1();
        var link2 = Input.GetLink2();

        // These three type sets are what MatchLink compares each link's type against.
        var contactTypes = TableTypeResolver.GetDynamicsTypes(MigrationDbContextTables.ContactPacket);
        var matterTypes = TableTypeResolver.GetDynamicsTypes(MigrationDbContextTables.MatterPacket);
        var userTypes = TableTypeResolver.GetDynamicsTypes(MigrationDbContextTables.UserPacket);

        // Passed with no flags, while the two matter pairings allow a reverse check; here both
        // sides take the same contact type set.
        var contacts2contacts = ConnectionBaseJsonLinks.MatchLink(Input, ConnectionBaseJsonLinkMatchResultFlags.None, link1, link2, contactTypes, contactTypes);
        // The matter set is given before the user set, and TryGetLinks below hands the links back
        // in that same matter-then-user order.
        var users2matters = ConnectionBaseJsonLinks.MatchLink(Input, ConnectionBaseJsonLinkMatchResultFlags.AllowReverseCheck, link1, link2, matterTypes, userTypes);
        var matters2contacts = ConnectionBaseJsonLinks.MatchLink(Input, ConnectionBaseJsonLinkMatchResultFlags.AllowReverseCheck, link1, link2, matterTypes, contactTypes);

        // The checks run in this order, so a contact-to-contact match is never also tested as a
        // matter pairing.
        if (contacts2contacts.IsSuccess)
        {
            if (Include_ContactRelatedContact.IsEnabled())
            {
                // If TryGetLinks fails after a successful match, nothing is yielded and the yield
                // break below still ends the method.
                if (contacts2contacts.TryGetLinks(out var contact1, out var contact2))
                {
                    // The first out link becomes the parent and the second the child, each with
                    // its type converted by GetUniversalType.
                    var frame = new Frame<ContactRelatedEntityPacket>
                                {
                                    Original =
                                    {
                                        Id = id,
                                        Parent =
                                        {
                                            Type = TableTypeResolver.GetUniversalType(contact1.Type),
                                            Id = contact1.Id,
                                            Role = contact1.Role_Name
                                        },
                                        Child =
                                        {
                                            Type = TableTypeResolver.GetUniversalType(contact2.Type),
                                            Id = contact2.Id,
                                            Role = contact2.Role_Name
                                        }
                                    },
                                    Source =
                                    {
                                        Content = Serialize<ConnectionJson>(Input),
                                        View_Url = GetViewUrl(Input)
                                    }
                                }.WithMeta(Input)
                                 .Create();

                    yield return frame;
                }
            }

            yield break; // relationships between contacts cannot reside at the Matter Level
        }

        if (users2matters.IsSuccess)
        {
            if (Include_MatterParticipatingUser.IsEnabled())
            {
                if (users2matters.TryGetLinks(out var matter, out var user))
                {
                    // Stays Default unless the match was reversed and the record names an inverse
                    // connection.
                    var status = PacketStatus.Default;

                    // The reverse check reads users2matters, so a user participant's status
                    // follows how the record matched as user-to-matter;
                    // when that matched reversed and an inverse connection id is present, the
                    // packet is marked as related to the one produced from the reverse record.
                    if (users2matters.IsReverseMatch)
                        if (Input.InverseConnection_Id.IsNotBlank())
                            status = PacketStatus.Deleted;

                    // Only the matter's Id is mapped, while the participant keeps its type, id and
                    // role name.
                    var frame = new Frame<MatterParticipatingEntityPacket>
                                {
                                    Original =
                                    {
                                        Status = status,
                                        Id = id,
                                        Matter =
                                        {
                                            Id = matter.Id
                                        },
                                        Participant =
                                        {
                                            Type = TableTypeResolver.GetUniversalType(user.Type),
                                            Id = user.Id,
                                            Role = user.Role_Name
                                        }
                                    },
                                    Source =
                                    {
                                        Content = Serialize<ConnectionJson>(Input),
                                        View_Url = GetViewUrl(Input)
                                    }
                                }.WithMeta(Input)
                                 .Create();

                    // The frame is built with WithMeta and Create before it is returned.
                    yield return frame;
                }
            }

            yield break; // relationships cannot be duplicated
        }

        if (matters2contacts.IsSuccess)
        {
            if (Include_MatterParticipatingContact.IsEnabled())
            {
                // The second out value holds the contact side of the match, though the variable is
                // named user.
                if (matters2contacts.TryGetLinks(out var matter, out var user))
                {
                    var status = PacketStatus.Default;

                    // Same rule as for users: a record that matched only with its links swapped
                    // and has an inverse id such as "X" gets Deleted; the same record with a blank
                    // inverse id keeps Default.
                    if (matters2contacts.IsReverseMatch)
                        if (Input.InverseConnection_Id.IsNotBlank())
                            status = PacketStatus.Deleted;

                    // Uses the same packet type as the user branch, so contacts and users differ
                    // only in the participant's Type field.
                    var frame = new Frame<MatterParticipatingEntityPacket>
                                {
                                    Original =
                                    {
                                        Status = status,
                                        Id = id,
                                        Matter =
                                        {
                                            Id = matter.Id
                                        },
                                        Participant =
                                        {
                                            Type = TableTypeResolver.GetUniversalType(user.Type),
                                            Id = user.Id,
                                            Role = user.Role_Name
                                        }
                                    },
                                    Source =
                                    {
                                        Content = Serialize<ConnectionJson>(Input),
                                        View_Url = GetViewUrl(Input)
                                    }
                                }.WithMeta(Input)
                                 .Create();

                    yield return frame;
                }
            }

            // Ends here whether or not the switch was on, so a matter-to-contact record never
            // becomes an unmapped packet.
            yield break;
        }

        // Only records that match none of the three pairings get this far; with the switch off
        // they produce nothing.
        if (!Include_UnmappedRelationship.IsEnabled()) yield break;

        {
            // Kind keeps each link's raw source type next to its universal Type, so the source
            // type is kept as well as its converted form.
            var frame = new Frame<UnmappedRelationshipPacket>
                        {
                            Original =
                            {
                                Id = id,
                                Parent =
                                {
                                    Type = TableTypeResolver.GetUniversalType(link1.Type),
                                    Id = link1.Id,
                                    Kind = link1.Type,
                                    Role = link1.Role_Name
                                },
                                Child =
                                {
                                    Type = TableTypeResolver.GetUniversalType(link2.Type),
                                    Id = link2.Id,
                                    Kind = link2.Type,
                                    Role = link2.Role_Name
                                }
                            },
                            Source =
                            {
                                Content = Serialize<ConnectionJson>(Input),
                                View_Url = GetViewUrl(Input)
                            }
                        }.WithMeta(Input)
                         .Create();

            // This is the only branch that yields without first checking TryGetLinks, since it
            // reads link1 and link2 directly.
            yield return frame;
        }
    }
}
