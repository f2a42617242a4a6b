/*
 * Declares a cache of UserTypePicklistOption records that adds nothing to Cache.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal class UserTypeCache : Cache<UserTypePicklistOption>
{

}
