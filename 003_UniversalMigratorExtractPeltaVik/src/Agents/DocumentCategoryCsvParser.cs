/*
 * Maps one dynamic CSV row to a DocumentCategoryCsv by asking each of four string column
 * processors for its value from that same row. All four processors are required, so a parser
 * cannot be created without every one.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public record DocumentCategoryCsvParser : DisplayRecord, IDynamicCsvParser<DocumentCategoryCsv>
    {
        public required IColumnProcessor<string> DocumentCategory1_Id { get; init; }

        public required IColumnProcessor<string> DocumentCategory1_Subject { get; init; }

        public required IColumnProcessor<string> DocumentCategory2_Id { get; init; }

        public required IColumnProcessor<string> DocumentCategory2_Subject { get; init; }

        /// <summary>
        /// Each processor decides how to find its column in Input.
        /// </summary>
        public DocumentCategoryCsv Parse(DynamicCsv Input)
        {
            return new DocumentCategoryCsv()
            {
                DocumentCategory1_Id = DocumentCategory1_Id.GetValue(Input),
                DocumentCategory1_Subject = DocumentCategory1_Subject.GetValue(Input),
                DocumentCategory2_Id = DocumentCategory2_Id.GetValue(Input),
                DocumentCategory2_Subject = DocumentCategory2_Subject.GetValue(Input),
            };
        }
    }
}
