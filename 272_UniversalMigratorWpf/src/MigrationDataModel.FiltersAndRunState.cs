/*
 * Holds the filter, HTTP throttling, run, undo and wizard-page state of the migration model as
 * settable properties with defaults, plus read-only properties derived from them on every read.
 * Change notification is available through PropertyChanged and OnPropertyChanged.
 */
using UniversalMigrator.Storage;
using Framework.Windows.Wpf;
using Framework.Windows.Wpf.Controls;
using PostSharp.Patterns.Model;
using PostSharp.Aspects;
using Framework.Windows.Logging;
using Framework.Windows.Wpf.Logging;
using System;
using System.Transactions;
using PostSharp.Extensions;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Wpf.Applications.Presentations.Origins.Implementations;
using UniversalMigrator.Wpf.Applications.Presentations.Destinations.Implementations;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel : INotifyPropertyChanged
    {
        #region Fields



        #endregion

        #region Filters

        /// <summary>
        /// Tri-state select-all. The getter calls each getter key from Include_All_Properties and
        /// returns the shared value when exactly one distinct value comes back, otherwise null. For
        /// example, true, true, false gives null, and so does an empty set. The setter ignores null
        /// and passes true or false to each setter value.
        /// </summary>
        [SafeForDependencyAnalysis]
        public bool? Include_All { get { return Include_All_Properties().Keys.Select(x => x()).Distinct().ToList() is var x && x.Count == 1 ? x.FirstOrDefault() : null; } set { if (value is { } x) foreach (var y in Include_All_Properties().Values) y(x); } }

        public DateTime? Filter_Date_From { get; set; } = default(DateTime?);
        public DateTime? Filter_Date_Till { get; set; } = default(DateTime?);

        /// <summary>
        /// Subtracting nullable dates gives null when either end is missing, which yields false.
        /// Only a span over 400 days is true, so a Till earlier than From gives false.
        /// </summary>
        [SafeForDependencyAnalysis]
        public bool Filter_Date_IsLarge => Filter_Date_Till - Filter_Date_From is TimeSpan { } x ? x.TotalDays > 400 : false;

        public bool Filter_Date_IsNull => Filter_Date_Till is null || Filter_Date_From is null;

        public int Concurrent_Http_Requests { get; set; } = 5;
        public int Http_Requests_Window_Limit { get; set; } = 10;
        public TimeSpan Http_Requests_Window_Size { get; set; } = TimeSpan.FromSeconds(10);

        #endregion

        #region Migration

        public int Migration_Threads { get; set; } = 1;
        public ImmutableList<RecordTypeConversion> Migration_RecordTypeConversion_Options { get; } = Enum.GetValues<RecordTypeConversion>().ToImmutableList();

        public bool Output_Visible { get; set; } = false;
        public bool Migration_Started { get; set; } = false;
        public bool Migration_Continue { get; set; } = true;
        /// <summary>
        /// Start and Stop are exact opposites, so only one can be enabled at a time.
        /// </summary>
        public bool Migration_Start_Enabled => !Migration_Started;
        public bool Migration_Stop_Enabled => Migration_Started;

        public bool Migration_Continuous { get; set; }

        #endregion

        #region Undo

        /// <summary>
        /// With no undo request the result is Default. A request needs the user text to equal the
        /// required text to give Undo, and any other text gives None rather than Default, so a
        /// mismatch never falls back to a normal run.
        /// </summary>
        public MigrationMode Migration_Mode
        {
            get
            {
                var Result = MigrationMode.Default;
                if (Undo_Requested)
                    if (Undo_Confirm_Text_User == Undo_Confirm_Text_Required)
                        Result = MigrationMode.Undo;
                    else
                        Result = MigrationMode.None;
                return Result;
            }
        }

        /// <summary>
        /// Init-only, so the request is fixed once the model is created.
        /// </summary>
        public bool Undo_Requested { get; init; }

        #endregion


        #region Wizard

        /// <summary>
        /// The current page; the fixed indices below number the five pages 0 to 4 for comparison
        /// with it.
        /// </summary>
        public virtual long Wizard_Page_Index { get; set; } = 0;
        public virtual int Wizard_Page_IsOverview_Index => 0;
        public virtual int Wizard_Page_IsGeneral_Index => 1;
        public virtual int Wizard_Page_IsGeneralVerifying_Index => 2;
        public virtual int Wizard_Page_IsDataSelection_Index => 3;
        public virtual int Wizard_Page_IsExport_Index => 4;
        public virtual bool Wizard_Page_IsExport_Exporting { get; set; } = false;
        public virtual bool Wizard_Page_IsGeneralVerifying_InProgress { get; set; } = false;
        public virtual bool Wizard_Page_Authorization_IsAuthenticating { get; set; } = false;



        #endregion


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when none is passed.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));

        #endregion



    }
}
