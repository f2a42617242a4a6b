/*
 * Holds this partial's connection and filter settings: two connection models that start as fresh
 * instances and only this class can replace, a settable cache path, and a time zone option
 * collection.
 */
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
      /// <summary>
      /// Starts as a new instance instead of null, though the nullable type still lets class code
      /// set null later.
      /// </summary>
      public DatabaseConnectionModel? Target_Connection
      {
            get;

            private set;
      } = new();

      public DatabaseConnectionModel? Project_Connection
      {
            get;

            private set;
      } = new();

      public virtual string? Filter_Ids_FromCsv_CachePath_Path
      {
            get;

            set;
      }

      /// <summary>
      /// Get-only, so the collection instance is fixed after construction; callers change its
      /// items, not the reference.
      /// </summary>
      public ObservableCollection<TimeZoneInfo> Include_TargetTimeZone_Options
      {
            get;
      }
}
