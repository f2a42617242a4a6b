/*
 * Plugin entry point that registers the DropBox extraction InterfaceExtension type with the
 * extension pipeline builder.
 */
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;
using Framework;
using Framework.Configuration.BindingModel;
using Framework.Configuration.Templates;
using Framework.Connections;
using Framework.Data;
using Framework.Extensions.Connections;
using Framework.Locking;
using Framework.Reflection;
using Framework.Xml;
using UniversalMigrator.Wpf;
using UniversalMigrator.Wpf.Dialogs;

namespace UniversalMigrator.Extract.DropBox.Wpf
{
	public static class Plugin
    {
        public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder)
        {
            // Returns the builder from RegisterType so callers can chain further registrations.
            return Builder.RegisterType<UniversalMigrator.Extract.DropBox.Wpf.InterfaceExtension>();
        }
    }
}
