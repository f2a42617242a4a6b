/*
 * Turns custom column definitions into custom field definition frames and, for custom picklists,
 * their preset frames. GetItemsAsync supplies the cached columns that pass IsCustomColumnReal.
 * ConvertItemAsync resolves each column's table through CustomTables to decide whether the field
 * belongs to contacts, matters or a custom object, then emits frames only where the include flags
 * allow. Tab subjects come from CustomTabs and picklist choices from PicklistItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal partial class CustomObjectCustomFieldDefinitionAgent : Agent<ColumnDefinition, Include_Any>
{
    /// <summary>
    /// Each definition include is paired with a preset include, for contacts, matters and custom
    /// objects, so definitions and presets can be switched on separately.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    public required ColumnDefinitionCache Cache { protected get; init; }
    public required TabDefinitionCache CustomTabs { protected get; init; }
    public required TableDefinitionCache CustomTables { protected get; init; }

    public required CustomPicklistItemCache PicklistItems { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ColumnDefinition Input, QueryExtractorInputContext InputContext)
    {
        var customFieldDefinitionId = Input.Id;
        var parentId = Input.TableDefinitionId;

        // The parent type starts as the column's own table id and changes only when that table is
        // the contact or matter table.
        var effectiveParentType = Input.TableDefinitionId;
        var dbTableName = CustomTables.ById.TryGetValue(Input.TableDefinitionId, default)?.DbTableName;
        // Contact and matter columns are retargeted to the packet type and their parentId is
        // replaced, so they are not handled as custom-object fields. When no table is found,
        // dbTableName is null and neither branch matches.
        if (TableDefinitionDbTableNames.Contact.Equals(dbTableName)) { effectiveParentType = MigrationDbContextTables.ContactPacket; parentId = who(x=>x.Null()); }
        else if (TableDefinitionDbTableNames.Matter.Equals(dbTableName)) { effectiveParentType = MigrationDbContextTables.MatterPacket; parentId = who(x=>x.Null()); }

        // Since && binds tighter than ||, this reads (custom-object flag enabled and parentId not
        // blank) or the contact include matches or the matter include matches. So contact and
        // matter fields depend on their own includes, not on the custom-object flag.
        if (FlagOptions.IsEnabled(Include_CustomObjectCustomFieldDefinition) && parentId.IsNotBlank() || Include_ContactCustomFieldDefinition.Includes_Parent(effectiveParentType) || Include_MatterCustomFieldDefinition.Includes_Parent(effectiveParentType))
        {
            // SSN and all three text-line sizes collapse to TextLine. The two picklist types map
            // to packet table names instead of a kind. Any unlisted control type becomes Unknown.
            var controlType = Input.ControlType_Computed switch
            {
                ControlType.Checkbox                   => CustomFieldDefinitionPacketKind.CheckBox,
                ControlType.Money                      => CustomFieldDefinitionPacketKind.Money,
                ControlType.Number                     => CustomFieldDefinitionPacketKind.Number,
                ControlType.SSN                        => CustomFieldDefinitionPacketKind.TextLine,
                ControlType.Phone                      => CustomFieldDefinitionPacketKind.PhoneNumber,
                ControlType.Date                       => CustomFieldDefinitionPacketKind.Date,
                ControlType.DateTime                   => CustomFieldDefinitionPacketKind.DateTime,
                ControlType.TextLine_Small             => CustomFieldDefinitionPacketKind.TextLine,
                ControlType.TextLine_Medium            => CustomFieldDefinitionPacketKind.TextLine,
                ControlType.TextLine_Large             => CustomFieldDefinitionPacketKind.TextLine,
                ControlType.TextArea                   => CustomFieldDefinitionPacketKind.TextArea,
                ControlType.Picklist_Custom            => MigrationDbContextTables.CustomFieldPresetPacket,
                ControlType.Picklist_Contact           => MigrationDbContextTables.ContactPacket,
                _                                      => CustomFieldDefinitionPacketKind.Unknown
            };

            var customTabSubject = CustomTabs.ById.TryGetValue(Input.CustomTabId, default)?.Subject;

            // The column name is passed as a bare query key, followed by the resolved table name.
            var url = $"{who(x=>x.Custom_Field_Definition_Page())}?{Input.DbColumnName}&table={dbTableName}";
            // Parent, tab subject and field subject combine into the source content, with a
            // fallback when parentId is null.
            string content = Frame.AggregateId(parentId ?? who(x=>x.Null()), customTabSubject, Input.Subject);
            yield return new Frame<CustomFieldDefinitionPacket> { Original = { Id = customFieldDefinitionId, Kind = controlType, ReferenceCode = Input.DbColumnName, Subject = Input.Subject, Required = Input.IsRequired, Parent = { Type = effectiveParentType } }, Source = { Content = content, View_Url = url } }.Create();
        }

        if (FlagOptions.IsEnabled(Include_CustomObjectCustomFieldPreset) && parentId.IsNotBlank() || Include_ContactCustomFieldPreset.Includes_Parent(effectiveParentType) || Include_MatterCustomFieldPreset.Includes_Parent(effectiveParentType))
        {
            // Only custom picklists with a non-blank type yield presets, and cached items are
            // matched to that type by exact text comparison.
            if (Input.ControlType_Computed is ControlType.Picklist_Custom && Input.Picklist_Custom_Type.IsNotBlank())
                foreach (var item in PicklistItems.SafeValues.Where(x => x.Type.AsText().Equals(Input.Picklist_Custom_Type)).GroupBy(x => x.Subject))
                    yield return new Frame<CustomFieldPresetPacket> { Original = { Id = Frame.AggregateId(customFieldDefinitionId, item.Key.ToUpperInvariant()), DisplayOrder = item.Min(x => x.DisplayOrder), Subject = item.Key, CustomFieldDefinition = { Id = customFieldDefinitionId } } }.Create();
        }
    }

    protected override IAsyncEnumerable<ColumnDefinition> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues.Where(x => IsCustomColumnReal(x)).ToAsyncEnumerable();
}
