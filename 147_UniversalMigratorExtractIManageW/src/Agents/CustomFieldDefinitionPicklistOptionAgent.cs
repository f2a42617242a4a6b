/*
 * Declares one concrete picklist option agent per custom field cache by closing the generic
 * CustomFieldDefinitionPicklistOptionAgent1 over that cache type. Each class has an empty body, so
 * all of its behaviour comes from the base class, and only the cache type argument differs.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Internal.Private;

namespace UniversalMigrator.Extract.IManageWork.Agents
{
    /// <summary>
    /// To add an agent for another custom field, declare one more empty class like these and close
    /// the base over the matching cache type.
    /// </summary>
    class Custom1CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom1ApiCache> {}
    class Custom3CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom3ApiCache> {}
    class Custom4CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom4ApiCache> {}
    class Custom5CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom5ApiCache> {}
    class Custom6CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom6ApiCache> {}
    class Custom7CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom7ApiCache> {}
    class Custom8CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom8ApiCache> {}
    class Custom9CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom9ApiCache> {}
    class Custom10CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom10ApiCache> {}
    class Custom11CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom11ApiCache> {}
    class Custom12CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom12ApiCache> {}
    /// <summary>
    /// Twelve cache types get an agent here: Custom1, Custom3 through Custom12, and Custom29.
    /// </summary>
    class Custom29CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent1<UniversalMigrator.Common.IManageWork.Caching.Custom29ApiCache> {}
}
