/*
 * Turns each matter data-driven model into custom field packets for migration. GetItemsAsync lists
 * the upper-cased, distinct SQL table names of cached models that have the matter base.
 * ConvertItemAsync takes one of those names, finds its model in UnifiedCache and streams its
 * packets: group categories first, then category-to-definition links, then each attribute's
 * definition followed by its dropdown presets. Each packet kind has its own Include switch. Ids
 * are rebuilt from the matter packet type, the table name and a group or attribute name, so
 * packets emitted at different points can still refer to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<string, Include_Any>
{
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Supplies every model scanned by GetItemsAsync and is passed to the base lookups.
    /// </summary>
    public required DataDrivenModelCache_ByModel Cache { protected get; init; }

    public required DataDrivenModelCache_BySqlTable Models_BySqlTable { protected get; init; }

    public required UnifiedCache UnifiedCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string ModelSqlTable, QueryExtractorInputContext InputContext)
    {
        // Every category and definition is parented to the matter packet type, and the same type
        // seeds every id built below.
        var Type = MigrationDbContextTables.MatterPacket;

        // A table name with no entry in UnifiedCache.ById yields no packets at all.
        if (UnifiedCache.ById.TryGetValue(ModelSqlTable) is { } Model)
        {
            var BaseModels = Models_BySqlTable.ByIds[ModelSqlTable]
                .SelectMany(x => x.AllBases(Cache))
                .ToList();

            var Attributes = Model.Attributes.Values;
            var Groups = Model.Groups.Values;
            var AggregatedGroups = Groups.WithIndexes();

            // Index comes from WithIndexes and becomes the category's DisplayOrder, so categories
            // follow the order of the model's groups.
            foreach (var (Index, Group) in AggregatedGroups)
            {
                var Id = GetCustomFieldGroupId(Type, ModelSqlTable, Group.Name);

                if (Include_MatterCustomFieldCategory.IsEnabled())
                {
                    // A null group name becomes an empty subject, but the reference code still
                    // aggregates the table with the raw group name.
                    var Packet = new Frame<CustomFieldCategoryPacket>()
                    {
                        Original =
                        {
                            Id = Id,
                            DisplayOrder = Index,
                            ReferenceCode = Frame.AggregateId(ModelSqlTable, Group.Name),
                            Subject = Group.Name ?? VModel.EmptyString,
                            Description = Group.Description ?? VModel.EmptyString,

                            Parent =
                            {
                                Type = Type
                            }
                        }
                    };

                    yield return Packet.Create();
                }
            }

            if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
            {
                // A set, so a repeated pair is emitted once; for example, two groups with the same
                // name that both list one attribute give a single link.
                var List = new HashSet<(string CategoryId, string CustomFieldDefinitionId)>();

                foreach (var Group in Groups.EmptyIfNull())
                {
                    foreach (var AttributeId in Group.AttributeIds)
                    {
                        var CategoryId = GetCustomFieldGroupId(Type, ModelSqlTable, Group.Name);
                        // Built from AttributeId, whereas definitions below use Attribute.Name, so
                        // a link reaches its definition only when both strings produce the same
                        // id.
                        var CustomFieldDefinitionId = GetCustomFieldDefinitionId(Type, ModelSqlTable, AttributeId);

                        List.Add((CategoryId, CustomFieldDefinitionId));
                    }
                }

                foreach (var (CategoryId, CustomFieldDefinitionId) in List)
                {
                    // The link's own id aggregates the category and definition ids, so the same
                    // pair always gets the same link id.
                    var Packet = new Frame<CustomFieldCategoryParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(CategoryId, CustomFieldDefinitionId),

                            CustomFieldCategory =
                            {
                                Id = CategoryId
                            },

                            Participant =
                            {
                                Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                                Id = CustomFieldDefinitionId
                            }
                        }
                    };

                    yield return Packet.Create();
                }
            }

            foreach (var Attribute in Attributes)
            {
                // Computed outside the switch so that presets still reference the definition id
                // when definition packets are turned off.
                var Id = GetCustomFieldDefinitionId(Type, ModelSqlTable, Attribute.Name);

                if (Include_MatterCustomFieldDefinition.IsEnabled())
                {
                    var Required = Attribute.Required;
                    var UiClassValue = UiClassValues.Parse(Attribute.UiClass);
                    var SqlClassValue = SqlClassValues.Parse(Attribute.SqlClass);
                    var UiClassModelValue = SqlClassModels.Parse(Attribute.UiClassModel);
                    var SqlClassModelValue = SqlClassModels.Parse(Attribute.SqlClassModel);

                    // The UI class model is listed before the SQL class model, and blanks are
                    // dropped before Coalesce picks the value.
                    var ClassModelValue = new[]
                        {
                            UiClassModelValue,
                            SqlClassModelValue
                        }
                        .WhereIsNotBlank()
                        .Coalesce();

                    var Kind = GetCustomFieldDefinitionKind(UiClassValue, SqlClassValue, ClassModelValue);

                    // Label is listed ahead of Name, and blank entries are dropped before
                    // coalescing.
                    var Subject = new[] { Attribute.Label, Attribute.Name }.WhereIsNotBlank().Coalesce();

                    var ReferenceCode = Attribute.SqlColumn ?? VModel.EmptyString;
                    var ViewReference = VModel.EmptyString;

                    // For example, table MATTER and column CLIENT give SchemaIndicator, MATTER,
                    // DotSeparator and CLIENT joined in that order; with a blank table or column,
                    // View_Url stays empty.
                    if (ModelSqlTable.IsNotBlank() && ReferenceCode.IsNotBlank())
                    {
                        ViewReference = $"{VModel.SchemaIndicator}{ModelSqlTable}{VModel.DotSeparator}{Attribute.SqlColumn}";
                    }

                    var Packet = new Frame<CustomFieldDefinitionPacket>()
                    {
                        Original =
                        {
                            Id = Id,
                            Kind = Kind,
                            ReferenceCode = ReferenceCode,
                            Subject = Subject,
                            Description = Attribute.Description ?? VModel.EmptyString,
                            Required = Required,

                            Parent =
                            {
                                Type = Type
                            }
                        },

                        Source =
                        {
                            Content = SerializeToString(Attribute),
                            View_Url = ViewReference
                        }
                    };

                    // Definitions are the only packets here that go through CreateIfValid instead
                    // of Create.
                    yield return Packet.CreateIfValid();
                }

                if (Include_MatterCustomFieldPreset.IsEnabled())
                {
                    foreach (var DropDownItem in Attribute.DropDownItems)
                    {
                        // The option id is derived from the definition id and the item text, so
                        // two identical texts under one definition share an id.
                        var Option = GetCustomFieldOptionId(Id, DropDownItem);

                        var Packet = new Frame<CustomFieldPresetPacket>()
                        {
                            Original =
                            {
                                Id = Option,
                                Subject = DropDownItem,

                                CustomFieldDefinition =
                                {
                                    Id = Id
                                }
                            }
                        };

                        yield return Packet.Create();
                    }
                }
            }
        }
    }

    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Upper-casing before Distinct folds table names that differ only by case into one item,
        // and WhereIsNotBlank drops models that have no table name.
        var Types = Cache.Values
            .Where(x => x.HasBase(DataDrivenModelNames.MatterBase, Cache))
            .Select(x => x.SqlTable?.Value?.ToUpperInvariant())
            .WhereIsNotBlank()
            .Distinct();

        return Types.ToAsyncEnumerable();
    }
}
