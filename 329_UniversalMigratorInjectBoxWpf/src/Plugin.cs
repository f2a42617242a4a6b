/*
 * Lets the host register this plugin's InterfaceExtension type in its extension pipeline.
 */
using global::Framework;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::UniversalMigrator;
namespace UniversalMigrator.Inject.Box.Wpf
{
  public static class Plugin
  {
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
    {
      // The builder returned here allows further chained registrations.
      return Builder.RegisterType<InterfaceExtension>();
    }
  }
}
