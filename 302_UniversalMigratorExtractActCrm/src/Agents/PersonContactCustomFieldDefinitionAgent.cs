/*
 * Maps each cached person custom field definition to one definition packet attached to the contact
 * table. The legacy data type is folded into a smaller set of packet kinds. A source view link is
 * built from the definition's table and column.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Extract.ActCrm.Agents;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ActCrm.Agents;

/// <summary>
/// Unlike the person agent, this one is gated by a single flag type and emits exactly one packet
/// per input definition.
/// </summary>
internal class PersonContactCustomFieldDefinitionAgent : Agent<PersonCustomFieldDefinition, Include_ContactCustomFieldDefinition>
{
    /// <summary>
    /// Supplies every definition that is processed; GetItemsAsync returns it unchanged.
    /// </summary>
    public required PersonCustomFieldDefinitionCache Cache { init; protected get; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonCustomFieldDefinition Input, QueryExtractorInputContext InputContext)
    {
        // Many legacy types collapse into one kind. The three case variants, Char, NChar and
        // IdGuid all become TextLine. Byte, Int16, Int32 and Int64 become Integer. AnnualEvent,
        // MonthlyEvent and SmallDateTime become DateTime. PictureBinary, Binary and TimestampBytes
        // become Base64Blob. Any type not listed maps to Unknown, and the packet is still emitted
        // with that kind.
        var Kind = Input.DataType switch
        {
            CustomFieldDataType.Bool => CustomFieldDefinitionPacketKind.CheckBox,
            CustomFieldDataType.TextLine => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.TitleCaseTextLine => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.LowerCaseTextLine => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.UpperCaseTextLine => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.TextArea1 => CustomFieldDefinitionPacketKind.TextArea,
            CustomFieldDataType.Url => CustomFieldDefinitionPacketKind.WebAddress,
            CustomFieldDataType.Int32 => CustomFieldDefinitionPacketKind.Integer,
            CustomFieldDataType.Currency => CustomFieldDefinitionPacketKind.Money,
            CustomFieldDataType.Decimal => CustomFieldDefinitionPacketKind.Number,
            CustomFieldDataType.Date => CustomFieldDefinitionPacketKind.Date,
            CustomFieldDataType.Time => CustomFieldDefinitionPacketKind.Time,
            CustomFieldDataType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldDataType.AnnualEvent => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldDataType.PictureBinary => CustomFieldDefinitionPacketKind.Base64Blob,
            CustomFieldDataType.MonthlyEvent => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldDataType.Email => CustomFieldDefinitionPacketKind.EmailAddress,
            CustomFieldDataType.Phone => CustomFieldDefinitionPacketKind.PhoneNumber,
            CustomFieldDataType.Int64 => CustomFieldDefinitionPacketKind.Integer,
            CustomFieldDataType.IdGuid => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.Byte => CustomFieldDefinitionPacketKind.Integer,
            CustomFieldDataType.Int16 => CustomFieldDefinitionPacketKind.Integer,
            CustomFieldDataType.Binary => CustomFieldDefinitionPacketKind.Base64Blob,
            CustomFieldDataType.Char => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.NChar => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDataType.SmallDateTime => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldDataType.TextArea2 => CustomFieldDefinitionPacketKind.TextArea,
            CustomFieldDataType.Xml => CustomFieldDefinitionPacketKind.TextArea,
            CustomFieldDataType.TimestampBytes => CustomFieldDefinitionPacketKind.Base64Blob,
            _ => CustomFieldDefinitionPacketKind.Unknown
        };

        // Parent sets only a type and no id, so the definition belongs to the contact table as a
        // whole rather than to one contact. The view link inserts Column and Table as given: for
        // example, Column "Phone" and Table "Contact" give
        // /table?sort=BandOrder&column=Phone&table=Contact&tab=detail.
        yield return new Frame<CustomFieldDefinitionPacket>
        {
            Original =
                {
                    Id = GetId(Input.Id),
                    Kind = Kind,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Subject,
                    Parent = { Type = MigrationDbContextTables.ContactPacket },
                    Created =
                        {
                            At = Input.Created_At,
                            By = PolymorphicIds.FromUser($"{Input.Created_By}")
                        },
                    Updated =
                        {
                            At = Input.Updated_At,
                            By = PolymorphicIds.FromUser($"{Input.Updated_By}")
                        },
            },
            Source = { View_Url = $"/table?sort=BandOrder&column={Input.Column}&table={Input.Table}&tab=detail" },
        }.Create();
    }

    /// <summary>
    /// Returns the cache directly as the async sequence of definitions to convert.
    /// </summary>
    protected override IAsyncEnumerable<PersonCustomFieldDefinition> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
