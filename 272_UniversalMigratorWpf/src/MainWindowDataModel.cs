/*
 * View model for the main window: it tracks which page is shown, which custom tab is selected, and
 * formats product and platform text for binding. The class-level aspect raises change
 * notifications, including for computed properties. The constructor listens to its own
 * notifications so that selecting a custom tab with content also switches the page. The boolean
 * View_Is* properties each map one value of View, so that checked-state bindings stay in step
 * through that single enum.
 */
#region + Using Directives

using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;
using UniversalMigrator.Storage;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

using Framework.Products;

using UniversalMigrator;

using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Navigation;

using PostSharp.Patterns.Model;
using PostSharp.Extensions;

#endregion

namespace UniversalMigrator.Wpf
{
    [NotifyPropertyChanged]

    public class MainWindowDataModel : DisplayClass
    {

        public bool IsLoading { get; set; } = true;

        public ProductDefinition Product { get; set; }

        public ObservableCollection<MainWindowExtenderInstance> AllExtensions { get; private set; } = [];

        public ObservableCollection<CustomTabItem> CustomTabItems { get; private set; } = [];

        public ActivateDataModel Activate { get; } = new();

        public TermsDataModel Terms { get; } = new();

        public ExtensionViewDataModels ExtensionViews { get; }

        public MainWindowView View { get; set; } = MainWindowView.Home;

        /// <summary>
        /// Keeps only the last segment of the entry folder path, so a folder named Migrator yields
        /// "Migrator".
        /// </summary>
        string RootFolder { get; } = Path.GetFileName(Entry.Location.FolderPath);

        /// <summary>
        /// Combines the product long name, or "Universal Migrator" when no product is set, with the
        /// folder name.
        /// </summary>
        [SafeForDependencyAnalysis]
        public string Title { get => new[] { Product?.LongName ?? "Universal Migrator", RootFolder }.JoinSeparator(); }

        public MainWindowDataModel()
        {
            // Field initializers have already run, so AllExtensions exists and is shared with the
            // extension views rather than copied.
            ExtensionViews = new ExtensionViewDataModels(AllExtensions);

            // The aspect adds INotifyPropertyChanged at build time, so the class only has it at
            // runtime and must subscribe through a type test.
            if (this is INotifyPropertyChanged notify) notify.PropertyChanged += This_PropertyChanged;
        }

        void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // View_Content follows View_Selected, so picking a tab with content moves the page to
            // CustomTab. A null content leaves View as it is.
            if (e.PropertyName is nameof(View_Content) && View_Content is not null) View = MainWindowView.CustomTab;
        }

        #region + Tabs

        [IgnoreValues(false)]
        public bool View_IsHome
        {
            get => View is MainWindowView.Home;
            // The assigned value is not read, so any write selects Home.
            set => View = MainWindowView.Home;
        }

        [IgnoreValues(false)]
        public bool View_IsBackup
        {
            // This flag tracks Extract.
            get => View is MainWindowView.Extract;
            set => View = MainWindowView.Extract;
        }

        [IgnoreValues(false)]
        public bool View_IsOther
        {
            get => View is MainWindowView.Analyze;
            set => View = MainWindowView.Analyze;
        }

        [IgnoreValues(false)]
        public bool View_IsRestore
        {
            get => View is MainWindowView.Inject;
            set => View = MainWindowView.Inject;
        }

        [IgnoreValues(false)]
        public bool View_IsUndo
        {
            get => View is MainWindowView.Delete;
            set => View = MainWindowView.Delete;
        }

        [IgnoreValues(false)]
        public bool View_IsSupport
        {
            get => View is MainWindowView.Support;
            set => View = MainWindowView.Support;
        }

        [IgnoreValues(false)]
        public bool View_IsUnlock
        {
            get => View is MainWindowView.Unlock;
            set => View = MainWindowView.Unlock;
        }

        [IgnoreValues(false)]
        public bool View_IsCustomTab
        {
            get => View is MainWindowView.CustomTab;
            set => View = MainWindowView.CustomTab;
        }

        #endregion

        #region + Dynamic Pages

        [IgnoreValues(null)]
        public object View_Selected { get; set; }

        /// <summary>
        /// Gives null unless the selection is a CustomTabItem, which also makes View_Resources null
        /// below.
        /// </summary>
        public object View_Content => View_Selected is CustomTabItem t ? t.Content : null;

        /// <summary>
        /// A null collection makes the comparison false, which hides resources when no custom tab
        /// is selected.
        /// </summary>
        public bool View_Resources_IsVisible => View_Resources?.Count > 0;
        public ObservableCollection<object> View_Resources => View_Selected is CustomTabItem t ? t.Resources : null;

        [IgnoreValues(true)]
        public bool View_IsUnselectable { get; set; }

        #endregion

        #region + Product Versions

        /// <summary>
        /// Missing parts of a Version are -1, and a null Product makes every part null. Both fail x
        /// &gt;= 0 and are dropped, so version 1.2.3 yields "01.02.03".
        /// </summary>
        [SafeForDependencyAnalysis]
        public string Product_VersionNumberString => new int?[]
        {
            Product?.Version.Major,
            Product?.Version.Minor,
            Product?.Version.Build,
            Product?.Version.Revision,

        }.Where(x => x >= 0).Select(x => $"{x:D2}").Join(".");
        
        /// <summary>
        /// Gives an empty string when there is no product.
        /// </summary>
        [SafeForDependencyAnalysis]
        public string Product_BuildDateIso8601 => Product?.BuildDate.Date.ToDateOnly().Format()?.AsIso8601() ?? "";

        [SafeForDependencyAnalysis]
        public string Product_BuildDateShort => $"{Product?.BuildDate:dddd, MMMM d}";

        [SafeForDependencyAnalysis]
        public string Product_BuildDateLong => $"{Product?.BuildDate:D}";

        [SafeForDependencyAnalysis]
        public string Product_BuildTimeString => $"{Product?.BuildDate:t}";

        public Architecture System_OSArchitecture { get; set; }
        public Architecture System_ProcessArchitecture { get; set; }

        [SafeForDependencyAnalysis]
        public string System_PlatformString
        {
            // Matching architectures give one name, such as "x64". Otherwise both are shown, such
            // as "x64 on arm64".
            get { var process = System_ProcessArchitecture.ToString().ToLowerInvariant(); var os = System_OSArchitecture.ToString().ToLowerInvariant(); return process == os ? process ?? "" : $"{process} on {os}"; }
        }

        #endregion

    }
}
