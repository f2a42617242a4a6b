// Stands in for Telerik.Windows.Controls.RadTabItem (Telerik UI for WPF, not served): a plain WPF tab
// item (Header, Content, IsSelected).
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadTabItem : TabItem
{
}
