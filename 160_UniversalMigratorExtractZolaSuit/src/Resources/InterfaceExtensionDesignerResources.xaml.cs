namespace UniversalMigrator.Extract.ZolaSuite.Wpf.Resources {
   public partial class __InterfaceExtensionDesignerResources { }
}
