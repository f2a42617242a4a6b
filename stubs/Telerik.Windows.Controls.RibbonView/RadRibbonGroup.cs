// Stands in for Telerik.Windows.Controls.RadRibbonGroup (Telerik UI for WPF, not served): a headered
// items control holding a group of ribbon buttons.
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadRibbonGroup : HeaderedItemsControl
{
}
