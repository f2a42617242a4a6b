/*
 * Keys the document category lookup by each row's raw CSV id.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory1CsvCacheById : DocumentCategory1CsvCacheBy
{
	protected override string GetId(DocumentCategory1Csv Input) => Input.DocumentCategory1_Id;
}
