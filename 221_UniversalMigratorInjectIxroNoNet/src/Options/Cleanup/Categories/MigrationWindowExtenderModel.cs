/*
 * Holds the cleanup-category options for a WPF window: an on/off switch, a path depth picked from
 * a fixed list, two allow flags, and an editable find/replace list of categories.
 */
using PostSharp.Patterns.Model;
using System.Collections.Immutable;
using System.Collections.ObjectModel;

using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    /// <summary>
    /// The PostSharp aspect raises property-change notifications for the properties, so bound
    /// controls update.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationWindowExtenderModel
    {
        private DepthItem _cleanupCategoriesPathPositionsSelected = DepthItems.Depth2;

        public MainWindowModel MainWindowModel { get; set; }

        public bool Cleanup_Categories { get; set; } = true;

        public ImmutableList<DepthItem> Cleanup_Categories_PathPositions { get; } = DepthItems.Tree0;

        public DepthItem Cleanup_Categories_PathPositions_Selected
        {
            get { return _cleanupCategoriesPathPositionsSelected; }
            set
            {
                // A null assignment is ignored, so clearing the selection from the UI keeps the
                // previous value, initially Depth2.
                if (value != null)
                {
                    _cleanupCategoriesPathPositionsSelected = value;
                }
            }
        }

        public bool Cleanup_Categories_Missing_Allow { get; set; } = false;

        public bool Cleanup_Categories_Invalid_Allow { get; set; } = false;

        /// <summary>
        /// Get-only, so bindings keep one collection instance and edits happen in place.
        /// </summary>
        public ObservableCollection<CleanupCategoryModel> Cleanup_Categories_FindReplace { get; } = new ObservableCollection<CleanupCategoryModel>();

    }

}
