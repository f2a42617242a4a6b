/*
 * Adds the InterfaceExtension type to the supplied pipeline builder and returns what RegisterType
 * returns.
 */
using System.Windows;
using UniversalMigrator.Extract.Graph.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

public static class Plugin
{
    public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder) => Builder
        .RegisterType<InterfaceExtension>();
}
