/*
 * Turns one legacy custom field record into contact custom field definition packets when the
 * contact custom field definition include is enabled. It makes one packet per numeric slot and one
 * per string slot. The index of each slot is passed to a helper that gives the packet Id. Numeric
 * slots pick their packet kind from the legacy long type, while string slots are always text
 * lines. All definitions name the contact packet table as their parent. Numeric packets are
 * emitted through CreateIfValid, and string packets through Create.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketKind;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class CustomFieldAgent
    : Agent
    <
        CustomField, Include_Any
    >
{
    /// <summary>
    /// Include gate checked before each of the two slot loops.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomField? Input, QueryExtractorInputContext InputContext)
    {
        // Shared by both loops, so every definition emitted here hangs off the contact packet
        // table.
        var
            oParentType = MigrationDbContextTables.ContactPacket;

        if (Include_ContactCustomFieldDefinition.IsEnabled())
        {
            var
                Input_CustomLongNames = Input.CustomLongNames;
                var Input_CustomLongTypes = Input.CustomLongTypes;

            // The loop bound comes from CustomFieldCounts, not from the arrays, so both the name
            // and type arrays must hold at least CustomLongs entries.
            for (var CustomFieldIndex = 0; CustomFieldIndex < CustomFieldCounts.CustomLongs; CustomFieldIndex++)
            {
                var
                    CustomFieldName = Input_CustomLongNames[CustomFieldIndex];
                    var CustomFieldType = Input_CustomLongTypes[CustomFieldIndex];

                // Money and Dollars both become Money, and Decimal and Percent both become Number.
                // SSN and federal id numbers stay text because CustomFieldValueHelper turns them
                // into dashed strings. None yields an empty kind.
                var customFieldKind = CustomFieldType switch
                {
                    CustomLongType.None => "",
                    CustomLongType.Decimal => Number,
                    CustomLongType.Money => Money,
                    CustomLongType.Dollars => Money,
                    CustomLongType.Date => Date,
                    CustomLongType.SocialSecurityNumber => TextLine,
                    CustomLongType.Percent => Number,
                    CustomLongType.FederalIdNumber => TextLine,
                    _ => TextLine
                };

                // For example, the slot at index 2 gets the Id from GetCustomLongCustomFieldId(2),
                // so numeric and string slots use separate id helpers.
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = GetCustomLongCustomFieldId(CustomFieldIndex),
                        Kind = customFieldKind,
                        Subject = CustomFieldName,
                        Parent =
                        {
                            Type = oParentType,
                        },
                    },
                }
                .CreateIfValid();

                continue;
            }
        }


        if (Include_ContactCustomFieldDefinition.IsEnabled())
        {
            var
                Input_CustomStringNames = Input.CustomStringNames;

            var
                customFieldKind = TextLine;

            // String slots have no type array, so every one reuses the TextLine kind set above.
            for (var CustomFieldIndex = 0; CustomFieldIndex < CustomFieldCounts.CustomStrings; CustomFieldIndex++)
            {
                var
                    CustomFieldName = Input_CustomStringNames[CustomFieldIndex];

                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = GetCustomStringCustomFieldId(CustomFieldIndex),
                        Kind = customFieldKind,
                        Subject = CustomFieldName,
                        Parent =
                        {
                            Type = oParentType,
                        },
                    },
                }
                .Create();

                continue;
            }
        }
    }

}
