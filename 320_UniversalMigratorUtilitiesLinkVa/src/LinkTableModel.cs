/*
 * Holds one table's display state: its name, a live collection of bar models, expand and
 * visibility flags, and a maximum value.
 */
using System.Collections.ObjectModel;

using PostSharp.Patterns.Model;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf;

[NotifyPropertyChanged]
sealed class LinkTableModel : DisplayClass
{
	public required string Table { get; init; }
	/// <summary>
	/// Get-only, so the collection instance never changes; bars are added or removed in place, and
	/// ObservableCollection reports each change.
	/// </summary>
	public ObservableCollection<LinkBarModel> Bars { get; } = [];
	public bool IsExpanded { get; set; } = true;
	public bool IsVisible { get; set; }
	public double Max { get; set; } = 1.0;
}
