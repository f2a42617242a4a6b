/*
 * Holds the settings for an extract action: CopyFolderOptions pairs document and folder filters
 * with an import subfolder, and ActionBuilderView keeps a destination path and a source-matter
 * list. PostSharp's NotifyPropertyChanged attribute adds change notification to the view's
 * properties.
 */
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Wpf
{
    public record CopyFolderOptions : DisplayRecord
    {
        public FilterOptions Documents { get; init; } = new();
        public FilterOptions Folders { get; init; } = new();
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string Import_Root_Subfolder { get; init; } = "";
    }

    [NotifyPropertyChanged]
    public class ActionBuilderView : ActionBuilderBase<MainWindowModel>
    {
        public ActionBuilderView(MainWindowModel MainWindowModel) : base(MainWindowModel)
        {
        }

        public string Dest_Path { get; set; }

        /// <summary>
        /// Get-only, so bindings keep one instance, which is emptied rather than replaced.
        /// </summary>
        public ObservableCollection<MatterJsonView> Source_Matters { get; } = new();

        public override void SetMatters(IEnumerable<MatterJsonView> Input)
        {
            base.SetMatters(Input);
            // Runs after the base call, so no entries from before the new input remain.
            Source_Matters.Clear();
        }

        void Source_Matters_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
    }
}
