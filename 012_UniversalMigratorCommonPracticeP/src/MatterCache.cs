using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// Every matter: the active list, then the archived ones that other records name.
/// </summary>
public class MatterCache : MergeCache<MatterJson, MatterCache_Active, MatterCache_Archived>
{
}
