using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.Folder.Wpf
{
    [NotifyPropertyChanged]
    public partial class MigrationEngineModel : UniversalMigrator.Wpf.InjectorDataModel
    {
        /// <summary>
        /// PostSharp's NotifyPropertyChanged raises PropertyChanged for each of these
        /// auto-properties, so the WPF bindings refresh without handwritten setters.
        /// </summary>
        public string Token_Matter_Description { get; set; }

        public string Token_Matter_Subject { get; set; }

        public string Token_Matter_ReferenceCode { get; set; }

        public string Token_Matter_Status { get; set; }

    }
}
