/*
 * Registers the WorkDrive InterfaceExtension type with the given pipeline builder and returns what
 * that registration call returns.
 */
using Framework;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Wpf
{
  public static class Plugin
  {
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
    {
        return Builder.RegisterType<global::UniversalMigrator.Extract.Zoho.WorkDrive.Wpf.InterfaceExtension>();
    }
  }
}
