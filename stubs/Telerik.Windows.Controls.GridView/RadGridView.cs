// Stands in for Telerik.Windows.Controls.RadGridView (Telerik UI for WPF, not served): a WPF data grid
// that groups its rows by the columns named in GroupDescriptors.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls;

public class RadGridView : DataGrid
{
    public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register(nameof(ShowGroupPanel), typeof(bool), typeof(RadGridView), new PropertyMetadata(true));

    public RadGridView()
    {
        GroupDescriptors.CollectionChanged += GroupDescriptors_CollectionChanged;
    }

    /// <summary>
    /// Whether the panel that shows the grouping is visible.
    /// </summary>
    public bool ShowGroupPanel
    {
        get => (bool)GetValue(ShowGroupPanelProperty);
        set => SetValue(ShowGroupPanelProperty, value);
    }

    /// <summary>
    /// The grouping levels, outermost first.
    /// </summary>
    public ObservableCollection<ColumnGroupDescriptor> GroupDescriptors { get; } = new();

    private void GroupDescriptors_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Each level groups by the member its column shows.
        Items.GroupDescriptions.Clear();

        foreach (ColumnGroupDescriptor Descriptor in GroupDescriptors)
        {
            if (Descriptor.Column?.DataMemberBinding?.Path?.Path is { Length: > 0 } Path)
            {
                Items.GroupDescriptions.Add(new PropertyGroupDescription(Path));
            }
        }
    }
}
