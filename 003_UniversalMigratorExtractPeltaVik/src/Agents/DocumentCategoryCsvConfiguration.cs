/*
 * Describes which CSV headers hold the two category id and description pairs, and turns that
 * description into a parser by wrapping each header reference as a string column processor.
 */
using CsvHelper;

using Framework;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public record DocumentCategoryCsvConfiguration : DisplayRecord, IDynamicCsvParserSource<DocumentCategoryCsv>
    {
        /// <summary>
        /// Each column defaults to its entry in DocumentCategoryCsvColumns, and init lets a
        /// configuration point it at another header.
        /// </summary>
        public HeaderReference Id1Column { get; init; } = HeaderReferences.FromColumn(DocumentCategoryCsvColumns.Id1);

        public HeaderReference Description1Column { get; init; } = HeaderReferences.FromColumn(DocumentCategoryCsvColumns.Description1);

        public HeaderReference Id2Column { get; init; } = HeaderReferences.FromColumn(DocumentCategoryCsvColumns.Id2);

        public HeaderReference Description2Column { get; init; } = HeaderReferences.FromColumn(DocumentCategoryCsvColumns.Description2);

        public IDynamicCsvParser<DocumentCategoryCsv> GetParser()
        {
            // Each description column feeds the matching Subject field, so a renamed description
            // header still fills Subject.
            return new DocumentCategoryCsvParser()
            {
                DocumentCategory1_Id = ColumnProcessors.FromStringColumn(Id1Column),
                DocumentCategory1_Subject = ColumnProcessors.FromStringColumn(Description1Column),
                DocumentCategory2_Id = ColumnProcessors.FromStringColumn(Id2Column),
                DocumentCategory2_Subject = ColumnProcessors.FromStringColumn(Description2Column),
            };
        }
    }
}
