// Stands in for Telerik UI for WPF's Telerik.Windows.Controls.Chart assembly (not served): maps the
// Telerik XAML namespace onto the CLR namespaces of the stand-in chart and axes.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]
