/*
 * Turns each EDI style record into a fixed set of forty custom field definition packets attached
 * to matters: eight money, eight date and twenty-four text-line definitions. The conversion step
 * runs once per input and first checks the required include switch. When the switch is off it
 * yields an empty sequence. When it is on, each slot gets an id built from the style's id and a
 * zero-based slot index, a subject naming the matching EDI field, and a description built from the
 * style's name and that subject. Packets are streamed lazily as each one is created.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents
{
    /// <summary>
    /// Agent over EdiStyle inputs. All work happens in the ConvertItemAsync override, and the type
    /// holds no state beyond the injected include switch.
    /// </summary>
    class EdiCustomFieldDefinitionAgent : Agent<EdiStyle, Include_Any>
    {
        /// <summary>
        /// Must be supplied in the object initializer when the agent is constructed. The protected
        /// getter leaves the switch readable only to this agent and its subclasses. Its IsEnabled
        /// result gates every packet this agent emits.
        /// </summary>
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

        /// <summary>
        /// Async iterator: nothing runs until the caller enumerates, and each packet is handed out
        /// as soon as it is built rather than being collected first. InputContext is not read here.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(EdiStyle Input, QueryExtractorInputContext InputContext)
        {
            // Every definition produced for this style gets the same parent type, the matter
            // packet table name.
            string ParentType = MigrationDbContextTables.MatterPacket;

            // When the switch is off the loop never runs, and the caller gets an empty stream
            // rather than null.
            if (Include_MatterCustomFieldDefinition.IsEnabled())
            {
                (string Kind, string Id, string Subject)[] ValueTypes = [
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 0), Dravonix.Fields.Edi_Money_1),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 1), Dravonix.Fields.Edi_Money_2),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 2), Dravonix.Fields.Edi_Money_3),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 3), Dravonix.Fields.Edi_Money_4),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 4), Dravonix.Fields.Edi_Money_5),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 5), Dravonix.Fields.Edi_Money_6),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 6), Dravonix.Fields.Edi_Money_7),
                    (CustomFieldDefinitionPacketKind.Money, GetMoneyEdiCustomFieldDefinitionId(Input.Id, 7), Dravonix.Fields.Edi_Money_8),

                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 0), Dravonix.Fields.Edi_Date_1),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 1), Dravonix.Fields.Edi_Date_2),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 2), Dravonix.Fields.Edi_Date_3),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 3), Dravonix.Fields.Edi_Date_4),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 4), Dravonix.Fields.Edi_Date_5),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 5), Dravonix.Fields.Edi_Date_6),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 6), Dravonix.Fields.Edi_Date_7),
                    (CustomFieldDefinitionPacketKind.Date, GetDateEdiCustomFieldDefinitionId(Input.Id, 7), Dravonix.Fields.Edi_Date_8),

                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 0), Dravonix.Fields.Edi_CharString_1),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 1), Dravonix.Fields.Edi_CharString_2),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 2), Dravonix.Fields.Edi_CharString_3),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 3), Dravonix.Fields.Edi_CharString_4),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 4), Dravonix.Fields.Edi_CharString_5),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 5), Dravonix.Fields.Edi_CharString_6),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 6), Dravonix.Fields.Edi_CharString_7),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 7), Dravonix.Fields.Edi_CharString_8),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 8), Dravonix.Fields.Edi_CharString_9),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 9), Dravonix.Fields.Edi_CharString_10),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 10), Dravonix.Fields.Edi_CharString_11),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 11), Dravonix.Fields.Edi_CharString_12),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 12), Dravonix.Fields.Edi_CharString_13),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 13), Dravonix.Fields.Edi_CharString_14),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 14), Dravonix.Fields.Edi_CharString_15),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 15), Dravonix.Fields.Edi_CharString_16),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 16), Dravonix.Fields.Edi_CharString_17),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 17), Dravonix.Fields.Edi_CharString_18),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 18), Dravonix.Fields.Edi_CharString_19),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 19), Dravonix.Fields.Edi_CharString_20),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 20), Dravonix.Fields.Edi_CharString_21),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 21), Dravonix.Fields.Edi_CharString_22),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 22), Dravonix.Fields.Edi_CharString_23),
                    (CustomFieldDefinitionPacketKind.TextLine, GetStringEdiCustomFieldDefinitionId(Input.Id, 23), Dravonix.Fields.Edi_CharString_24)
                    ];

                // Slots are processed in table order: money, then date, then text line. The index
                // passed to the id helpers is zero-based while the field suffix is one-based. For
                // example, index 0 pairs with Edi_Money_1 and index 23 with Edi_CharString_24, so
                // adding or moving a slot means keeping index and suffix in step.
                foreach ((string Kind, string Id, string Subject) in ValueTypes)
                {
                    // Create receives a callback that fills in the frame's Original values. The
                    // pattern match skips any slot for which Create returns null, so fewer than
                    // forty packets may come out for one style.
                    if (CustomFieldDefinitionPacket.Create(frame =>
                    {
                        frame.Original.Id = Id;
                        frame.Original.Kind = Kind;
                        frame.Original.Subject = Subject;
                        // The description is built from both the style's name and the slot's
                        // subject through Frame.AggregateId, so it depends on the style as well as
                        // the field.
                        frame.Original.Description = Frame.AggregateId(Input.Name, Subject);
                        // The parent is set only by type in this callback. No parent id is
                        // assigned here.
                        frame.Original.Parent.Type = ParentType;
                    }) is { } FoundItem)
                    {
                        // Packets are yielded one at a time. If the caller stops enumerating
                        // early, the later slots are never created.
                        yield return FoundItem;
                    }
                }
            }
        }
    }
}
