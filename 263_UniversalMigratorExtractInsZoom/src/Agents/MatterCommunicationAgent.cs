/*
 * Turns one legacy matter communication record into migration packets, each part switched on or
 * off by its own include flag. The communication id is computed once and reused as the key linking
 * every packet back to the communication. The order is fixed: the email communication first, then
 * its link to the matter, then the sender, To, Bcc and Cc addresses, and last the sending user. A
 * packet is yielded only when CreateIfValid returns a non-null result, so a flag can be on and
 * still produce nothing for a record.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

/// <summary>
/// The four required flags are set at construction and read only by ConvertItemAsync; each guards
/// one independent block, so any mix of them can be enabled.
/// </summary>
internal class MatterCommunicationAgent : Agent<MatterCommunication, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_Communication Include_Communication { protected get; init; }

    public required UniversalMigrator.Agents.Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    public required UniversalMigrator.Agents.Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    public required UniversalMigrator.Agents.Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCommunication Input, QueryExtractorInputContext InputContext)
    {
        // Every packet below is keyed on this id, either directly or combined with other parts
        // through Frame.AggregateId.
        var Id = GetMatterCommunicationId(Input.Id);

        if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Communication))
        {
            // Deletion is inferred from the deleted date alone: a null date gives Active, and any
            // date, even one in the future, gives Deleted.
            var Status = Input.Date_Deleted == null ? PacketStatus.Active : PacketStatus.Deleted;

            // The plain-text body is the description followed by the signature, with null or empty
            // parts dropped first; a description "Hi" with an empty signature gives just "Hi", and
            // two empty parts give an empty join.
            var TextBody = new[] {
                Input.Description,
                Input.Description_Signature,
            }.WhereIsNotNullOrEmpty().JoinLine();

            var Content = new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Kind = CommunicationPacketKind.Email,
                    Subject = Input.Subject,
                    Body =
                    {
                        Html = Input.Description_HTML,
                        Text = TextBody
                    },
                    Date =
                    {
                        From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
                    },
                    Deleted =
                    {
                        At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value),
                    }
                }
            };

            // Only this packet and the applicant packet get WithMeta with the source record and
            // target time zone; the link and participant packets below go straight to
            // CreateIfValid.
            if (Content.WithMeta(Input, TargetTimeZone).CreateIfValid() is { } Output)
            {
                yield return Output;
            }
        }

        if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
        {
            // The link id is built from both the communication and matter ids, and RelatedTo names
            // the matter packet table, so the target is resolved as a matter rather than another
            // entity type.
            var MatterId = GetMatterId(Input.Matter_Id);

            var Content = new Frame<CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(Id, MatterId),
                    Communication =
                    {
                        Id = Id
                    },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                }
            };

            if (Content.CreateIfValid() is { } Output)
            {
                yield return Output;
            }
        }

        // One block produces a packet per address: a single sender, then one per entry in each of
        // the To, Bcc and Cc lists.
        if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CommunicationParticipatingEmailAddress))
        {
            {
                var Content = new Frame<CommunicationParticipatingEmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.From}"),
                        Role = CommunicationParticipatingPacketRole.From,
                        Communication =
                        {
                               Id = Id,
                        },
                        Participant =
                        {
                            Email = Input.From_Email,
                            Name = Input.From_Name,
                        }
                    }
                };

                if (Content.CreateIfValid() is { } Output)
                {
                    yield return Output;
                }
            }

            // Each recipient id adds the address to the communication id and role, so the same
            // address can appear under To, Cc and Bcc without the ids clashing; an empty list
            // yields nothing.
            foreach (var Email in Input.To)
            {
                var Content = new Frame<CommunicationParticipatingEmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.To}", Email),
                        Role = CommunicationParticipatingPacketRole.To,
                        Communication =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                           Email = Email
                        }
                    }
                };

                if (Content.CreateIfValid() is { } Output)
                {
                    yield return Output;
                }
            }

            // Bcc addresses come out before Cc addresses, reversing the order of the two lines
            // that follow.
            foreach (var Email in Input.To_BCC_Email)
            {
                var Content = new Frame<CommunicationParticipatingEmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.Bcc}", Email),
                        Role = CommunicationParticipatingPacketRole.Bcc,
                        Communication =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                           Email = Email,
                        }
                    }
                };

                if (Content.CreateIfValid() is { } Output)
                {
                    yield return Output;
                }
            }

            foreach (var Email in Input.To_CC_Email)
            {
                var Content = new Frame<CommunicationParticipatingEmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.Cc}", Email),
                        Role = CommunicationParticipatingPacketRole.Cc,
                        Communication =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                           Email = Email
                        }
                    }
                };

                if (Content.CreateIfValid() is { } Output)
                {
                    yield return Output;
                }
            }
        }

        if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
        {
            // This packet reuses the communication id as its own id, so each communication can
            // have at most one participating user, the sender, typed as a user packet.
            var Content = new Frame<CommunicationParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Id,
                    Communication =
                    {
                        Id = Id
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = AgentExtensions.GetUserId(Input.From_User_Id),
                    }
                }
            };

            if (Content.CreateIfValid() is { } Output)
            {
                yield return Output;
            }
        }
    }
}
