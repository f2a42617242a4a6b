using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// Every account: the active list, then the archived ones that other records name.
/// </summary>
public class AccountCache : MergeCache<AccountJson, AccountCache_Active, AccountCache_Archived>
{
}
