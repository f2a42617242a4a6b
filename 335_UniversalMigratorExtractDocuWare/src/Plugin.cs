/*
 * Adds InterfaceExtension to the host's extension pipeline and returns the builder from
 * RegisterType, so further registrations can be chained.
 */
using Framework;
using Framework.Abstractions;
using Framework.Abstractions.ComponentModel;
using UniversalMigrator.Extract.DocuWare.Interfaces;
using UniversalMigrator.Wpf;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Extract.DocuWare.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register( ExtensionPipelineBuilder Builder )
        {
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
