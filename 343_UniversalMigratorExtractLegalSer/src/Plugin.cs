/*
 * Adds the InterfaceExtension type to an extension pipeline builder and returns RegisterType's
 * result.
 */
using Framework;

namespace UniversalMigrator.Extract.LegalServer.Wpf
{
  public static class Plugin
  {
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
  }
}
