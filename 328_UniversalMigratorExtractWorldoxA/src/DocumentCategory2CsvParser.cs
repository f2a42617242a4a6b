/*
 * Maps one dynamic CSV row to a DocumentCategory2Csv by asking each field's column processor for
 * its value from that row.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory2CsvParser
    : DisplayRecord, IDynamicCsvParser<DocumentCategory2Csv>
{
    /// <summary>
    /// These defaults let a parser created without a configuration still fill every field: the text
    /// fields fall back to the Empty processor and the status field to the Active processor.
    /// </summary>
    public DocumentCategory2CsvParser()
    {
        DocumentCategory1_Id = ColumnProcessors.Empty;
        DocumentCategory2_Id = ColumnProcessors.Empty;
        DocumentCategory2_Status = ColumnProcessors.Active;
        DocumentCategory2_Subject = ColumnProcessors.Empty;
    }

    public IColumnProcessor<string> DocumentCategory1_Id { get; init; }
    public IColumnProcessor<string> DocumentCategory2_Id { get; init; }
    public IColumnProcessor<PacketStatus> DocumentCategory2_Status { get; init; }
    public IColumnProcessor<string> DocumentCategory2_Subject { get; init; }

    /// <summary>
    /// Every required property of DocumentCategory2Csv has to be set here, so a field added to the
    /// row type also needs a processor property on this parser and an assignment in this
    /// initializer.
    /// </summary>
    public DocumentCategory2Csv Parse(DynamicCsv Input) => new()
    {
        DocumentCategory1_Id = DocumentCategory1_Id.GetValue(Input),
        DocumentCategory2_Id = DocumentCategory2_Id.GetValue(Input),
        DocumentCategory2_Status = DocumentCategory2_Status.GetValue(Input),
        DocumentCategory2_Subject = DocumentCategory2_Subject.GetValue(Input),
    };
}
