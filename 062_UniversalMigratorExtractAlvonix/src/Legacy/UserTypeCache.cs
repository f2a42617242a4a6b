using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// Adds no members; all loading and lookup behavior comes from the base cache.
/// </summary>
internal class UserTypeCache : Cache<UserTypePicklistOption>
{

}
