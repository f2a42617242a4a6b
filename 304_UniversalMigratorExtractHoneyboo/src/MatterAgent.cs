/*
 * Converts each cached matter into a matter packet, one tag link per tag and three custom field
 * values, each group gated by its own include option and yielded in that order. The matter id and
 * the matter packet table name act as the parent reference for both the tag links and the custom
 * field values. Practice area and referral source are found by looking up the event type and the
 * lead source in injected caches and taking the first match's id. GetItemsAsync streams matters
 * directly from the injected query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Models;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Extract.Honeybook.Runtime;

namespace UniversalMigrator.Extract.Honeybook.Agents
{
    internal class MatterAgent : Agent<MatterJson, Include_Any>
    {
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
        {
            // A missing matter id falls back to FallbackString, which then also feeds every id
            // derived below.
            string ParentId
                = Input.Id ?? FallbackString;
            // When the lookup for the event type returns several entries, the first one's id is
            // used; an empty result or a null id gives FallbackString.
            string? MatterPracticeAreaId = PracticeAreaCache
                .ByIds[Input.Event?.Event_Type]
                .FirstOrDefault()
                ?.Id
                ?? FallbackString;
            string ParentExtractor
                = MigrationDbContextTables.MatterPacket;


            if (FlagOptions.IsEnabled(Include_Matter))
            {
                // When Active_State is null the status is left at its default. True maps to Active
                // and false maps to Closed.
                PacketStatus Status = default;
                if (Input.Active_State is { } IsActiveState)
                    Status = IsActiveState ? PacketStatus.Active : PacketStatus.Closed;

                Frame<MatterPacket> Frame
                    = new Frame<MatterPacket>()
                    {
                        Original =
                        {
                            Status = Status,

                            Id = ParentId,
                            Subject = Input.Event?.Event_Name ?? FallbackString,
                            Description = Input.Event?.Event_Details ?? FallbackString,

                            Date_Opened = Input.Event?.Event_Date.WithTimeZone(),

                            PracticeArea = { Id = MatterPracticeAreaId ?? FallbackString },

                            Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Creator_Id ?? FallbackString) },
                        },

                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input),
                        },
                    }
                    .Create();
                yield return Frame;
            }

            // Each tag yields its own link packet whose id combines the tag id and the matter id,
            // so the same tag on two matters gives two distinct links; a null Tags list yields no
            // links.
            if (FlagOptions.IsEnabled(Include_TagRelatedMatter))
            {
                if (Input.Tags is { } Tags)
                {
                    foreach (JsonBase Tag in Tags)
                    {
                        Frame<TagRelatedEntityPacket> TagFrame
                            = new Frame<TagRelatedEntityPacket>()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId(Tag.Id!, ParentId),

                                    Tag = { Id = Tag.Id },
                                    RelatedTo = PolymorphicIds.From(ParentId, ParentExtractor),
                                },
                            }
                            .CreateIfValid();
                        yield return TagFrame;
                    }
                }
            }

            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            {
                // The lead source is mapped to a referral source id the same way the practice area
                // is, falling back to FallbackString when nothing matches.
                string ReferralSource
                    = ReferralSourceCache
                    .ByIds[Input.Event?.Lead_Source]
                    .FirstOrDefault()
                    ?.Id
                    ?? FallbackString;

                (string Label, string? DirectValue)[] CustomFieldsToConsider =
                    [
                        (CustomFieldDefinitionPacketNames.Location, Input.Event?.Event_Location ?? FallbackString),
                        (CustomFieldDefinitionPacketNames.Referral_Source, Frame.AggregateId(ReferralSource, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source)),
                        (Custom_Matter_Budget, CustomFieldValuePacket.StringValue(Input.Event?.Event_Budget)),
                    ];
                // The three entries carry the location text, a referral value built from the
                // matched referral source id, the matter table name and the label, and the budget
                // converted to a string.
                foreach ((string Label, string? DirectValue) in CustomFieldsToConsider)
                {
                    // The definition id depends only on the table name and the label, so every
                    // matter points at the same three definitions, while the value id adds the
                    // matter id to stay unique per matter.
                    string CustomFieldId = Frame.AggregateId(ParentExtractor, Label);
                    Frame<CustomFieldValuePacket> CustomFieldValueFrame
                        = new Frame<CustomFieldValuePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(ParentId, CustomFieldId),
                                Value = DirectValue,

                                Parent = PolymorphicIds.From(ParentId, ParentExtractor),

                                CustomFieldDefinition = { Id = CustomFieldId },
                            },
                        }
                        .CreateIfValid();
                    yield return CustomFieldValueFrame;
                }
            }
        }

        protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
            => Cache;

        /// <summary>
        /// Each include option gates one group of packets in ConvertItemAsync, and every dependency
        /// here is required and set once at construction.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_TagRelatedMatter Include_TagRelatedMatter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required MatterApiQuery Cache { protected get; init; }
        public required ProjectTypeApiCache_ByLabel PracticeAreaCache { protected get; init; }
        public required ReferralSourceApiCache_ByLabel ReferralSourceCache { protected get; init; }
    }
}
