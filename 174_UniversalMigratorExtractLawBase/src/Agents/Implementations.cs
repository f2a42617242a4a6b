/*
 * Converts legacy LawBase rows into migration packets, one agent per source row type. Each agent's
 * GetItemsAsync reads the base row stream and may filter it, and ConvertItemAsync then yields the
 * packets built from each row. Contact rows feed two agents: one emits the contact and its address
 * packets, the other links the same contact to its matter. Both apply the same blank-name filter,
 * so every participation link points at a contact the other agent also processes. Practice-area
 * rows map one-to-one to practice-area packets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents
{
    #region Contacts

    /// <summary>
    /// Yields up to four packets per contact: the contact itself, then primary, secondary and
    /// custom addresses, each group gated by its own include option.
    /// </summary>
    internal class Page8_ContactAgent : Agent<Page8_Contact, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }

        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Page8_Contact Input, QueryExtractorInputContext InputContext)
        {
            string SourceId = Page8SourceId(Input.Id),
                SourceContainer = MigrationDbContextTables.ContactPacket;

            // The null-forgiving operator relies on GetItemsAsync dropping rows whose FullName is
            // blank.
            string Name = Input.FullName!; // NOT NULL.

            bool Is_Person = true;

            string FirstName = "",
                LastName = "",
                MiddleName = "";

            // When LName1 is blank, the three name parts stay empty strings, Is_Person stays true
            // and the kind becomes Client. When LName1 has text, FullName (not LName1) is split
            // into first, middle and last name, and the kind becomes Person.
            if (Input.LName1.IsNotBlank())
            {
                Storage.UserPacket.ParseName(Name, out FirstName, out MiddleName, out LastName);

                Is_Person = false;
            }

            if (FlagOptions.IsEnabled(Include_Contact))
            {
                var Yield = new ContactPacket
                {
                    Id = SourceId,

                    Kind = Is_Person
                        ? ContactPacketKind.Client
                        : ContactPacketKind.Person,

                    FullName = Name!,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                }.Create();

                yield return Yield;
            }

            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            {
                // Each address id combines the contact's source id with a fixed suffix (Primary,
                // Secondary, Custom), so one contact's three addresses get distinct ids. Parent
                // ties each address to the contact packet through the contact table name.
                var PostalAddress = new PostalAddressPacket
                {
                    Id = Frame.AggregateId(SourceId, "Primary"),

                    DisplayOrder = 1,

                    Location = AddressPacketLocation.Unspecified,

                    City = Input.Address1_City,

                    Region = Input.Address1_Region,

                    PostalCode = Input.Address1_PostalCode,

                    Parent = PolymorphicIds.From(SourceId, SourceContainer),
                }
                 .WithStreets([Input.Address1_Line1, Input.Address1_Line2])
                .CreateIfValid();

                // The result of CreateIfValid is yielded as it stands, without its own check.
                yield return PostalAddress!;
            }

            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            {
                var PostalAddress = new PostalAddressPacket
                {
                    Id = Frame.AggregateId(SourceId, "Secondary"),

                    DisplayOrder = 2,

                    Location = AddressPacketLocation.Unspecified,

                    City = Input.Address2_City,

                    Region = Input.Address2_Region,

                    PostalCode = Input.Address2_PostalCode,

                    Parent = PolymorphicIds.From(SourceId, SourceContainer),
                }
                 .WithStreets([Input.Address2_Line1, Input.Address2_Line2])
                .CreateIfValid();

                yield return PostalAddress!;
            }

            // The third address comes from a single all-lines field rather than separate parts,
            // with the label "Custom" and display order 3.
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            {
                // Arbitrary data.

                var PostalAddress = PostalAddressPacket.Create(SourceId,
                    SourceId,
                    Frame.AggregateId(SourceId, "Custom"),
                    "Custom",
                    AddressPacketLocation.Unspecified,
                    3,
                    Input.Address3_AllLines);

                yield return PostalAddress;
            }
        }

        /// <summary>
        /// Rows with a blank FullName are skipped before conversion.
        /// </summary>
        protected override IAsyncEnumerable<Page8_Contact> GetItemsAsync(CancellationToken Token) => base.GetItemsAsync(Token)
            .Where(x => x.FullName.IsNotBlank());
    }

    /// <summary>
    /// Emits one matter-participation packet per contact row, naming the contact as a participant
    /// with the role "Contact".
    /// </summary>
    internal class Page8_MatterParticipatingContactAgent : Agent<Page8_Contact, Include_MatterParticipatingContact>
    {
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Page8_Contact Input, QueryExtractorInputContext InputContext)
        {
            {
                // The packet id equals the contact's source id, and the participant id repeats it
                // with the contact table as type, so the link resolves to the packet from
                // Page8_ContactAgent.
                var Yield = new MatterParticipatingEntityPacket
                {
                    Id = Page8SourceId(Input.Id),

                    Matter = { Id = MatterSourceId(Input.MatterId) },

                    Participant = new()
                    {
                        Type = MigrationDbContextTables.ContactPacket,

                        Id = Page8SourceId(Input.Id),

                        Role = "Contact",
                    }
                }
                .Create();

                yield return Yield;
            }
        }

        /// <summary>
        /// Uses the same blank-name filter as Page8_ContactAgent, so no link is made for a contact
        /// that agent skipped.
        /// </summary>
        protected override IAsyncEnumerable<Page8_Contact> GetItemsAsync(CancellationToken Token) => base.GetItemsAsync(Token)
            .Where(x => x.FullName.IsNotBlank());
    }

    #endregion

    #region PracticeArea

    internal class TypeLaw_PracticeAreaAgent : Agent<TypeLaw_PracticeArea, Include_PracticeArea>
    {
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TypeLaw_PracticeArea Input, QueryExtractorInputContext InputContext)
        {
            var Source = Input;

            // A null Name falls back to "N/A"; for example, a row with no name yields
            // ReferenceCode and Subject both "N/A".
            string SourceId = TypeLawPracticeAreaSourceId(Source.Id),
                SourceCode = Source.Name ?? "N/A";

            PracticeAreaPacket Result = new()
            {
                Id = SourceId,

                ReferenceCode = SourceCode,

                Subject = SourceCode,
            };

            yield return Result.Create();
        }
    }

    #endregion
}
