// Stands in for Telerik.Windows.Controls.RadTabControl (Telerik UI for WPF, not served): a plain WPF
// tab control.
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadTabControl : TabControl
{
}
