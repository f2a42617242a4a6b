/*
 * Indexes DocumentFileCache by file: GetId returns each DocumentFile's ReferenceCode, which here
 * is a long rather than a string.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class DocumentFileCache_ByReferenceCode : AsyncLookup<long, DocumentFile, DocumentFile>.FromQuery<DocumentFileCache>
    {
        protected override long GetId(DocumentFile Input)
        {
            return Input.ReferenceCode;
        }
    }
}
