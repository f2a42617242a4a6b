/*
 * Registers a migration window extender: the parameterless constructor passes the static
 * ExtenderLocation and the ExtenderConstructor factory to the generic base class.
 */
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories;

#region Using Directives

#endregion

public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
{
    #region Static

    public static readonly MigrationWindowExtenderLocation ExtenderLocation;

    /// <summary>
    /// Factory handed to the base class; each call builds a new interface designer around the args
    /// it receives.
    /// </summary>
    public static MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args)
    {
        return new MigrationWindowExtenderInterfaceDesigner(args);
    }

    #endregion

    #region Constructors

    public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor)
    {
    }

    #endregion
}
