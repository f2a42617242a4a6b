/*
 * Converts each legacy chart-of-account row into at most one GL category frame, yielded only while
 * the GL category include option is enabled. The row's own id and its parent id both go through
 * GetChartOfAccountId, so a child's ParentGlCategory reference matches the id its parent row
 * receives. The raw row is serialized into the frame's Source content, and WithMeta attaches
 * metadata using TargetTimeZone before Create builds the frame.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    internal class ChartOfAccountAgent : Agent<Legacy.ChartOfAccount, Include_Any>
    {
        public required Include_GlCategory Include_GlCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ChartOfAccount Input, QueryExtractorInputContext InputContext)
        {
            string Id = GetChartOfAccountId(Input.Id);
            // When the option is disabled, the iterator ends without yielding, so the row produces
            // no output at all.
            if (Include_GlCategory.IsEnabled())
            {
                // AccountType is interpolated into a string so it can be combined with the account
                // and bank numbers to form the reference code.
                var DisplayNumber = UniversalMigrator.Storage.MatterPacket.Create_DisplayNumber(Input.AccountNumber, Input.BankNumber, $"{Input.AccountType}");
                var DescriptionLines = UniversalMigrator.Storage.MatterPacket.Create_DisplayNumber(Input.Name, Input.Description_1, Input.Description_2);
                var Subject = UniversalMigrator.Storage.MatterPacket.Create_DisplayNumber(Input.Name, Input.FullName);
                // Inactive accounts are still emitted, with Inactive status instead of Current.
                var output = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.GlCategoryPacket>
                {
                    Original =
                            {
                                Status = Input.IsActive ? UniversalMigrator.Storage.PacketStatus.Current : UniversalMigrator.Storage.PacketStatus.Inactive,
                                Id = Id,
                                DisplayOrder = Input.SubLevel,
                                ReferenceCode = DisplayNumber,
                                Subject = Input.FullName,

                                Description = DescriptionLines,
                                ParentGlCategory =
                                {
                                    Id = GetChartOfAccountId(Input.ParentId),
                                },
                            },
                    Source =
                            {
                                Content = SerializeToString(Input),
                            },
                }.WithMeta(Input, TargetTimeZone).Create();
                yield return output;
            }
        }
    }
}
