/*
 * Defines a ResourceDictionary subclass whose constructor adds nothing beyond the implicit
 * base-class construction.
 */
using System.Windows;

namespace UniversalMigrator.Utilities.FileDetector.Wpf.Resources;

/// <summary>
/// Design resource dictionary.
/// </summary>
public partial class __InterfaceExtensionDesignerResources : ResourceDictionary
{
	public __InterfaceExtensionDesignerResources()
	{
	}
}
