/*
 * Turns each Communication record into as many as three kinds of output frames: the email itself,
 * its link to a matter, and one frame for each participant address parsed from the To, From, CC
 * and BCC fields. Each kind has its own include switch, so any of them can be turned off
 * separately. Frames come out lazily through an async enumerable in a fixed order: the
 * communication, then the matter link, then the participants. Every frame shares the record's Id,
 * and the link and participant frames point back to the communication by that Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents
{
    internal class CommunicationAgent : Agent<Communication, Include_Any>
    {
        public required Include_Communication Include_Communication { protected get; init; }
        public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
        public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
        /// <summary>
        /// Lookup from the record's matter reference code to matter entries; only the first entry's
        /// Id is used below.
        /// </summary>
        public required MatterCache_ByReferenceCode Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync (Communication Input, QueryExtractorInputContext InputContext)
        {
            // Stringified once so every frame built from this record carries the same key.
            string Id = $"{Input.Id}";

            if (Include_Communication.IsEnabled())
            {
                string Body = Input.Email_Body;

                // The body is stored as HTML, and the local date is given the target time zone
                // before it is stored.
                yield return new Frame<CommunicationPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = CommunicationPacketKind.Email,
                        Subject = Input.Subject,
                        Body = { Html = Body },
                        Date =
                        {
                            From = Input.Date_Local.WithTimeZone (TargetTimeZone.Value),
                        }
                    }
                }.Create ();
            }

            if (Include_CommunicationRelatedMatter.IsEnabled())
            {
                // If the lookup yields no entries, FirstOrDefault gives null and the interpolation
                // gives an empty string; CreateIfValid then decides whether the frame is emitted.
                string Matter_ReferenceCode = $"{Matters.ByIds[Input.Matter_ReferenceCode].FirstOrDefault()?.Id}";

                yield return new Frame<CommunicationRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Communication = { Id = Id },
                        RelatedTo = PolymorphicIds.From (Matter_ReferenceCode, MigrationDbContextTables.MatterPacket),
                    }
                }.CreateIfValid ();
            }

            if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
            {
                (string? AddressText, CommunicationParticipatingPacketRole Role)[] Roles =
                {
                    (Input.Email_To, CommunicationParticipatingPacketRole.AuthorTo),
                    (Input.Email_From, CommunicationParticipatingPacketRole.AuthorFrom),
                    (Input.Email_CC, CommunicationParticipatingPacketRole.AuthorCarbonCopy),
                    (Input.Email_BCC, CommunicationParticipatingPacketRole.AuthorBlindCarbonCopy),
                };

                foreach ((string? AddressText, CommunicationParticipatingPacketRole Role) in Roles)
                {
                    // A field that fails to parse produces no participant frames for its role.
                    if (MimeKit.MailboxAddresses.TryParse (AddressText, out List<MimeKit.MailboxAddress>? Addresses))
                        foreach ((int Index, MimeKit.MailboxAddress Address) in Addresses.WithIndexes())
                        {
                            // Combining role name and index gives a distinct id to each address in
                            // one field and to the same address appearing in two roles.
                            string Id2 = Frame.AggregateId (Id, $"{Role}", $"{Index}");

                            yield return new Frame<CommunicationParticipatingEmailAddressPacket>
                            {
                                Original =
                                {
                                    Id = Id2,
                                    Role = Role,
                                    DisplayOrder = Index,
                                    Communication = { Id = Id },
                                    Participant =
                                    {
                                        Email = Address.Address ?? string.Empty,
                                        Name = Address.Name ?? string.Empty,
                                    }
                                }
                            }.CreateIfValid ();
                        }
                }
            }
        }
    }
}
