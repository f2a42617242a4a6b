/*
 * Code-behind for a ribbon window that edits the find/replace rows of the model passed in as
 * Parent. Every click handler marks its event handled and does nothing when Parent is null. Rows
 * can be added blank or imported from category ids found by scanning the source. They can also be
 * handed to a shared predict routine, which requires a migration handler with a selected category
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    /// <summary>
    /// Interaction logic for MigrationWindowExtenderPopup.xaml
    /// </summary>
    public partial class MigrationWindowExtenderPopup : Telerik.Windows.Controls.RadRibbonWindow, IDataModelGet<MigrationWindowExtenderPopupModel>
    {
        public MigrationWindowExtenderPopupModel DataModel { get; }

        public MigrationWindowExtenderPopup(MigrationWindowExtenderModel? ParentModel)
        {
            InitializeComponent();

            DataModel = IDataModelExtensions.DataModel<MigrationWindowExtenderPopupModel>(this);
            DataModel.Parent = ParentModel;
        }
        /// <summary>
        /// The parameterless form leaves Parent null, so every handler in this window exits without
        /// changes.
        /// </summary>
        public MigrationWindowExtenderPopup() : this(null)
        { }

        private void Mapping_Add_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            if (DataModel.Parent is { } Parent)
            {
                // A new row starts enabled with empty Find and Replace, ready to be edited in the
                // grid.
                CleanupCategoryModel item = new()
                {
                    Enabled = true,
                    Find = "",
                    Replace = ""
                };
                Parent.Cleanup_Categories_FindReplace.Add(item);
            }
        }
        private void Mapping_Import_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            if (DataModel.Parent is { } Model && Model.MainWindowModel is { } MainWindowModel)
            {
                // The scan uses the current source path, the folder and file filters, and the
                // selected path-position depth, which is the same depth that Freeze copies into
                // the settings.
                var ImportTree = ImportTreeGenerator.GenerateTree(
                    new()
                    {
                        Source_Path = MainWindowModel.ActionBuilder.Source_Path,
                        Folders_Filter = MainWindowModel.ActionBuilder.FolderFilter.ToOptions().ToFolderOptions(),
                        Files_Filter = MainWindowModel.ActionBuilder.FileFilter.ToOptions().ToFileOptions(),
                        Category_PathPosition = Model.Cleanup_Categories_PathPositions_Selected.Depth
                    }
                );
                // Ids are collected case-insensitively, so "Tax" and "tax" produce a single row.
                HashSet<string> Existing_Metadata_Category_Ids = ImportTree.FileJobsRecursive()
                    .Select(x => x.Final.DocumentCategory.Id)
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase);

                // Freezing turns each Find into a wildcard and keeps only enabled rows. An id that
                // matches any enabled row is skipped: with an enabled row "inv*", "invoice" is not
                // added. An id covered only by a disabled row is added again.
                MigrationWindowExtenderSettings Existing = Model.Freeze();
                // ToList takes the ids before the loop adds rows to the model's collection.
                foreach (var Item in Existing_Metadata_Category_Ids.Where(x => !Existing.Cleanup_Categories_FindReplace.Any(y => y.Find.IsMatch(x))).ToList())
                {
                    CleanupCategoryModel item = new()
                    {
                        Enabled = true,
                        Find = Item,
                        Replace = ""
                    };
                    Model.Cleanup_Categories_FindReplace.Add(item);
                }
            }
        }

        private void Mapping_Predict_Item_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // The target row comes from the button's CommandParameter, and clicks from any other
            // source are ignored.
            if (sender is ButtonBase ButtonBase && ButtonBase.CommandParameter is CleanupCategoryModel CleanupCategoryModel)
            {
                Mapping_Predict_Items(CleanupCategoryModel);
            }
        }
        private void Mapping_Predict_All_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // The rows are copied into a list, and a null Parent yields an empty one.
            List<CleanupCategoryModel> Cleanup_Categories_FindReplace = (DataModel.Parent?.Cleanup_Categories_FindReplace).EmptyIfNull().ToList();
            Mapping_Predict_Items(Cleanup_Categories_FindReplace);
        }
        private void Mapping_Predict_Missing_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // Only rows whose Replace is blank are selected, so rows that already have a
            // replacement stay as they are.
            List<CleanupCategoryModel> MatchingModels = (DataModel.Parent?.Cleanup_Categories_FindReplace).EmptyIfNull().Where(x => x.Replace.IsBlank()).ToList();
            Mapping_Predict_Items(MatchingModels);
        }

        private void Mapping_Predict_Items(params CleanupCategoryModel[] Models) => Mapping_Predict_Items(Models.AsEnumerable());
        private void Mapping_Predict_Items(IEnumerable<CleanupCategoryModel> Models)
        {
            // All three must hold: a Parent, a migration handler on its main window model, and a
            // selected category attribute in the handler's settings.
            if (DataModel.Parent is { } Parent
                && Parent.MainWindowModel?.MigrationHandler is MigrationHandler MigrationHandler
                && MigrationHandler.Settings is { ProfileAttributes_Category_Selected: { } ProfileAttributes_Category_Selected })
            {
                foreach (CleanupCategoryModel Model in Models)
                {
                }
            }
        }
    }
}
