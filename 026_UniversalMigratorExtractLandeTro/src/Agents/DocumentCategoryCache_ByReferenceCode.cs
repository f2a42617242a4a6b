/*
 * Indexes DocumentCategoryCache by category: GetId returns each DocumentCategory's ReferenceCode
 * as the string key of the AsyncLookup base built on that cache.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class DocumentCategoryCache_ByReferenceCode : AsyncLookup<string, DocumentCategory, DocumentCategory>.FromQuery<DocumentCategoryCache>
    {
        protected override string GetId(DocumentCategory Input)
        {
            return Input.ReferenceCode;
        }
    }
}
