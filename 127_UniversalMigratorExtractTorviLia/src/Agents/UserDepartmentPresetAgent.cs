/*
 * Turns each user department option held in CustomOptions into a custom field preset packet.
 * GetItemsAsync supplies only the options whose Field_Id matches the user department field, and
 * ConvertItemAsync wraps each one in a created frame. When the user custom field preset include is
 * off, no packets come out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class UserDepartmentPresetAgent : Agent<CustomOptionDefinition, Include_Any>
{
    public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset  { protected get; init; }
    public required CustomOptionDefinitionCache  CustomOptions                   { protected get;  init; }

    protected override async IAsyncEnumerable<object>              ConvertItemAsync(CustomOptionDefinition Input, QueryExtractorInputContext InputContext)
    {
        // The preset id is worked out before the include check, even though it is only used when
        // the include is on.
        string target_id              = GetUserDepartmentPresetId(Input.Id);

        if (Include_UserCustomFieldPreset.IsEnabled())
        {
            // Every preset points at the same definition id, built from the user packet table and
            // the Department packet name, so all department options attach to one field.
            string customFieldDefinitionId = Frame.AggregateId(MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.Department);
        
            var item                   = new Frame<CustomFieldPresetPacket>
            {
                Original               =
                {
                    Id                     = target_id,
                    Subject                = Input.Subject,
                    CustomFieldDefinition  = { Id = customFieldDefinitionId }
                }
            }.Create();

            yield return item;
        }
        
    }
    /// <summary>
    /// The filter runs in memory over the cache's values, so an empty cache or no matching Field_Id
    /// gives an empty sequence and no packets.
    /// </summary>
    protected override IAsyncEnumerable<CustomOptionDefinition> GetItemsAsync(CancellationToken Token) => CustomOptions.Values.Where(x => x.Field_Id == CustomOptionDefinitions.UserDepartments).ToAsyncEnumerable();
}
