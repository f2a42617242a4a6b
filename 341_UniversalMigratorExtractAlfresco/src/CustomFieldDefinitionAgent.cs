/*
 * Converts each cached Alfresco property into custom-field-definition packets, one for each
 * document table kind (folder, file, file version) accepted by the include settings. GetItemsAsync
 * exposes the property cache as the item source, and ConvertItemAsync maps one property at a time.
 * Each packet records a field kind chosen by GetCustomFieldKind from the property's data type, a
 * cardinality taken from the multi-value flag, and the table kind as its parent type. Ids come
 * from GetPropertyId keyed by table kind, matching the call the category agent uses for its
 * participant links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Caching;
using UniversalMigrator.Common.Alfresco;
using UniversalMigrator.Common.Aspects;
using UniversalMigrator.Common.Exceptions;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Common.Utilities;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Data.Core;
using UniversalMigrator.Data.Ids;
using UniversalMigrator.Extract.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal class CustomFieldDefinitionAgent : Agent<PropertyJson, Include_Any>
{
    public required Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { protected get; init; }

    public required PropertyApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PropertyJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // After WhereIsNotBlank filtering, packets are yielded in this order of table kinds.
        var pts = new[]
        {
            MigrationDbContextTables.DocumentFolderPacket,
            MigrationDbContextTables.DocumentFilePacket,
            MigrationDbContextTables.DocumentFileVersionPacket,
        }
        .WhereIsNotBlank()
        .ToList();

        foreach (var pt in pts)
        {
            // The id is recomputed for each table kind, so one property can yield up to three
            // definition packets, each with its own Parent.Type.
            var id = GetPropertyId(pt, Input.Id);

            // As in the category agent, the three includes are ORed: any one of them accepting pt
            // as a parent is enough to emit the packet for pt.
            if (Include_DocumentFolderCustomFieldDefinition.Includes_Parent(pt) || Include_DocumentFileCustomFieldDefinition.Includes_Parent(pt) || Include_DocumentFileVersionCustomFieldDefinition.Includes_Parent(pt))
            {
                // Null Title and Description become empty strings; IsMultiValued true gives
                // ManyValues, and false gives OneValue.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = id,
                        Kind = GetCustomFieldKind(Input.DataType),
                        Subject = Input.Title ?? "",
                        Description = Input.Description ?? "",
                        Cardinality = Input.IsMultiValued
                                          ? CustomFieldDefinitionPacketCardinality.ManyValues
                                          : CustomFieldDefinitionPacketCardinality.OneValue,
                        Parent =
                        {
                            Type = pt,
                        },
                    },

                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// Maps a data-type string to a field kind by comparing Input.AsText() against each
    /// PropertyDataTypes constant in turn; the first match returns, and anything unmatched falls
    /// through to Unknown. Several types share a kind: Double and Float give Number, Int and Long
    /// give Integer, and Category, Locale, Text and TextMl all give TextLine. For example, a Long
    /// property passes every earlier check and returns Integer at the Long check.
    /// </summary>
    protected static string GetCustomFieldKind(string Input)
    {
        // Any is mapped to Unknown explicitly, as NodeRef is below, so both end up the same as an
        // unrecognized type.
        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Any))
            return CustomFieldDefinitionPacketKind.Unknown;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Bool))
            return CustomFieldDefinitionPacketKind.CheckBox;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Category))
            return CustomFieldDefinitionPacketKind.TextLine;

        // Content properties are given the Base64Blob kind.
        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Content))
            return CustomFieldDefinitionPacketKind.Base64Blob;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Date))
            return CustomFieldDefinitionPacketKind.Date;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.DateTime))
            return CustomFieldDefinitionPacketKind.DateTime;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Double))
            return CustomFieldDefinitionPacketKind.Number;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Float))
            return CustomFieldDefinitionPacketKind.Number;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Int))
            return CustomFieldDefinitionPacketKind.Integer;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Locale))
            return CustomFieldDefinitionPacketKind.TextLine;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Long))
            return CustomFieldDefinitionPacketKind.Integer;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.NodeRef))
            return CustomFieldDefinitionPacketKind.Unknown;

        // Period properties are given the TimeSpan kind.
        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Period))
            return CustomFieldDefinitionPacketKind.TimeSpan;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.Text))
            return CustomFieldDefinitionPacketKind.TextLine;

        if (Input
            .AsText()
            .Equals(PropertyDataTypes.TextMl))
            return CustomFieldDefinitionPacketKind.TextLine;

        // Any data type that none of the checks above matched is reported as Unknown.
        return CustomFieldDefinitionPacketKind.Unknown;
    }

    /// <summary>
    /// The cache itself is returned as the async sequence of properties to convert.
    /// </summary>
    protected override IAsyncEnumerable<PropertyJson> GetItemsAsync(CancellationToken Token) => Cache;
}
