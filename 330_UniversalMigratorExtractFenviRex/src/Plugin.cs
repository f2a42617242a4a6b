/*
 * Registers this extractor's interface extension type with the host's extension pipeline.
 */
using Framework;

namespace UniversalMigrator.Extract.FenviRex.Wpf;

public static class Plugin
{
  public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) =>
    Builder
      .RegisterType<InterfaceExtension>();
}
