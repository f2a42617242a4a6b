// Stands in for Telerik.Windows.Controls.RadComboBox (Telerik UI for WPF, not served): a plain WPF
// combo box (ItemsSource, SelectedItem, SelectionChanged and DropDownOpened come from ComboBox).
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadComboBox : ComboBox
{
}
