// Stands in for Telerik UI for WPF's Telerik.Windows.Controls.Input assembly (not served): maps the
// Telerik XAML namespace onto the CLR namespace of the stand-in controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
