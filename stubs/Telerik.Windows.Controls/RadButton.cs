// Stands in for Telerik.Windows.Controls.RadButton (Telerik UI for WPF, not served): a plain WPF button.
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadButton : Button
{
}
