/*
 * Specializes the framework's generic ApplicationResourcesExtension with this assembly's resource
 * dictionary type.
 */
using System.Windows;
using System.Xaml;

namespace UniversalMigrator.Transform.Email.Wpf;

internal class ApplicationResourcesExtension : Framework.Windows.Wpf.ApplicationResourcesExtension<Resources.__AssemblyResources>;
