/*
 * Holds the popup's parent model, with PostSharp raising change notifications when Parent is set.
 */
using System.Windows;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    [NotifyPropertyChanged]
    public class MigrationWindowExtenderPopupModel
    {
        public MigrationWindowExtenderModel? Parent { get; set; }
    }
}
