/*
 * Turns each referral source from a cached query into a custom-field preset tied to the Contact's
 * Referral Source field definition. GetItemsAsync supplies items from Cache, and ConvertItemAsync
 * yields at most one preset frame per item, and only while the preset flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Extract.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents
{
    /// <summary>
    /// Creates one <see cref="CustomFieldPresetPacket"/> per referral source. The preset wraps
    /// the Contact's built-in <c>Referral Source</c> field.
    /// </summary>
    internal class CustomFieldPicklistOptionAgent_ReferralSource
        : Agent<ReferralSourceJson, Include_Any>
    {
        /// <summary>
        /// Read for each item in ConvertItemAsync; unless it is enabled, items produce no output.
        /// </summary>
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

        public required UniversalMigrator.Common.ClioGrow.Caching.ReferralSourceApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            ReferralSourceJson Input,
            QueryExtractorInputContext InputContext)
        {
            // The null-forgiving operator only silences the compiler warning and adds no runtime
            // check.
            var referralSourceId = GetReferralSourceId(Input.Id)!;

            // Gate construction on the concrete preset flag.
            if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset, false))
            {
                // A null name falls back to "Referral Source". Every preset points at the same
                // definition Id, built from the contact table and the Referral_Source name.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = referralSourceId,
                        Subject = Input.Name ?? "Referral Source",
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(
                                MigrationDbContextTables.ContactPacket,
                                CustomFieldDefinitionPacketNames.Referral_Source
                            )
                        },
                    },
                }.Create<CustomFieldPresetPacket>();
            }
        }

        /// <summary>
        /// The cached query itself is the item sequence.
        /// </summary>
        protected override IAsyncEnumerable<ReferralSourceJson> GetItemsAsync(
            CancellationToken Token
        ) => Cache;
    }
}
