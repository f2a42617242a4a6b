/*
 * Registers the ZolaSuite interface extension type with the extension pipeline.
 */
using Framework;
using UniversalMigrator.Extract.ZolaSuite.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf {
   public static class Plugin {

      /// <summary>
      /// Returns the builder so that registrations can chain.
      /// </summary>
      public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
         => Builder
            .RegisterType<InterfaceExtension>();
   }
}
