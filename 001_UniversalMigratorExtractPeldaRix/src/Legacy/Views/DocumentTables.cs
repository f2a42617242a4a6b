// The text of these tables is not in this repository: the table and field names of the source
// system's document storage, which the document, storage folder and document version rows read,
// and the statement pieces their queries are built from. Each table and field gives its own name;
// each statement piece gives the least text that lets the query stand.
using System.Collections;
using RecursiveDescent.Parsers.DataWindow;

namespace UniversalMigrator.Extract.PeldaRix.Legacy.Views
{
	/// <summary>
	/// One field of a table: its name, which it gives wherever text is asked of it.
	/// </summary>
	internal class SchemaField(string Name, string TableName)
	{
		public string Name { get; } = Name;

		public string TableName { get; } = TableName;

		public IEnumerable<SchemaField> ToEnumerable() => [this];

		/// <summary>The name of the table the field stands in.</summary>
		public string SchemaQualifiedTableName() => TableName;

		public override string ToString() => Name;

		public static implicit operator string(SchemaField This) => This.Name;
	}

	/// <summary>
	/// A table's fields in their order; as text it gives the table's name.
	/// </summary>
	internal class SchemaFields(string TableName, params string[] FieldNames) : IEnumerable<SchemaField>
	{
		private readonly SchemaField[] Fields = [.. FieldNames.Select(x => new SchemaField(x, TableName))];

		public string TableName { get; } = TableName;

		/// <summary>The first field, which keys the table.</summary>
		public SchemaField PrimaryKeyField => Fields[0];

		public IEnumerable<SchemaField> Each() => Fields;

		protected SchemaField this[string FieldName] => Fields.First(x => x.Name == FieldName);

		public IEnumerator<SchemaField> GetEnumerator() => ((IEnumerable<SchemaField>)Fields).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public override string ToString() => TableName;
	}

	/// <summary>The key fields of the document rows and their related tables.</summary>
	internal static class PrimaryKeyFields
	{
		public const string PrimaryKey = nameof(PrimaryKey);
		public const string CPrimaryKey = nameof(CPrimaryKey);
		public const string DocumentFile = nameof(DocumentFile);

		internal static class Tables
		{
			public static SchemaFields Documents_CompressedTable { get; } = new(nameof(Documents_CompressedTable), nameof(Documents_CompressedTable) + "_" + nameof(PrimaryKey));
			public static SchemaFields DocumentFiles { get; } = new(nameof(DocumentFiles), nameof(DocumentFiles) + "_" + nameof(PrimaryKey));
		}
	}

	/// <summary>The tables the document and document version queries read from.</summary>
	internal static class DocumentProfiles_UpgradeTables
	{
		public static SchemaFields Documents_CompressedTable { get; } = new(nameof(Documents_CompressedTable), nameof(Documents_CompressedTable) + "_" + nameof(PrimaryKeyFields.PrimaryKey));
		public static SchemaFields DocumentFiles { get; } = new(nameof(DocumentFiles), nameof(DocumentFiles) + "_" + nameof(PrimaryKeyFields.PrimaryKey));
	}

	/// <summary>The two levels of document type a document is filed under.</summary>
	internal static class DocumentType1
	{
		internal static class PrimaryKeyFields
		{
			public const string PrimaryKey = nameof(DocumentType1) + "_" + nameof(PrimaryKey);

			internal static class Tables
			{
				public static SchemaFields Documents_CompressedTable { get; } = new(nameof(DocumentType1), PrimaryKey);
			}
		}
	}

	/// <inheritdoc cref="DocumentType1"/>
	internal static class DocumentType2
	{
		internal static class PrimaryKeyFields
		{
			public const string PrimaryKey = nameof(DocumentType2) + "_" + nameof(PrimaryKey);

			internal static class Tables
			{
				public static SchemaFields Documents_CompressedTable { get; } = new(nameof(DocumentType2), PrimaryKey);
			}
		}
	}

	/// <summary>The links of documents to matters and of versions to documents.</summary>
	internal static class RelationshipFields_Bridges
	{
		internal static class Upgrades
		{
			/// <summary>The matter key, then the document's number within the matter.</summary>
			public static SchemaFields Matter_Documents { get; } = new(nameof(Matter_Documents), nameof(Matter_Documents) + "_" + nameof(Matter), nameof(Matter_Documents) + "_" + nameof(Number));

			private const string Matter = nameof(Matter);
			private const string Number = nameof(Number);
		}

		internal static class Documents
		{
			public static SchemaFields FileVersions { get; } = new(nameof(FileVersions), nameof(FileVersions) + "_" + nameof(DocumentFile));

			private const string DocumentFile = nameof(DocumentFile);
		}
	}

	/// <summary>The descriptive fields of a document.</summary>
	internal static class TableD
	{
		internal static class Type
		{
			internal static class Document
			{
				public static DocumentFields Fields { get; } = new();
			}
		}

		internal sealed class DocumentFields() : SchemaFields(nameof(TableD),
			nameof(Message_From), nameof(Message_To), nameof(Message_Regarding), nameof(Comments),
			nameof(StorageFolder), nameof(StorageFileName_Actual), nameof(OriginalFileType), nameof(OriginalFileName))
		{
			public SchemaField Message_From => this[nameof(Message_From)];
			public SchemaField Message_To => this[nameof(Message_To)];
			public SchemaField Message_Regarding => this[nameof(Message_Regarding)];
			public SchemaField Comments => this[nameof(Comments)];
			public SchemaField StorageFolder => this[nameof(StorageFolder)];
			public SchemaField StorageFileName_Actual => this[nameof(StorageFileName_Actual)];
			public SchemaField OriginalFileType => this[nameof(OriginalFileType)];
			public SchemaField OriginalFileName => this[nameof(OriginalFileName)];
		}
	}

	/// <summary>The fields of a document version.</summary>
	internal static class TableY
	{
		internal static class Type
		{
			internal static class Document
			{
				public static VersionFields Field { get; } = new();
			}
		}

		internal sealed class VersionFields() : SchemaFields(nameof(TableY), nameof(DocumentKey), nameof(Version_Number), nameof(Revised_At))
		{
			public SchemaField DocumentKey => this[nameof(DocumentKey)];
			public SchemaField Version_Number => this[nameof(Version_Number)];
			public SchemaField Revised_At => this[nameof(Revised_At)];

			public IEnumerable<SchemaField> ToEnumerable() => this;
		}
	}

	/// <summary>The document key as the version query's filter names it.</summary>
	internal static class TableY_Document_Names
	{
		internal static class Fields
		{
			public const string DocumentKey = nameof(DocumentKey);
		}
	}

	/// <summary>The audit fields of the document rows.</summary>
	internal static class AuditRecordE
	{
		public static AuditFields Fields { get; } = new();

		internal sealed class AuditFields() : SchemaFields(nameof(AuditRecordE), nameof(Created_By), nameof(Updated_By), nameof(Created_At), nameof(Updated_At))
		{
			public SchemaField Created_By => this[nameof(Created_By)];
			public SchemaField Updated_By => this[nameof(Updated_By)];
			public SchemaField Created_At => this[nameof(Created_At)];
			public SchemaField Updated_At => this[nameof(Updated_At)];
		}
	}

	/// <summary>
	/// The name the document queries give the table they read, and the statement pieces around it:
	/// every field is read from that one table, and the statement stands as written.
	/// </summary>
	internal static class TableE_CTE
	{
		public const string Name = nameof(TableE_CTE);

		/// <summary>The table that the field at this place in the select list is read from.</summary>
		public static string File(int Index) => Name;

		public static string File_CTE(string Statement) => Statement;

		public static string File_Join => string.Empty;
	}

	/// <summary>
	/// The name the document queries give the storage table, which gives the audit fields; the
	/// piece that maps them adds no text of its own.
	/// </summary>
	internal static class TableE_AUDIT_CTE
	{
		public const string Name = nameof(TableE_AUDIT_CTE);

		public enum MappingMode
		{
			AuditUserAndDateFromParent,
		}

		public static string File_CTE(int FieldCount, MappingMode Mode) => string.Empty;
	}

	/// <summary>
	/// The stored DataWindow definition of the document version content; its text is not in this
	/// repository.
	/// </summary>
	internal sealed class C_737_Dw377_BgRangeResumeHierarchyDecisionsProtestsRoll_Vertical_Exl_Overflow : DataWindowParser
	{
	}

	/// <summary>The version rows of a stored document, as the content query names them.</summary>
	internal static class DocumentStoreVersion
	{
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
	internal partial record DocumentStore
	{
		/// <summary>The key and folder fields of the storage folder rows.</summary>
		internal static class PrimaryKeyFields
		{
			public const string PrimaryKey = nameof(DocumentStore) + "_" + nameof(PrimaryKey);

			public static Views.SchemaField StorageFolder { get; } = new(nameof(StorageFolder), nameof(DocumentStore));

			internal static class Tables
			{
				public static Views.SchemaFields Documents_CompressedTable { get; } = new(nameof(DocumentStore), PrimaryKey);
			}
		}
	}

	internal partial record DocumentFile
	{
		/// <summary>The matter table the document query filters on.</summary>
		private static string TableMatter => nameof(TableMatter);
	}
}

namespace UniversalMigrator.Storage.Legacy.Extensions
{
	/// <summary>
	/// The list helpers the document queries build their select lists with.
	/// </summary>
	internal static class DocumentQueryExtensions
	{
		public static TResult[] ToArray<T, TResult>(this IEnumerable<T> This, Func<T, TResult> Selector) => [.. This.Select(Selector)];

		public static string JoinLines(this IEnumerable<string> This, string Separator) => string.Join(Separator + Environment.NewLine, This);
	}
}
