/*
 * Turns each reporting group from the cached reporting-group query into one custom field preset
 * frame, but only while the matter custom field preset include is enabled. GetItemsAsync hands the
 * Cache straight through as the input stream, and ConvertItemAsync maps each group to a preset.
 * When the include is off, a group yields nothing.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Channels;
using System.Runtime.CompilerServices;
using Microsoft.Playwright;
using Nito.AsyncEx;
using StaticData = UniversalMigrator.Extract.LeapDesktop.Agents.StaticData;
using Path = System.IO.Path;
using File = System.IO.File;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class ReportingGroupCustomFieldDefinitionAgent : global::UniversalMigrator.Extract.LeapDesktop.Agent<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList.ReportingGroup, Include_Any>
{
    #region Dependencies
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    #endregion

    #region Lookups
    public required ReportingGroupQuery Cache { protected get; init; }
    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList.ReportingGroup Input, QueryExtractorInputContext InputContext)
    {
        // The preset's own id comes from the group id. The same value is used whether or not a
        // frame is produced.
        var At = GetReportingGroupId(Input.ReportingGroupId);

        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // Every preset points at one fixed matter custom field definition id, built with
            // Frame.PrefixId, so all reporting groups become options of that single definition. A
            // null group name becomes an empty subject.
            var Custom_Field_Presets = new Frame<CustomFieldPresetPacket>
            {
                Original = {
                    Id = At,
                    Subject = Input.ReportingGroupName ?? "",
                    CustomFieldDefinition = { Id = Frame.PrefixId(MigrationDbContextTables.MatterPacket, StaticData.CustomFieldDefinitionNames.Matter.ReportingGroup) },
                },
                Source = { Content = Serialize(Input) },
            };
            yield return Custom_Field_Presets.Create();
        }
    }

    protected override IAsyncEnumerable<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList.ReportingGroup> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
