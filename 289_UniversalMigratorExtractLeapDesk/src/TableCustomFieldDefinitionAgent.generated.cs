/*
 * Turns each table from TablePackageCache into custom field frames. A table can yield a category
 * frame, and each of its fields can yield a category membership frame and a custom field
 * definition frame. The parent type is worked out first from the table's kind. Three flags,
 * computed once per table from the include settings for that parent type, then decide which of the
 * three frame kinds are yielded. Membership and definition frames for a field share an id built
 * from the table id and the field id. This id ties the membership to the definition it lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Channels;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.Playwright;
using Nito.AsyncEx;
using StaticData = UniversalMigrator.Extract.LeapDesktop.Agents.StaticData;
using Path = System.IO.Path;
using File = System.IO.File;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class TableCustomFieldDefinitionAgent : global::UniversalMigrator.Extract.LeapDesktop.Agent<UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint.Table, Include_Any>
{
    #region Dependencies
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }
    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_MatterParticipatingContactCustomFieldDefinition Include_MatterParticipatingContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterParticipatingContactCustomFieldCategory Include_MatterParticipatingContactCustomFieldCategory { protected get; init; }
    public required Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }
    public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    #endregion

    #region Lookups
    public required TablePackageCache Cache { protected get; init; }
    #endregion

    /// <summary>
    /// Caps how many tables are converted at once at the web-request concurrency limit.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint.Table Input, QueryExtractorInputContext InputContext)
    {
        // A null table id is turned into an empty string, so Ensure rejects a missing id as well
        // as an empty one.
        var Id = Input.TableId ?? "";
        Ensure(Id != "");

        // Person and card tables map to ContactPacket. Every other table maps to
        // MatterParticipatingEntityPacket, whether BasedOnCard is true or false. For example, a
        // table that is neither a person nor a card table but has BasedOnCard true still resolves
        // to MatterParticipatingEntityPacket.
        var Parent_Type = (
                AgentHelpers.IsPersonTable(Input) ? MigrationDbContextTables.ContactPacket
                : AgentHelpers.IsCardTable(Input) ? MigrationDbContextTables.ContactPacket
                : Input.BasedOnCard ? MigrationDbContextTables.MatterParticipatingEntityPacket
                : Input.BasedOnCard ? MigrationDbContextTables.MatterParticipatingEntityPacket
                : MigrationDbContextTables.MatterParticipatingEntityPacket
            );

        // True when any of the three category includes covers this parent type. It gates only the
        // single category frame for the table.
        var Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Definitions = Include_ContactCustomFieldCategory.Includes_Parent(Parent_Type) || Include_MatterCustomFieldCategory.Includes_Parent(Parent_Type) || Include_MatterParticipatingContactCustomFieldCategory.Includes_Parent(Parent_Type);
        // True when any of the three category-participating-definition includes covers this parent
        // type. It gates the membership frame for each field.
        var Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Category_Participating_Custom_Field_Definitions = Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(Parent_Type) || Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(Parent_Type) || Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(Parent_Type);
        // True when any of the three custom field definition includes covers this parent type. It
        // gates the definition frame for each field.
        var Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Presets = Include_ContactCustomFieldDefinition.Includes_Parent(Parent_Type) || Include_MatterCustomFieldDefinition.Includes_Parent(Parent_Type) || Include_MatterParticipatingContactCustomFieldDefinition.Includes_Parent(Parent_Type);

        // Looks up the database column name for the definition frame's Final.Parent.Type through
        // the DbContext, so the warning text names the real stored column.
        var Custom_Field_Value_Packet_Deadbeat_Model = InputContext.DbContext.GetColumnName<Frame<CustomFieldDefinitionPacket>>(By => By.Final.Parent.Type);
        // This one warning text is attached to the category frame and to the definition frames.
        // Membership frames carry no comment.
        var Custom_Field_Value_Packet_Deadbeat_Comment = $"Custom Field Value Packet '{Custom_Field_Value_Packet_Deadbeat_Model}' has deadbeat Custom Field '{Custom_Field_Value_Packet_Deadbeat_Model}' from Custom Field Definitions, or does not have Custom Field Presets of '{MigrationDbContextTables.CustomFieldValuePacket}";

        if (Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Definitions)
        {
            // The category frame uses the table id as its own id. Membership frames refer back to
            // it through CustomFieldCategory.Id set to that same id.
            yield return new Frame<CustomFieldCategoryPacket>
            {
                Comment = FrameComments.Warning(Custom_Field_Value_Packet_Deadbeat_Comment),

                Original = {
                    Status = AgentHelpers.GetPacketStatus(Input),
                    Id = Id,
                    ReferenceCode = Input.JSName.Coalesce(),
                    Subject = Input.Name.Coalesce(),
                    Parent = { Type = Parent_Type },
                },
                Source = { Content = Serialize(Input) },
            }.Create();
        }

        // The loop always walks every field. When both per-field flags are false, it yields
        // nothing.
        foreach (var Field in AgentHelpers.GetFields(Input))
        {
            // A field with a null FieldId is aggregated with an empty string instead.
            var Custom_Field_Definition_Id = Frame.AggregateId(Id, Field.FieldId ?? "");

            if (Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Category_Participating_Custom_Field_Definitions)
            {
                yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
                {
                    Original = {
                        Id = Frame.AggregateId(Id, Custom_Field_Definition_Id),

                        CustomFieldCategory = { Id = Id },
                        Participant = {
                            Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                            Id = Custom_Field_Definition_Id,
                        },
                    },
                }.Create();
            }

            if (Comment_Custom_Field_Value_Packets_Missing_Custom_Field_Presets)
            {
                // Fields and Layouts are cleared on a copy of the table made with `with`, so each
                // definition's source holds its own field plus the table's other details rather
                // than every sibling field.
                var Input_Serialize_Field = SerializeToString(new { Field, Table = Input with { Fields = null, Layouts = null } });

                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Comment = FrameComments.Warning(Custom_Field_Value_Packet_Deadbeat_Comment),

                    Original = {
                        Status = AgentHelpers.GetPacketStatus(Field),
                        Id = Custom_Field_Definition_Id,
                        Kind = GetCustomFieldType(Field.DataType),
                        ReferenceCode = Field.JSName.Coalesce(),
                        Subject = Field.Name.Coalesce(),
                        Parent = { Type = Parent_Type },
                    },
                    Source = { Content = Input_Serialize_Field },
                }.Create();
            }
        }
    }

    /// <summary>
    /// The cached table package is returned as the input stream. The cancellation token is not
    /// passed on here.
    /// </summary>
    protected override IAsyncEnumerable<UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint.Table> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
