/*
 * Indexes document categories by a string key. AsyncLookup gets the entries of the required
 * DocumentCategoryCache as its values, and GetId keys each one by ReferenceCode.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class DocumentCategoryCache_ByRpkey : AsyncLookup<string, DocumentCategory>
    {
        public required DocumentCategoryCache Cache { protected get; init; }

        protected override string GetId(DocumentCategory Input)
        {
            return Input.ReferenceCode;
        }
    
        /// <summary>
        /// The wrapped cache is returned unchanged as the asynchronous value source.
        /// </summary>
        protected override IAsyncEnumerable<DocumentCategory> GetValuesAsync()
        {
            return Cache;
        }
    }
}
