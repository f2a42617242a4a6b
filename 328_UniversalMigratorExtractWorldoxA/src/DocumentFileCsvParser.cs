/*
 * Turns one row of a dynamically shaped CSV into a typed document-version record, using one
 * configurable column processor per output field. Each property holds the processor for the field
 * of the same name, and the constructor gives every property a default from ColumnProcessors.
 * Callers replace only the columns their export actually has, through init setters or a
 * with-expression. Parse then asks each processor for its value from the same input row and builds
 * a new DocumentFileCsv from the results.
 */
using System;
using System.Collections.Immutable;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Because this is a record, two parsers compare equal only when every processor property, plus
/// whatever DisplayRecord contributes, is equal. A with-expression copies the parser and swaps a
/// single column mapping.
/// </summary>
public record DocumentFileCsvParser : DisplayRecord, IDynamicCsvParser<DocumentFileCsv>
{
    public IColumnProcessor<string> Document_Id { get; init; }

    public IColumnProcessor<string> Document_DisplayNumber { get; init; }

    public IColumnProcessor<string> Document_ContactId { get; init; }

    public IColumnProcessor<string> Document_MatterId { get; init; }

    public IColumnProcessor<string> Document_Category1Id { get; init; }

    public IColumnProcessor<string> Document_Category2Id { get; init; }

    /// <summary>
    /// This is the only list-valued column, so its default comes from EmptyList rather than Empty.
    /// </summary>
    public IColumnProcessor<ImmutableList<string>> Document_FolderName { get; init; }

    public IColumnProcessor<string> Document_FileName { get; init; }

    public IColumnProcessor<string> Document_FileNameExtension { get; init; }

    public IColumnProcessor<string> Version_Id { get; init; }

    public IColumnProcessor<string> Version_FullPath { get; init; }

    /// <summary>
    /// This processor yields a non-nullable decimal, so an unmapped column still gives a number.
    /// </summary>
    public IColumnProcessor<decimal> Version_Number { get; init; }

    public IColumnProcessor<string> Version_DisplayNumber { get; init; }

    /// <summary>
    /// Both timestamp processors yield a nullable DateTimeOffset, so an unmapped column can leave
    /// the field null rather than forcing a made-up time.
    /// </summary>
    public IColumnProcessor<DateTimeOffset?> Version_Created_At { get; init; }

    public IColumnProcessor<DateTimeOffset?> Version_Updated_At { get; init; }

    public IColumnProcessor<string> Version_Typist { get; init; }

    public IColumnProcessor<string> Version_Author { get; init; }

    public IColumnProcessor<string> Version_Custom1 { get; init; }

    public IColumnProcessor<string> Version_Custom2 { get; init; }

    public IColumnProcessor<string> Version_Custom3 { get; init; }

    public IColumnProcessor<string> Version_Custom4 { get; init; }

    public IColumnProcessor<string> Version_Custom5 { get; init; }

    public IColumnProcessor<string> Version_Custom6 { get; init; }

    public IColumnProcessor<string> Version_Custom7 { get; init; }

    public IColumnProcessor<string> Version_Comments { get; init; }

    /// <summary>
    /// Object-initializer and with-expression assignments run after this constructor, so a caller's
    /// processors override these defaults and need not supply every column.
    /// </summary>
    public DocumentFileCsvParser()
    {
        Document_Id = ColumnProcessors.Empty;
        Document_DisplayNumber = ColumnProcessors.Empty;
        Document_ContactId = ColumnProcessors.Empty;
        Document_MatterId = ColumnProcessors.Empty;
        Document_Category1Id = ColumnProcessors.Empty;
        Document_Category2Id = ColumnProcessors.Empty;
        Document_FolderName = ColumnProcessors.EmptyList;
        Document_FileName = ColumnProcessors.Empty;
        Document_FileNameExtension = ColumnProcessors.Empty;
        Version_Id = ColumnProcessors.Empty;
        Version_FullPath = ColumnProcessors.Empty;
        Version_Number = ColumnProcessors.DecimalZero;
        Version_DisplayNumber = ColumnProcessors.Empty;
        Version_Created_At = ColumnProcessors.NullDateTimeOffset;
        Version_Updated_At = ColumnProcessors.NullDateTimeOffset;
        Version_Typist = ColumnProcessors.Empty;
        Version_Author = ColumnProcessors.Empty;
        Version_Custom1 = ColumnProcessors.Empty;
        Version_Custom2 = ColumnProcessors.Empty;
        Version_Custom3 = ColumnProcessors.Empty;
        Version_Custom4 = ColumnProcessors.Empty;
        Version_Custom5 = ColumnProcessors.Empty;
        Version_Custom6 = ColumnProcessors.Empty;
        Version_Custom7 = ColumnProcessors.Empty;
        Version_Comments = ColumnProcessors.Empty;
    }

    /// <summary>
    /// Each field is read independently from the same row, so one processor never sees another's
    /// output. The null-forgiving operator only silences compiler warnings and adds no runtime null
    /// check. A processor that returns null still passes null into DocumentFileCsv. Version_Number
    /// and the two timestamps omit it because their types are a value type or already nullable.
    /// </summary>
    public DocumentFileCsv Parse(DynamicCsv Input) => new DocumentFileCsv
    {
        Document_Id = Document_Id.GetValue(Input)!,
        Document_DisplayNumber = Document_DisplayNumber.GetValue(Input)!,
        Document_ContactId = Document_ContactId.GetValue(Input)!,
        Document_MatterId = Document_MatterId.GetValue(Input)!,
        Document_Category1Id = Document_Category1Id.GetValue(Input)!,
        Document_Category2Id = Document_Category2Id.GetValue(Input)!,
        Document_FileName = Document_FileName.GetValue(Input)!,
        Document_FileNameExtension = Document_FileNameExtension.GetValue(Input)!,
        Document_FolderName = Document_FolderName.GetValue(Input)!,
        Version_Id = Version_Id.GetValue(Input)!,
        Version_FullPath = Version_FullPath.GetValue(Input)!,
        Version_Number = Version_Number.GetValue(Input),
        Version_DisplayNumber = Version_DisplayNumber.GetValue(Input)!,
        Version_Created_At = Version_Created_At.GetValue(Input),
        Version_Updated_At = Version_Updated_At.GetValue(Input),
        Version_Author = Version_Author.GetValue(Input)!,
        Version_Typist = Version_Typist.GetValue(Input)!,
        Version_Custom1 = Version_Custom1.GetValue(Input)!,
        Version_Custom2 = Version_Custom2.GetValue(Input)!,
        Version_Custom3 = Version_Custom3.GetValue(Input)!,
        Version_Custom4 = Version_Custom4.GetValue(Input)!,
        Version_Custom5 = Version_Custom5.GetValue(Input)!,
        Version_Custom6 = Version_Custom6.GetValue(Input)!,
        Version_Custom7 = Version_Custom7.GetValue(Input)!,
        Version_Comments = Version_Comments.GetValue(Input)!,
    };
}
