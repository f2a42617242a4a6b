/*
 * Binds ListCache to UserJson; UserCache_Archived pairs with it as the second type argument of
 * GetCache.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(UserCache))]
public class UserCache_Active : ListCache<UserJson> {
}
