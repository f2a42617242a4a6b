/*
 * Instance caches, each fixed to one protected object definition by name. Every subclass only
 * passes its name to ObjectInstanceApiCache, so all caching behaviour comes from that base.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{

    /// <summary>
    /// Parameterless constructors let these caches be created without the caller knowing the
    /// definition name.
    /// </summary>
    public class BillInstanceApiCache : ObjectInstanceApiCache
    {
        public BillInstanceApiCache() : base(ProtectedObjectDefinitionNames.Bills)
        {
        }
    }

    public class UserInstanceApiCache : ObjectInstanceApiCache
    {
        public UserInstanceApiCache() : base(ProtectedObjectDefinitionNames.Users)
        {
        }
    }

    public class DocumentCodeInstanceApiCache : ObjectInstanceApiCache
    {
        public DocumentCodeInstanceApiCache() : base(ProtectedObjectDefinitionNames.DocumentCodes)
        {
        }
    }

    public class UserCategoryInstanceApiCache : ObjectInstanceApiCache
    {
        public UserCategoryInstanceApiCache() : base(ProtectedObjectDefinitionNames.UserCategories)
        {
        }
    }
}
