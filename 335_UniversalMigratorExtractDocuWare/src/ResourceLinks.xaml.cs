/*
 * Code-behind for a XAML control kept out of the designer toolbox, whose constructor only loads
 * its markup.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Wpf;
using Framework.Connectivity;
using Framework.Connectivity.ComponentModel;
using Framework.Connectivity.Net.Http;
using DocuWare = UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Wpf;

/// <summary>
/// List of resources that we can use.
/// </summary>
[DesignTimeVisible(false), ToolboxItem(false)]
public partial class ResourceLinks
{
    public ResourceLinks()
    {
        // Must run first, since named XAML elements stay unset until it has run.
        this.InitializeComponent();
    }
}
