/*
 * Base for agents that turn column configurations read from a table configuration cache into
 * custom-field definition packets. A column yields a packet only when the include option is
 * enabled and the subclass's IsColumnCustom accepts it; otherwise it yields nothing. The column
 * type is mapped to a definition kind, and the packet is parented to the type the subclass returns
 * from GetParentType.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

abstract class CustomFieldDefinitionAgent<TCache, TInclude>: Agent<ColumnConfiguration, TInclude>
where TInclude : IncludeEngineOption
where TCache : TableConfigurationCache
{
    public required TInclude Include_Definitions { protected get; init; }
    public required TCache Cache { protected get; init; }

    protected abstract string GetParentType();

    protected abstract bool IsColumnCustom(ColumnConfiguration Input);

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ColumnConfiguration Input, QueryExtractorInputContext InputContext)
    {
        if (Include_Definitions.IsEnabled() && IsColumnCustom(Input))
        {
            string ParentType = GetParentType();

            // Integer and NullableInteger both map to the Integer kind. Any type not listed
            // becomes Unknown instead of throwing.
            string CustomFieldDefinitionType = Input.Type switch
            {
                ColumnConfigurationType.Integer => CustomFieldDefinitionPacketKind.Integer,
                ColumnConfigurationType.Text_Line => CustomFieldDefinitionPacketKind.TextLine,
                ColumnConfigurationType.Date => CustomFieldDefinitionPacketKind.Date,
                ColumnConfigurationType.NullableInteger => CustomFieldDefinitionPacketKind.Integer,
                ColumnConfigurationType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
                ColumnConfigurationType.Text_Area => CustomFieldDefinitionPacketKind.TextArea,
                ColumnConfigurationType.Number => CustomFieldDefinitionPacketKind.Number,
                _ => CustomFieldDefinitionPacketKind.Unknown,
            };

            // The id is built from both the parent type and the column name, so columns with the
            // same name in the contact and matter tables are passed different parent types.
            // Subject and description are copied unchanged from the column configuration.
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = GetCustomFieldDefinitionId(ParentType, Input.ColumnName),
                    Kind = CustomFieldDefinitionType,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Parent =
                    {
                        Type = ParentType,
                    },
                },
            }.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<ColumnConfiguration> GetItemsAsync(CancellationToken Token)
        => Cache;
}
