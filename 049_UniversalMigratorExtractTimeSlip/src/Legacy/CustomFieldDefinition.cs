/*
 * Reads legacy custom field definition rows into CustomFieldDefinition records, listed through
 * LegacyParser.ListAsync rather than the TryListAsync that the other legacy records here use.
 * Parser decodes the extra byte column into a string array. It turns the numeric parentType and
 * fieldType codes into enums through two static lookup classes. Codes those classes don't know
 * become Unknown instead of failing the row.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record CustomFieldDefinition : LegacyRecord<long>
{
    public required int GroupIndex { get; init; }
    public required CustomFieldDefinitionParentType ParentType { get; init; }
    public required CustomFieldDefinitionType FieldType { get; init; }
    public required string Subject { get; init; }
    public required bool Required { get; init; }
    public required int FieldIndex { get; init; }
    /// <summary>
    /// Empty when the extra column has no bytes; otherwise it holds the UTF-8 text split by
    /// SplitTab.
    /// </summary>
    public required ImmutableArray<string> Extra { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.AddMapping(this.ParentType, this.FieldType)
            .Data.Add(this.Subject)
            .Status.IsRedacted(this.Required);

    static CustomFieldDefinition Parser(DataReaderParserContext Context)
    {
        ImmutableArray<string> extra = [];
        byte[] extraBuffer = Context.TryParseBytes("extra");
        if (extraBuffer.Length > 0)
        {
            // AsImmutableArray wraps the newly built array without copying it. Nothing else holds
            // a reference to that array, so the ImmutableArray can't change under the record.
            extra = ImmutableCollectionsMarshal.AsImmutableArray(
                Encoding.UTF8.GetString(extraBuffer).SplitTab().ToArray());
        }

        // Both codes are mapped before the record is built. Any value outside the known ranges
        // gives Unknown rather than an exception.
        CustomFieldDefinitionParentType parentType = CustomFieldDefinitionParentTypes.Parse(Context.TryParseLong("parentType"));
        CustomFieldDefinitionType fieldType = CustomFieldDefinitionTypes.Parse(Context.TryParseLong("fieldType"));
        return new()
        {
            Id = TSConvert.TryParseRecordId(Context, "cfdefId"),
            GroupIndex = Context.TryParseInt("groupindex"),
            ParentType = parentType,
            FieldType = fieldType,
            Subject = Context.TryParseString("subject", true),
            Required = Context.TryParseBool("required"),
            FieldIndex = Context.TryParseInt("fieldindex"),
            Extra = extra,
        };
    }

    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string traceType = "CFDef";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, traceType, Token);
    }
}

internal static class CustomFieldDefinitionParentTypes
{
    /// <summary>
    /// Maps 0, 1 and 2 to Contact, User and Activity; any other value, such as 3 or -1, gives
    /// Unknown.
    /// </summary>
    public static CustomFieldDefinitionParentType Parse(long Input)
        => Input switch
        {
            0 => CustomFieldDefinitionParentType.Contact,
            1 => CustomFieldDefinitionParentType.User,
            2 => CustomFieldDefinitionParentType.Activity,
            _ => CustomFieldDefinitionParentType.Unknown,
        };
}

internal static class CustomFieldDefinitionTypes
{
    /// <summary>
    /// Maps codes 0 through 8 in order, from GroupHeaders to Hours, so 6 gives Money; any other
    /// value, such as 9, gives Unknown.
    /// </summary>
    public static CustomFieldDefinitionType Parse(long Input)
        => Input switch
        {
            0 => CustomFieldDefinitionType.GroupHeaders,
            1 => CustomFieldDefinitionType.Text,
            2 => CustomFieldDefinitionType.Date,
            3 => CustomFieldDefinitionType.List,
            4 => CustomFieldDefinitionType.User,
            5 => CustomFieldDefinitionType.Percent,
            6 => CustomFieldDefinitionType.Money,
            7 => CustomFieldDefinitionType.Number,
            8 => CustomFieldDefinitionType.Hours,
            _ => CustomFieldDefinitionType.Unknown,
        };
}
