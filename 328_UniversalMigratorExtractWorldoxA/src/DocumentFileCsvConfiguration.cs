/*
 * Holds the CSV column used for each document and version field, and turns that column set into a
 * DocumentFileCsvParser. The constructor fills every column from the defaults in
 * DocumentFileCsvColumns. Because the properties are init-only, an object initializer or a `with`
 * expression can replace any column before ToParser is called. ToParser then builds one processor
 * per output field, and each processor reads the record's columns from a row. Document and version
 * ids are built by AgentHelpers from the contact, matter, location and doc id columns together, so
 * all four must point at the right headers.
 */
using System;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    public record DocumentFileCsvConfiguration : DisplayRecord
    {
        /// <summary>
        /// Besides the display number, the doc id column feeds the document and version ids, the
        /// file name, its extension and the full path.
        /// </summary>
        public HeaderReference DocIdColumn { get; init; }
        public HeaderReference LocationColumn { get; init; }
        public HeaderReference DescriptionColumn { get; init; }
        public HeaderReference CategoryColumn { get; init; }

        /// <summary>
        /// The version column is read twice: once as a decimal for Version_Number and once as raw
        /// text for Version_DisplayNumber.
        /// </summary>
        public HeaderReference VersionColumn { get; init; }
        public HeaderReference UnixCreatedColumn { get; init; }
        public HeaderReference UnixModifiedColumn { get; init; }

        public HeaderReference ContactIdColumn { get; init; }
        public HeaderReference MatterIdColumn { get; init; }

        public HeaderReference DocType1Column { get; init; }
        public HeaderReference DocType2Column { get; init; }

        public HeaderReference AuthorColumn { get; init; }
        public HeaderReference TypistColumn { get; init; }

        public HeaderReference Custom1Column { get; init; }
        public HeaderReference Custom2Column { get; init; }
        public HeaderReference Custom3Column { get; init; }
        public HeaderReference Custom4Column { get; init; }
        public HeaderReference Custom5Column { get; init; }
        public HeaderReference Custom6Column { get; init; }
        public HeaderReference Custom7Column { get; init; }

        public HeaderReference CommentsColumn { get; init; }

        /// <summary>
        /// An object initializer runs after this constructor, so its values override these
        /// defaults.
        /// </summary>
        public DocumentFileCsvConfiguration()
        {
            DocIdColumn = DocumentFileCsvColumns.DocIdColumn.FromColumn();
            LocationColumn = DocumentFileCsvColumns.LocationColumn.FromColumn();
            DescriptionColumn = DocumentFileCsvColumns.DescriptionColumn.FromColumn();
            CategoryColumn = DocumentFileCsvColumns.CategoryColumn.FromColumn();
            VersionColumn = DocumentFileCsvColumns.VersionColumn.FromColumn();
            UnixCreatedColumn = DocumentFileCsvColumns.UnixCreatedColumn.FromColumn();
            UnixModifiedColumn = DocumentFileCsvColumns.UnixModifiedColumn.FromColumn();
            ContactIdColumn = DocumentFileCsvColumns.ContactIdColumn.FromColumn();
            MatterIdColumn = DocumentFileCsvColumns.MatterIdColumn.FromColumn();
            DocType1Column = DocumentFileCsvColumns.DocType1Column.FromColumn();
            DocType2Column = DocumentFileCsvColumns.DocType2Column.FromColumn();
            AuthorColumn = DocumentFileCsvColumns.AuthorColumn.FromColumn();
            TypistColumn = DocumentFileCsvColumns.TypistColumn.FromColumn();
            Custom1Column = DocumentFileCsvColumns.Custom1Column.FromColumn();
            Custom2Column = DocumentFileCsvColumns.Custom2Column.FromColumn();
            Custom3Column = DocumentFileCsvColumns.Custom3Column.FromColumn();
            Custom4Column = DocumentFileCsvColumns.Custom4Column.FromColumn();
            Custom5Column = DocumentFileCsvColumns.Custom5Column.FromColumn();
            Custom6Column = DocumentFileCsvColumns.Custom6Column.FromColumn();
            Custom7Column = DocumentFileCsvColumns.Custom7Column.FromColumn();
            CommentsColumn = DocumentFileCsvColumns.CommentsColumn.FromColumn();
        }

        /// <summary>
        /// The processors are lambdas that capture this record and read its column properties when
        /// a row is parsed, not when ToParser is called.
        /// </summary>
        public DocumentFileCsvParser ToParser()
        {
            return new DocumentFileCsvParser
            {
                Document_Id = ColumnProcessors.FromFunc(x => AgentHelpers.Document_Id(x, ContactIdColumn, MatterIdColumn, LocationColumn, DocIdColumn)),
                Document_DisplayNumber = ColumnProcessors.FromStringColumn(DocIdColumn),
                Document_ContactId = ColumnProcessors.FromStringColumn(ContactIdColumn),
                Document_MatterId = ColumnProcessors.FromStringColumn(MatterIdColumn),
                Document_Category1Id = ColumnProcessors.FromStringColumn(DocType1Column),
                Document_Category2Id = ColumnProcessors.FromStringColumn(DocType2Column),
                Document_FolderName = ColumnProcessors.FromFunc(x => AgentHelpers.MatterRelativeLocation(x, LocationColumn, ContactIdColumn, MatterIdColumn)),
                Document_FileName = ColumnProcessors.FromFunc(x =>
                {
                    // TryGetValue is used so that a missing or empty column still lets the
                    // fallback to the doc id apply.
                    var descriptionColumn = x.TryGetValue(DescriptionColumn);
                    var docIdColumn = x.TryGetValue(DocIdColumn);
                    // Uses the description when it is not blank and otherwise falls back to the
                    // doc id.
                    string s = new[]
                    {
                        descriptionColumn,
                        docIdColumn
                    }.WhereIsNotBlank().Coalesce();

                    // The extension is always taken from the doc id, because the description may
                    // not carry one.
                    string docIdExtension = docIdColumn.Parse().AsPath().DotExtension;
                    // The loop strips repeated copies of the extension. For example, description
                    // "Memo.doc.doc" with doc id "123.doc" loses ".doc" twice and leaves "Memo".
                    // The blank check stops the loop when the doc id has no extension.
                    while (docIdExtension.IsNotBlank() && s.AsText().EndsWith(docIdExtension))
                        s = s[..^docIdExtension.Length];

                    return s;
                }),
                Document_FileNameExtension = ColumnProcessors.FromFunc(x =>
                {
                    // This yields the extension from the doc id's path form, next to the
                    // DotExtension used for trimming above.
                    return x.TryGetValue(DocIdColumn).Parse().AsPath().Extension;
                }),
                Version_Id = ColumnProcessors.FromFunc(x => AgentHelpers.Version_Id(x, ContactIdColumn, MatterIdColumn, LocationColumn, DocIdColumn, VersionColumn)),
                Version_FullPath = ColumnProcessors.FromPathColumns(LocationColumn, DocIdColumn),
                Version_Number = ColumnProcessors.FromDecimalColumn(VersionColumn),
                Version_DisplayNumber = ColumnProcessors.FromStringColumn(VersionColumn),
                Version_Typist = ColumnProcessors.FromStringColumn(TypistColumn),
                Version_Author = ColumnProcessors.FromStringColumn(AuthorColumn),
                Version_Created_At = ColumnProcessors.FromUnixDateColumn(UnixCreatedColumn),
                Version_Updated_At = ColumnProcessors.FromUnixDateColumn(UnixModifiedColumn),
                Version_Custom1 = ColumnProcessors.FromStringColumn(Custom1Column),
                Version_Custom2 = ColumnProcessors.FromStringColumn(Custom2Column),
                Version_Custom3 = ColumnProcessors.FromStringColumn(Custom3Column),
                Version_Custom4 = ColumnProcessors.FromStringColumn(Custom4Column),
                Version_Custom5 = ColumnProcessors.FromStringColumn(Custom5Column),
                Version_Custom6 = ColumnProcessors.FromStringColumn(Custom6Column),
                Version_Custom7 = ColumnProcessors.FromStringColumn(Custom7Column),
                Version_Comments = ColumnProcessors.FromPipeStringColumn(CommentsColumn)
            };
        }
    }
}
