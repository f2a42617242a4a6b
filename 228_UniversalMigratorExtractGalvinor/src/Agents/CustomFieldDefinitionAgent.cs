/*
 * Turns one cached custom field definition into custom field definition packets, one for each
 * field label that has been changed from its default and whose parent table the contact or matter
 * include settings accept. GetItemsAsync yields at most one item, the cached value, and the agent
 * base passes it to ConvertItemAsync. That method walks a fixed table of nineteen label rows,
 * filters them, and yields one packet per surviving row.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.Galvinor.Legacy.ConfigurationExtensions;
using static UniversalMigrator.Extract.Galvinor.Legacy.CustomizableFields;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketKind;
using static UniversalMigrator.Storage.MigrationDbContextTables;

#nullable disable
namespace UniversalMigrator.Extract.Galvinor.Agents;

/// <summary>
/// Both include settings and the cache are required init properties, so they must be set when the
/// agent is created.
/// </summary>
internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required CustomFieldDefinitionCache_Default Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
    {
        // Each row's Type is one of these packet table names, and it becomes the packet's parent.
        // A row's Kind is either TextLine or the preset table name, so preset-backed fields carry
        // the preset table as their kind.
        string contact = MigrationDbContextTables.ContactPacket;
        string matter = MigrationDbContextTables.MatterPacket;
        string preset = MigrationDbContextTables.CustomFieldPresetPacket;
        // Department and Location appear twice, once under the contact parent and once under the
        // matter parent. A renamed Department can therefore yield two packets.
        var custom_fields = new (string Identifier, bool IsDefault, string Subject, string Type, string Kind)[]
        {
            (CustomizableFields.Contact.Column, Input.IsContactDefault(), Input.Contact, contact, TextLine),
            (ReferredBy.Column, Input.IsReferredByDefault(), Input.ReferredBy, contact, TextLine),
            (Email.Column, Input.IsEmailDefault(), Input.Email, contact, TextLine),
            (OrigAtty.Column, Input.IsOrigAttyDefault(), Input.OrigAtty, contact, preset),
            (ClientType.Column, Input.IsClientTypeDefault(), Input.ClientType, contact, preset),
            (ClientGroup.Column, Input.IsClientGroupDefault(), Input.ClientGroup, contact, preset),
            (Department.Column, Input.IsDepartmentDefault(), Input.Department, contact, preset),
            (Location.Column, Input.IsLocationDefault(), Input.Location, contact, preset),
            (MatterTitle.Column, Input.IsMatterTitleDefault(), Input.MatterTitle, matter, TextLine),
            (Line2.Column, Input.IsLine2Default(), Input.Line2, matter, TextLine),
            (Line3.Column, Input.IsLine3Default(), Input.Line3, matter, TextLine),
            (Line4.Column, Input.IsLine4Default(), Input.Line4, matter, TextLine),
            (Line5.Column, Input.IsLine5Default(), Input.Line5, matter, TextLine),
            (RespAtty.Column, Input.IsRespAttyDefault(), Input.RespAtty, matter, preset),
            (BillingAtty.Column, Input.IsBillingAttyDefault(), Input.BillingAtty, matter, preset),
            (MatterType.Column, Input.IsMatterTypeDefault(), Input.MatterType, matter, preset),
            (MatterGroup.Column, Input.IsMatterGroupDefault(), Input.MatterGroup, matter, preset),
            (Department.Column, Input.IsDepartmentDefault(), Input.Department, matter, preset),
            (Location.Column, Input.IsLocationDefault(), Input.Location, matter, preset),
        };
        foreach (var (Identifier, IsDefault, Subject, Type, Kind) in custom_fields)
        {
            // A row is dropped when its label is still the default, whatever the includes say. For
            // example, Line2 left at its default yields nothing, while a renamed Email yields a
            // packet only if an include accepts the contact table.
            if ((Include_ContactCustomFieldDefinition.Includes_Parent(Type) && !IsDefault) || (Include_MatterCustomFieldDefinition.Includes_Parent(Type) && !IsDefault))
            {
                // The id takes both the parent table and the column, so the two Department rows
                // pass different arguments.
                string id = GetCustomFieldDefinitionId(Type, Identifier);
                var packet = new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Kind = Kind,
                        Subject = Subject,
                        Parent = { Type = Type },
                    },
                }.Create();
                yield return packet;
            }
        }
    }
    /// <summary>
    /// Yields nothing when the cache value is null or of another type, so no packets are produced.
    /// </summary>
    protected override async IAsyncEnumerable<CustomFieldDefinition> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        if (Cache.Value is CustomFieldDefinition @default)
        {
            yield return @default;
        }
    }
}
