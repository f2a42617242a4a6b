/*
 * Turns rows of dbo.DocField into DocumentVersionCustomFieldValue records that also serve as
 * ICustomFieldValue. Each record is keyed by four values: document id, page number, field id and
 * item number. Parser reads the columns by name, and each list method passes it with a select
 * statement to LegacyParser.ListAsync. ListForVersionAsync limits rows to one document and one
 * nPageNum, while ListAsync reads the whole table. The column lists in both selects must match
 * what Parser reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record DocumentVersionCustomFieldValue : 
    LegacyRecord<(long DocumentFileId, 
                  long DocumentVersionId,
                  long CustomFieldDefinitionId,
                  long DisplayOrder)>,
    ICustomFieldValue
{
    public required long DocumentFileId { get; init; }

    public required long DocumentVersionId { get; init; }

    public required long CustomFieldDefinitionId { get; init; }

    public required long DisplayOrder { get; init; }

    public required string StringValue { get; init; }

    public required double? NumberValue { get; init; }

    public required DateTime? DateValue { get; init; }

    public required byte[] ByteValue { get; init; }

    /// <summary>
    /// Appends the string, number and date values to the base display, in that order; ByteValue is
    /// not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
                    .Add(StringValue)
                    .Data
                    .Add(NumberValue)
                    .Data.Add(DateValue);

    /// <summary>
    /// The four key columns are read once and reused for Id and the matching properties.
    /// DocumentVersionId comes from nPageNum and DisplayOrder from nItemNum.
    /// </summary>
    static DocumentVersionCustomFieldValue Parser(DataReaderParserContext Context)
    {
        var FileId = Context.TryParseLong("nDocID");
        var VersionId = Context.TryParseLong("nPageNum");
        var FieldId = Context.TryParseLong("nFieldID");
        var Order = Context.TryParseLong("nItemNum");

        return new()
        {
            Id = (FileId, VersionId, FieldId, Order),
            DocumentFileId = FileId,
            DocumentVersionId = VersionId,
            CustomFieldDefinitionId = FieldId,
            DisplayOrder = Order,
            StringValue = Context.TryParseString("sValue", true),
            NumberValue = Context.TryParseDouble("nNullFlags").ZeroIsNull(),
            DateValue = Context.TryParseDateTime("dtField").OldIsNull(),
            ByteValue = Context.TryParseBytes("idStgBinData")
        };
    }

    /// <summary>
    /// The VersionNumber argument is compared with nPageNum, the same column Parser stores as
    /// DocumentVersionId, so every returned record carries that value.
    /// </summary>
    public static IAsyncEnumerable<DocumentVersionCustomFieldValue> ListForVersionAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        long DocumentNodeId,
        long VersionNumber,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        $"""
        select 
            nDocID, nPageNum, nFieldID, nItemNum, sValue, nNullFlags, dtField, idStgBinData
        from dbo.DocField
        where nDocID = {DocumentNodeId} and nPageNum = {VersionNumber}
        """,
        Token
    );

    /// <summary>
    /// Has no filter, so field values for every document and version are returned.
    /// </summary>
    public static IAsyncEnumerable<DocumentVersionCustomFieldValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        """
        select 
            nDocID, nPageNum, nFieldID, nItemNum, sValue, nNullFlags, dtField, idStgBinData
        from dbo.DocField
        """,
        Token
    );

}
