/*
 * Turns one legacy postal mail record into migration frames, with each group behind its own
 * include switch: the postal-mail communication, a link to its matter, four phone-number rows and
 * two postal-address rows. Every frame shares the record's Id as communicationId. The phone and
 * address rows hang off the communication through parentTableName. Unlike the phone agent, the id
 * is taken as is with no generated fallback, and every frame after the communication is built with
 * CreateIfValid rather than Create. Frames are yielded lazily in that order.
 */
namespace UniversalMigrator.Extract.TimeMatters.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

class PostalMailCommunicationAgent : Agent<PostalMailCommunication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalMailCommunication Input, QueryExtractorInputContext InputContext)
    {
        string communicationId = Input.Id;
        // Table name of the communication, used as the parent of every phone and address row
        // below.
        string parentTableName = MigrationDbContextTables.CommunicationPacket;

        if (Include_Communication.IsEnabled())
        {
            var timeZone = this.TargetTimeZone.Value;
            string clientMatterNumber = Input.Description;

            // Date.From takes the first non-null of Sent, Received and Date. For example, a letter
            // with no sent time but a received time is dated by its received time. No Created.By
            // is set for postal mail.
            yield return new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = communicationId,
                    Kind = CommunicationPacketKind.PostalMail,
                    Subject = Input.Subject,
                    Body =
                    {
                        Text = clientMatterNumber
                    },
                    Date =
                    {
                        From = (Input.Sent_Local ?? Input.Received_Local ?? Input.Date_Local).WithTimeZone(timeZone)
                    },
                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(timeZone)
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(timeZone)
                    }
                }
            }.Create();
        }

        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            string matterId = Input.MatterId;
            string parentEntityTableName = MigrationDbContextTables.MatterPacket;
            // The link frame takes communicationId as its own Id and points at the record's matter
            // in the matter table.
            yield return new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = communicationId,
                    Communication = { Id = communicationId },
                    RelatedTo = PolymorphicIds.From(matterId, parentEntityTableName)
                }
            }.CreateIfValid();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Four entries: two sender numbers and two recipient numbers. Their type and location
            // are fresh ids from their generators, not values read from the record.
            var phones = new[]
            {
                (
                    Type: Data.ContactPhoneNumberType.NewId(),
                    Location: Data.ContactPhoneNumberLocation.NewId(),
                    Number: Input.From_Phone1
                ),
                (
                    Type: Data.ContactPhoneNumberType.NewId(),
                    Location: Data.ContactPhoneNumberLocation.NewId(),
                    Number: Input.From_Phone2
                ),
                (
                    Type: Data.ContactPhoneNumberType.NewId(),
                    Location: Data.ContactPhoneNumberLocation.NewId(),
                    Number: Input.To_Phone1
                ),
                (
                    Type: Data.ContactPhoneNumberType.NewId(),
                    Location: Data.ContactPhoneNumberLocation.NewId(),
                    Number: Input.To_Phone2
                ),
            };
            foreach (var phone in phones)
            {
                // The Id combines communicationId with the entry's type and location ids. The
                // location id is also written as Subject, and Kind is always Anything.
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, phone.Type,
                            phone.Location),
                        Kind = PhoneAddressPacketKind.Anything,
                        Subject = phone.Location,
                        PhoneNumber = phone.Number,
                        Parent = PolymorphicIds.From(communicationId, parentTableName)
                    }
                }.CreateIfValid();
            }
        }
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // After Type and Location, the loop reads the members positionally as Item3 to Item8:
            // company, street 1, street 2, city, region, postal code. Location holds the sender's
            // or recipient's name.
            var streets = new[]
            {
                (
                    Type: Data.ContactPostalAddressType.NewId(),
                    Location: Input.From_Name,
                    Input.From_Company,
                    Input.From_Address_Street1,
                    Input.From_Address_Street2,
                    Input.From_Address_City,
                    Input.From_Address_Region,
                    Input.From_Address_PostalCode
                ),
                (
                    Type: Data.ContactPostalAddressType.NewId(),
                    Location: Input.To_Name,
                    Input.To_Company,
                    Input.To_Address_Street1,
                    Input.To_Address_Street2,
                    Input.To_Address_City,
                    Input.To_Address_Region,
                    Input.To_Address_PostalCode
                ),
            };
            foreach (var street in streets)
            {
                // Both street lines go in together as one array through WithStreets rather than as
                // separate fields.
                var streetAddresses = new[] { street.Item4, street.Item5 };
                // AttentionTo comes from Item2, the sender's or recipient's name. The Id combines
                // communicationId with the freshly generated address type id.
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, street.Type),
                        AttentionTo = street.Item2,
                        City = street.Item6,
                        Region = street.Item7,
                        PostalCode = street.Item8,
                        Parent = PolymorphicIds.From(communicationId, parentTableName)
                    }
                }.WithStreets(streetAddresses).CreateIfValid();
            }
        }
    }
}
