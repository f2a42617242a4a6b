using System.Collections.Immutable;

namespace UniversalMigrator.Common.RocketMatter.Agents;

/// <summary>
/// Users come entirely from UserApiCache_ByBrute; this type adds no members.
/// </summary>
public class UserApiCache : UserApiCache_ByBrute
{
} // End of class
