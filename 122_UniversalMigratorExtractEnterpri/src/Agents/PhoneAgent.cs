/*
 * Turns each legacy Phone record into at most one PhoneAddressPacket frame. A label is found
 * through two lookups in the shared EntityCache, then parsed into the packet's location and kind.
 * Area code and number are merged into one string, and the frame is only yielded when the
 * contact-phone include option is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents
{
    class PhoneAgent
        : Agent<
            Phone,
            Include_Any
        >
    {
        /// <summary>
        /// Required at construction; the protected getter keeps it readable only inside the agent
        /// and subclasses.
        /// </summary>
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber
        {
            protected get;
            init;
        }

        public required EntityCache Cache
        {
            protected get;
            init;
        }

        /// <summary>
        /// Follows two cache hops: the entity with the phone's id supplies a MemberId, and that
        /// member's Value1 is the label.
        /// </summary>
        public string GetPhoneLabel(
            long Input
        )
        {
            // Kept as the result when an entity is missing, MemberId is null or Value1 is not a
            // string.
            string Result = nameof(PhoneLabel.Unknown);

            if(this.Cache.ById.TryGetValue(Input)?.MemberId is long ValueId)
            {
                if(this.Cache.ById.TryGetValue(ValueId)?.Value1 is string Value)
                {
                    Result = Value;
                }
            }

            return Result;
        }

        protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(
            Phone Input,
            QueryExtractorInputContext InputContext
        )
        {
            // The packet id is the phone's own id as text, while Parent links to its contact.
            string PacketId = $"{Input.Id}";

            string? Label = nameof(PhoneLabel.Unknown);
            AddressPacketLocation Location = default;
            PhoneAddressPacketKind Kind = default;

            Label = this.GetPhoneLabel(Input.Id);

            if(Label is string LabelString)
            {
                Location = AddressPacketLocations.Parse(LabelString);
                Kind = PhoneAddressPacketKinds.Parse(LabelString);
            }

            // Blank parts are dropped before joining, so a missing area code leaves just the
            // number.
            string PhoneNumber = new string?[]
            {
                Input.AreaCode,
                Input.PhoneNumber
            }.WhereIsNotBlank().JoinDash();

            // When disabled, nothing is yielded for this phone, though the label lookup has
            // already run.
            if(this.Include_ContactPhoneNumber.IsEnabled())
            {
                Frame<PhoneAddressPacket> C = new Frame<PhoneAddressPacket>()
                {
                    Original = new()
                    {
                        Id = PacketId,
                        Kind = Kind,
                        Subject = Label 
                            ?? nameof(PhoneLabel.Unknown),
                        Location = Location,
                        PhoneNumber = PhoneNumber,
                        Extension =    Input.Ext,
                        Parent = PolymorphicIds.FromContact(
                            $"{Input.ContactId}"
                        )
                    }
                }.WithMeta(
                    Input,
                    this.TargetTimeZone
                ).Create();

                yield return C;
            }
        }
    }

    /// <summary>
    /// Maps long ids to Entity rows; all behavior comes from the base dictionary.
    /// </summary>
    class EntityCache
        : LegacyDatabaseDictionary<
            LegacyDatabase,
            long,
            Entity
        >
    {

    }
}
