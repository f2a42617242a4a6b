/*
 * Describes one tab with a required header and content, plus a resource collection that can still
 * change after creation.
 */
using System.Collections.ObjectModel;

namespace UniversalMigrator.Wpf;

public record CustomTabItem : DisplayRecord
{
  public required object Header { get; init; }
  public required object Content { get; init; }
  public required ObservableCollection<object> Resources { get; init; }
}
