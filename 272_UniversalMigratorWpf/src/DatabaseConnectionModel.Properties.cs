/*
 * Declares the partial model's connection-string properties, one per storage kind, plus its
 * connection type, each tagged with IgnoreValues.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
	public partial class DatabaseConnectionModel
	{
		#region Properties

		[IgnoreValues( "" )]
		public string ConnectionString_Access { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_DataSet { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_InterSystemsCacheEmbedded { get; set; }
		[IgnoreValues( "" )]
		public string ConnectionString_PostgreSql { get; set; }
		/// <summary>
		/// Type is tagged with DatabaseConnectionType.Unknown, where the string properties above
		/// are tagged with an empty string.
		/// </summary>
		[IgnoreValues( DatabaseConnectionType.Unknown )]
		public DatabaseConnectionType Type { get; set; }

		#endregion
	}
}
