/*
 * The launcher's code. Clicking its button opens a new tab through AddTab, which is given the
 * window context and the factories for the tab's header, host and resource links.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    /// <summary>
    /// The launcher: opens a tab with the extractor's host, its header and its resource links.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class InterfaceExtensionDesigner : UserControl
    {
        /// <summary>
        /// Because these are required and init-only, whoever creates the control must set all four
        /// in its initializer. The click handler uses every one of them.
        /// </summary>
        public required Func<MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }
        public required Func<MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }
        public required Func<MainWindowExtenderContext, ResourceLinks> CreateResource1 { get; init; }
        public required MainWindowExtenderContext Context { get; init; }

        public InterfaceExtensionDesigner()
        {
            InitializeComponent();
        }

        private void LaunchApp_Click(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops it from bubbling to the parent elements.
            e.Handled = true;
            // The factories themselves are handed over, not controls, so AddTab is the one that
            // builds the header, the host and the single resource link.
            IMainWindowHostExtensions.AddTab(Context, CreateHeader, CreateHost, [CreateResource1]);
        }
    }
}
