/*
 * Binds the base definition cache to the document codes object and adds no field lookups beyond
 * the base initialization.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class DocumentCodeDefinitionApiCache : DefinitionApiCache
    {
        protected override void InitializeFields()
        {
            base.InitializeFields();
        }
        public DocumentCodeDefinitionApiCache() : base(ProtectedObjectDefinitionNames.DocumentCodes)
        {
        }
    }
}
