/*
 * Indexes document trees from DocumentFileCsvTreeCache by fields of each tree's Last version:
 * category ids, contact and matter, contact alone, and seven custom fields. Each class supplies
 * only GetId, and the lookup base groups trees by that key. The custom-field classes inherit their
 * source from DocumentFileCsvTreeCache_By. The category classes repeat that wiring, while the
 * contact classes use FromQuery.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    /// <summary>
    /// Reads the injected tree cache as the source, so subclasses only pick the key.
    /// </summary>
    internal abstract class DocumentFileCsvTreeCache_By : AsyncLookup<string, DocumentFileCsvTree>
    {
        public required DocumentFileCsvTreeCache Cache { protected get; init; }
        protected override IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync() => Cache;
    }

    internal class DocumentFileCsvTreeCache_ByDocumentCategory1Id : AsyncLookup<string, DocumentFileCsvTree>
    {
        public required DocumentFileCsvTreeCache Cache { protected get; init; }
        protected override IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync() => Cache;
        /// <summary>
        /// The key comes from Last, so a document is filed under the category of the version that
        /// sorts last.
        /// </summary>
        protected override string GetId(DocumentFileCsvTree Input) => Input.Last.Document_Category1Id;
    }

    /// <summary>
    /// The category 2 key is paired with category 1, so the same category 2 id under two category 1
    /// ids gives two separate groups.
    /// </summary>
    internal class DocumentFileCsvTreeCache_ByDocumentCategory2Id : AsyncLookup<(string Document_Category1Id
        , string Document_Category2Id)
        , DocumentFileCsvTree>
    {
        public required DocumentFileCsvTreeCache Cache { protected get; init; }
        protected override IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync() => Cache;
        protected override (string Document_Category1Id, string Document_Category2Id) GetId(DocumentFileCsvTree Input) =>
            (Input.Last.Document_Category1Id, Input.Last.Document_Category2Id);
    }

    internal class DocumentFileCsvTreeCache_ByClientIdByMatterId : AsyncLookup<(string ClientId, string MatterId), DocumentFileCsvTree, DocumentFileCsvTree>.FromQuery<DocumentFileCsvTreeCache>
    {
        /// <summary>
        /// The ClientId part of the key is read from Document_ContactId, so its first element
        /// matches the key of the contact lookup below.
        /// </summary>
        protected override (string ClientId, string MatterId) GetId(DocumentFileCsvTree Input) =>
            (Input.Last.Document_ContactId, Input.Last.Document_MatterId);
    }

    internal class DocumentFileCsvTreeCache_ByContactId : AsyncLookup<string, DocumentFileCsvTree, DocumentFileCsvTree>.FromQuery<DocumentFileCsvTreeCache>
    {
        protected override string GetId(DocumentFileCsvTree Input) => Input.Last.Document_ContactId;
    }

    /// <summary>
    /// Custom1 through Custom7 differ only in which version custom field becomes the key.
    /// </summary>
    internal class DocumentFileCsvTreeCache_ByCustom1 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom1;
    }
    internal class DocumentFileCsvTreeCache_ByCustom2 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom2;
    }
    internal class DocumentFileCsvTreeCache_ByCustom3 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom3;
    }
    internal class DocumentFileCsvTreeCache_ByCustom4 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom4;
    }
    internal class DocumentFileCsvTreeCache_ByCustom5 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom5;
    }
    internal class DocumentFileCsvTreeCache_ByCustom6 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom6;
    }
    internal class DocumentFileCsvTreeCache_ByCustom7 : DocumentFileCsvTreeCache_By
    {
        protected override string GetId(DocumentFileCsvTree Input) =>
            Input.Last.Version_Custom7;
    }
}
