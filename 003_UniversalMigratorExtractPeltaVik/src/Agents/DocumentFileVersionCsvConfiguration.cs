/*
 * Records which CSV header each document-version field is read from, and builds a parser for
 * DocumentFileVersionCsv rows from that mapping. Each column defaults to its entry in
 * DocumentFileVersionCsvColumns and can be replaced through an init or a with-expression.
 * GetParser reads the property values at the moment it is called, so a copy made later with a
 * with-expression needs its own GetParser call.
 */
using System;
using System.Runtime.CompilerServices;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

public record DocumentFileVersionCsvConfiguration : DisplayRecord, IDynamicCsvParserSource<DocumentFileVersionCsv>
{
    public HeaderReference NevColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.Nev);

    /// <summary>
    /// Read by the path processor and used only for the version's full path.
    /// </summary>
    public HeaderReference FilePathColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.FilePath);

    public HeaderReference DocumentReferenceCodeColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.DocumentReferenceCode);

    public HeaderReference DocumentNameColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.DocumentName);

    public HeaderReference DocumentExtensionColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.DocumentExtension);

    /// <summary>
    /// The parser reads this header twice: once as a decimal for the version number and once as raw
    /// text for the display number. Remapping it changes both fields.
    /// </summary>
    public HeaderReference VersionColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.Version);

    public HeaderReference CreatedAtColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.CreatedAt);

    public HeaderReference UpdatedAtColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.UpdatedAt);

    /// <summary>
    /// Feeds the contact id on its own and, paired with MatterIdColumn, the matter id, so changing
    /// it alters both fields.
    /// </summary>
    public HeaderReference ClientIdColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.ClientId);

    public HeaderReference MatterIdColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.MatterId);

    public HeaderReference DocType1Column { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.DocType1);

    public HeaderReference DocType2Column { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.DocType2);

    /// <summary>
    /// Used as the on-behalf-of value and also passed after TypistColumn to the created-by
    /// processor.
    /// </summary>
    public HeaderReference AuthorColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.Author);

    public HeaderReference TypistColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.Typist);

    /// <summary>
    /// Read by the pipe-string processor rather than the plain string one used for most other
    /// columns.
    /// </summary>
    public HeaderReference CommentsColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileVersionCsvColumns.Comments);

    /// <summary>
    /// Builds a new parser on each call and gives every parser field a column processor over the
    /// current header references.
    /// </summary>
    public IDynamicCsvParser<DocumentFileVersionCsv> GetParser() => new DocumentFileVersionCsvParser
    {
        Nev = ColumnProcessors.FromStringColumn(NevColumn),
        Document_DisplayNumber = ColumnProcessors.FromStringColumn(DocumentReferenceCodeColumn),
        Document_ContactId = ColumnProcessors.FromStringColumn(ClientIdColumn),
        Document_MatterId = ColumnProcessors.FromDisplayNumberColumns(ClientIdColumn, MatterIdColumn),
        Document_Category1Id = ColumnProcessors.FromStringColumn(DocType1Column),
        Document_Category2Id = ColumnProcessors.FromStringColumn(DocType2Column),
        Document_FileName = ColumnProcessors.FromStringColumn(DocumentNameColumn),
        Document_FileNameExtension = ColumnProcessors.FromStringColumn(DocumentExtensionColumn),
        Version_FullPath = ColumnProcessors.FromPathColumns(FilePathColumn),
        Version_Number = ColumnProcessors.FromDecimalColumn(VersionColumn),
        Version_DisplayNumber = ColumnProcessors.FromStringColumn(VersionColumn),
        Version_Created_At = ColumnProcessors.FromDateTimeOffsetColumn(CreatedAtColumn),
        Version_Updated_At = ColumnProcessors.FromDateTimeOffsetColumn(UpdatedAtColumn),
        Version_Created_By = ColumnProcessors.FromStringColumn(TypistColumn, AuthorColumn),
        Version_Created_OnBehalfOf = ColumnProcessors.FromStringColumn(AuthorColumn),
        Version_Comments = ColumnProcessors.FromPipeStringColumn(CommentsColumn)
    };

}
