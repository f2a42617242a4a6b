// Stands in for Telerik.Windows.Controls.RadRibbonWindow (Telerik UI for WPF, not served): a plain WPF
// window.
using System.Windows;

namespace Telerik.Windows.Controls;

public class RadRibbonWindow : Window
{
}
