using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Telerik.Windows.Controls;
using PostSharp.Extensibility;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
      public string Include_UnmappedEntity_Name_Text
      {
            get;

            set;
      }

      /// <summary>
      /// The regex is nullable while the paired text is not.
      /// </summary>
      public string? Detect_MatterClient_When_ContactHasCategory_Regex
      {
            get;

            set;
      }

      public string Detect_MatterClient_When_ContactHasCategory_Text
      {
            get;

            set;
      }

      public string? Detect_MatterClient_When_ContactHasRole_Regex
      {
            get;

            set;
      }

      public string Detect_MatterClient_When_ContactHasRole_Text
      {
            get;

            set;
      }

      /// <summary>
      /// Only this class can assign the connections.
      /// </summary>
      public DatabaseConnectionModel? Target_Connection
      {
            get;

            private set;
      }

      public DatabaseConnectionModel? Project_Connection
      {
            get;

            private set;
      }

      public string? Filter_Ids_FromCsv_CachePath_SubDirectory
      {
            get;

            private set;
      }

      public string? Filter_Ids_FromCsv_CachePath_Actual
      {
            get;

            private set;
      }

      public string? Filter_Ids_FromCsv_CachePath_Path
      {
            get;

            set;
      }

      /// <summary>
      /// This is nullable, so callers must check for null before cancelling or disposing it.
      /// </summary>
      public SafeCancellationTokenSource? Wizard_Page_Authorization_IsAuthenticating_TokenSource
      {
            get;

            set;
      }

      public SafeCancellationTokenSource? Wizard_Page_IsExport_Exporting_TokenSource
      {
            get;

            set;
      }

      public string? Undo_Confirm_Text_Required
      {
            get;

            set;
      }

      public string? Undo_Confirm_Text_User
      {
            get;

            set;
      }

      /// <summary>
      /// These option lists are immutable and privately set, so outside code cannot edit them and
      /// only this class can swap one for a new list.
      /// </summary>
      public ImmutableList<RecordTypeConversion> Migration_RecordTypeConversion_Options
      {
            get;

            private set;
      }

      public ImmutableList<int> Migration_Threads_Options
      {
            get;

            private set;
      }

      public ImmutableList<int> Concurrent_Http_Requests_Options
      {
            get;

            private set;
      }

      public ImmutableList<TimeSpan> Http_Requests_Window_Size_Options
      {
            get;

            private set;
      }

      public ImmutableList<int> Http_Requests_Window_Limit_Options
      {
            get;

            private set;
      }

      public TimeZoneInfo Include_TargetTimeZone_Default
      {
            get;

            private set;
      }

      /// <summary>
      /// This is settable from outside while the default beside it is not, so the default keeps
      /// whatever this class assigned.
      /// </summary>
      public TimeZoneInfo Include_TargetTimeZone_Value
      {
            get;

            set;
      }

      /// <summary>
      /// The collection instance is fixed once constructed, since there is no setter, but its items
      /// can still change, so bindings observe additions and removals rather than a replaced list.
      /// </summary>
      public ObservableCollection<TimeZoneInfo> Include_TargetTimeZone_Options
      {
            get;
      }
}
