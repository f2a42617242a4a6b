/*
 * Groups document file records from the typed CSV cache by their version typist value.
 */
namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class DocumentFileCsvCache_ByTypist : AsyncLookup<string, DocumentFileCsv, DocumentFileCsv>.FromQuery<DocumentFileCsvCache>
    {
        protected override string GetId(DocumentFileCsv Input) =>
            Input.Version_Typist;
    }
}
