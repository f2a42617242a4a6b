/*
 * Turns a legacy record's custom address fields into typed address frames, with at most one frame
 * per field. The public ParseAddressAsync walks the input in order and streams on whatever the
 * private overload yields for each field. That overload builds an id from the root id and the
 * field's index, then classifies the field's label with ParseName. It emits an email, web, phone
 * or social frame only when the field value is not blank and the include option for that kind is
 * enabled. Every frame gets the same parent reference and takes metadata from the parent record
 * and the target time zone before CreateIfValid.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    internal static partial class AdditionalAddressHelper
    {
        /// <summary>
        /// Flattens the per-field streams, so output order follows Input order and a field that
        /// yields nothing adds nothing. MyId is passed as the root from which each field's own id
        /// is built.
        /// </summary>
        public static async IAsyncEnumerable<Frame> ParseAddressAsync(
            IEnumerable<CustomAddressField> Input,
            string MyId,
            string ParentId,
            string ParentType,
            LegacyBase Parent,
            Target_TimeZone_Resolved TargetTimeZone,
            Include_ContactEmailAddress Include_ContactEmailAddress,
            Include_ContactWebAddress Include_ContactWebAddress,
            Include_ContactSocialAddress Include_ContactSocialAddress,
            Include_ContactPhoneNumber Include_ContactPhoneNumber)
        {
            foreach (var Value in Input)
            {
                await foreach (var output in ParseAddressAsync(Value, MyId, ParentId, ParentType, Parent, TargetTimeZone, Include_ContactEmailAddress, Include_ContactWebAddress, Include_ContactSocialAddress, Include_ContactPhoneNumber).DefaultAwait())
                {
                    yield return output;
                }
            }
        }

        private static async IAsyncEnumerable<Frame> ParseAddressAsync(
            CustomAddressField Value,
            string RootId,
            string ParentId,
            string ParentType,
            LegacyBase Parent,
            Target_TimeZone_Resolved TargetTimeZone,
            Include_ContactEmailAddress Include_ContactEmailAddress,
            Include_ContactWebAddress Include_ContactWebAddress,
            Include_ContactSocialAddress Include_ContactSocialAddress,
            Include_ContactPhoneNumber Include_ContactPhoneNumber)
        {
            // The id is computed before the blank check, but it is only used when a frame is
            // built.
            var MyId = Frame.AggregateId(RootId, Names.Index, $"{Value.Index}");
            // A field with a blank value produces no frame at all, whatever its label says.
            if (Value.Value.IsNotBlank())
            {
                // ParseName always assigns one of the four kinds, so a non-blank field is skipped
                // only when the include option for its kind is disabled.
                ParseName(Value.Name, out var Kind, out var Location, out var PhoneKind);
                if (Kind == AdditionalAddressKind.Email && Include_ContactEmailAddress.IsEnabled())
                {
                    var Output = new Frame<EmailAddressPacket>()
                    {
                        Original =
                        {
                            Id = MyId,
                            DisplayOrder = Value.Index,
                            Subject = Value.Name,
                            Location = Location,
                            Value = Value.Value,
                            Parent = PolymorphicIds.From(ParentId, ParentType),
                        }
                    }.WithMeta(Parent, TargetTimeZone).CreateIfValid();
                    yield return Output;
                }
                else if (Kind == AdditionalAddressKind.Web && Include_ContactWebAddress.IsEnabled())
                {
                    var Output = new Frame<WebAddressPacket>()
                    {
                        Original =
                        {
                            Id = MyId,
                            DisplayOrder = Value.Index,
                            Subject = Value.Name,
                            Location = Location,
                            Value = Value.Value,
                            Parent = PolymorphicIds.From(ParentId, ParentType),
                        }
                    }.WithMeta(Parent, TargetTimeZone).CreateIfValid();
                    yield return Output;
                }
                else if (Kind == AdditionalAddressKind.Phone && Include_ContactPhoneNumber.IsEnabled())
                {
                    // Only phone frames carry PhoneKind, which ParseName sets to Work or Mobile
                    // for every label it classifies as a phone.
                    var Output = new Frame<PhoneAddressPacket>()
                    {
                        Original =
                        {
                            Id = MyId,
                            Kind = PhoneKind,
                            DisplayOrder = Value.Index,
                            Subject = Value.Name,
                            Location = Location,
                            PhoneNumber = Value.Value,
                            Parent = PolymorphicIds.From(ParentId, ParentType),
                        }
                    }.WithMeta(Parent, TargetTimeZone).CreateIfValid();
                    yield return Output;
                }
                else if (Kind == AdditionalAddressKind.Social && Include_ContactSocialAddress.IsEnabled())
                {
                    // Social frames store the field value as Alias rather than Value, and labels
                    // that match no term set also end up here.
                    var Output = new Frame<SocialAddressPacket>()
                    {
                        Original =
                        {
                            Id = MyId,
                            DisplayOrder = Value.Index,
                            Subject = Value.Name,
                            Location = Location,
                            Alias = Value.Value,
                            Parent = PolymorphicIds.From(ParentId, ParentType),
                        }
                    }.WithMeta(Parent, TargetTimeZone).CreateIfValid();
                    yield return Output;
                }
            }
        }

        /// <summary>
        /// Location is parsed from the label independently of the kind checks below. The term sets
        /// are tested in a fixed order and the first match wins: work phone, mobile phone, social,
        /// email, web. For example, a label that matches both the social and the email terms
        /// becomes Social, and one that matches both phone sets becomes Work. PhoneKind keeps its
        /// default value for every kind except Phone.
        /// </summary>
        public static void ParseName(string Label, out AdditionalAddressKind Kind, out AddressPacketLocation Location, out PhoneAddressPacketKind PhoneKind)
        {
            PhoneKind = default;
            Location = AddressPacketLocations.Parse(Label);
            if (Label.AsText().Contains(PhoneWorkTerms))
            {
                Kind = AdditionalAddressKind.Phone;
                PhoneKind = PhoneAddressPacketKind.Work;
            }
            else if (Label.AsText().Contains(PhoneMobileTerms))
            {
                Kind = AdditionalAddressKind.Phone;
                PhoneKind = PhoneAddressPacketKind.Mobile;
            }
            else if (Label.AsText().Contains(SocialTerms))
            {
                Kind = AdditionalAddressKind.Social;
            }
            else if (Label.AsText().Contains(EmailTerms))
            {
                Kind = AdditionalAddressKind.Email;
            }
            else if (Label.AsText().Contains(WebTerms))
            {
                Kind = AdditionalAddressKind.Web;
            }
            else
            {
                // Unrecognised labels fall back to Social rather than being dropped.
                Kind = AdditionalAddressKind.Social;
            }
        }
    }
}
