using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// Every contact: the active list, then the archived ones that other records name.
/// </summary>
public class ContactCache : MergeCache<ContactJson, ContactCache_Active, ContactCache_Archived>
{
}
