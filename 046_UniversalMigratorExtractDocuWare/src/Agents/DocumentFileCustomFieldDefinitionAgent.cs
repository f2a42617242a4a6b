/*
 * Turns each cabinet's field list into custom field definition packets for document files and
 * document file versions. Cabinets come from the cache. For each one, the code runs through the
 * two parent tables in turn. If either include setting covers the current parent, every non-core
 * field becomes one packet tied to that parent, so a single field can yield up to two definitions.
 * Each packet keeps the serialized field JSON as its source content.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal class DocumentFileCustomFieldDefinitionAgent : Agent<CabinetJson, Include_Any>
{
    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
    public required Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { protected get; init; }

    public required CabinetApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CabinetJson Group, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // The two include checks are ORed for each parent. If only the file include is set but it
        // also covers the version parent, definitions are still emitted under the version parent.
        foreach (var Parent in new[] { MigrationDbContextTables.DocumentFilePacket, MigrationDbContextTables.DocumentFileVersionPacket })
        {
            if (Include_DocumentFileCustomFieldDefinition.Includes_Parent(Parent) || Include_DocumentFileVersionCustomFieldDefinition.Includes_Parent(Parent))
            {
                // A null field list is treated as empty. Core fields are skipped because only
                // custom fields get definitions here.
                foreach (var Field in Group.Fields.EmptyIfNull().Where(x => IsCoreFieldName(x.DbFieldName) is false).ToList())
                {
                    // The id is built from the parent, cabinet id and database field name, so the
                    // same field gets distinct ids under the file parent and the version parent.
                    var CustomFieldDefinitionPacketId = GetCustomFieldDefinitionId(Parent, Group.Id, Field.DbFieldName);

                    // Field types outside date, date-time, numeric and text map to Unknown
                    // rather than failing.
                    var Kind = Field.DwFieldType switch
                    {
                        CabinetJsonFieldType.Date => CustomFieldDefinitionPacketKind.Date,
                        CabinetJsonFieldType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
                        CabinetJsonFieldType.Numeric => CustomFieldDefinitionPacketKind.Number,
                        CabinetJsonFieldType.Text => CustomFieldDefinitionPacketKind.TextLine,
                        _ => CustomFieldDefinitionPacketKind.Unknown
                    };

                    // Each packet is yielded as soon as it is built, so the consumer receives
                    // definitions while the loops are still running.
                    var CustomFieldDefinition = new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = CustomFieldDefinitionPacketId,
                            Kind = Kind,
                            Subject = Field.DisplayName ?? "No DocuWare cabinet was found in the DocuWare cabinet location",
                            Parent = { Type = Parent }
                        },
                        Source =
                        {
                            Content = SerializeToString(Field)
                        }
                    };

                    yield return CustomFieldDefinition.Create();
                }
            }
        }
    }

    /// <summary>
    /// The cache itself is enumerated as the input sequence, one item per cabinet.
    /// </summary>
    protected override IAsyncEnumerable<CabinetJson> GetItemsAsync(CancellationToken Token) => Cache;
}
