using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
    /// <summary>
    /// PostSharp weaves change notification into every auto-property here, so WPF bindings refresh
    /// without hand-written setters.
    /// </summary>
    [NotifyPropertyChanged]
	public class DatabaseConnectionModel
	{
		#region Properties

		/// <summary>
		/// An empty-string assignment is ignored and the previous connection string is kept, so
		/// clearing a bound field leaves the old value rather than blanking it.
		/// </summary>
		[IgnoreValues( "" )]
		public string ConnectionString_Access { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Adt { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_DataSet { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Dbf { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Firebird { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_InterSystemsCache { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_InterSystemsCacheEmbedded { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_MySql { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Odbc { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Oracle { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Pervasive { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_PostgreSql { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Sqlite { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_SqlServer { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_Tps { get; set; }
		/// <summary>
		/// Assigning Unknown is ignored, so the selected database kind stays at its last real
		/// choice.
		/// </summary>
		[IgnoreValues( DatabaseConnectionType.Unknown )]
		public DatabaseConnectionType Type { get; set; }

		#endregion
	}
}
