using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public static class PersonJsonExtensions
{
    extension(PersonJson)
    {
        /// <summary>
        /// The content-model type of the nodes that hold people, as a search names it.
        /// </summary>
        public static string TypeId => "cm:person";
    }
}
