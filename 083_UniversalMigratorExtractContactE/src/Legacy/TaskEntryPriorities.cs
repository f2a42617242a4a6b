/*
 * Converts a stored number to TaskEntryPriority: 0 Low, 1 Normal, 2 High, and any other value such
 * as 5 Unknown.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy
{
  internal static class TaskEntryPriorities
  {
    public static TaskEntryPriority Parse(long Id)
    {
      return Id switch
      {
        0 => TaskEntryPriority.Low,
        1 => TaskEntryPriority.Normal,
        2 => TaskEntryPriority.High,
        _ => TaskEntryPriority.Unknown
      };
    }
  }
}
