// Stands in for Telerik.Windows.Controls.RadRibbonButton (Telerik UI for WPF, not served): a button
// in a ribbon group.
namespace Telerik.Windows.Controls;

public class RadRibbonButton : RadButton
{
}
