// The column names and queries of the LaserFiche tables that the storage volume, annotation,
// document node and node field value records read: their text is not in this repository, so each
// name gives its own.
namespace UniversalMigrator.Extract.LaserFiche;

/// <summary>
/// Column names and queries, grouped by the record that reads them. Because nameof yields the
/// identifier as written, Position_1 holds "Position_1" and Content_Text_Size holds
/// "Content_Text_Size", underscores kept.
/// </summary>
internal static class LaserFicheAdoNetExtractorConstants
{
	/// <summary>
	/// The members declared directly here are shared names. A nested class that declares the same
	/// name, as DocumentNode does with Id, Kind and Comment, hides the outer one inside it. Both
	/// still give the same text, because nameof yields only the simple identifier.
	/// </summary>
	internal static class DatabaseConstants
	{
		public const string Id = nameof(Id);
		public const string DocumentNodeId = nameof(DocumentNodeId);
		public const string VersionNumber = nameof(VersionNumber);
		public const string AnnotationId = nameof(AnnotationId);
		public const string ItemId = nameof(ItemId);
		public const string Kind = nameof(Kind);
		public const string Created_By = nameof(Created_By);
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);
		public const string Comment = nameof(Comment);
		/// <summary>
		/// Positions run 1 to 6 and colors 1 to 3, each a constant of its own rather than one
		/// composite name.
		/// </summary>
		public const string Position_1 = nameof(Position_1);
		public const string Position_2 = nameof(Position_2);
		public const string Position_3 = nameof(Position_3);
		public const string Position_4 = nameof(Position_4);
		public const string Position_5 = nameof(Position_5);
		public const string Position_6 = nameof(Position_6);
		public const string Rotation = nameof(Rotation);
		public const string Color_1 = nameof(Color_1);
		public const string Color_2 = nameof(Color_2);
		public const string Color_3 = nameof(Color_3);
		public const string Thickness = nameof(Thickness);
		public const string Opacity = nameof(Opacity);
		public const string StampId = nameof(StampId);
		public const string Content_Bitmap = nameof(Content_Bitmap);
		public const string Content_Text = nameof(Content_Text);
		public const string Content_Text_Size = nameof(Content_Text_Size);
		public const string ZOrder = nameof(ZOrder);
		public const string AnnotationReasonId = nameof(AnnotationReasonId);

		internal static class StorageVolume
		{
			public const string Name = nameof(Name);
			public const string Path = nameof(Path);
			/// <summary>
			/// Each nested group has a Query constant: StorageVolume.Query, PageAnnotation.Query
			/// and DocumentNode.Query all hold "Query", so only the class prefix tells them apart
			/// in code.
			/// </summary>
			public const string Query = nameof(Query);
		}

		internal static class PageAnnotation
		{
			public const string Query = nameof(Query);
		}

		internal static class DocumentNode
		{
			public const string Id = nameof(Id);
			public const string ParentId = nameof(ParentId);
			public const string Kind = nameof(Kind);
			public const string Attributes = nameof(Attributes);
			public const string Name = nameof(Name);
			public const string Extension = nameof(Extension);
			public const string MimeType = nameof(MimeType);
			public const string Comment = nameof(Comment);
			public const string Blob_StorageId = nameof(Blob_StorageId);
			public const string StorageVolumeId = nameof(StorageVolumeId);
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
			public const string Query = nameof(Query);
		}

		/// <summary>
		/// Read through the Columns alias in DocumentNodeCustomFieldValue. Its per-node list wraps
		/// FieldValueQuery as a subquery and filters on DocumentNodeId, so that query's result must
		/// include a column with that name.
		/// </summary>
		internal static class DocumentNodeCustomFieldValue
		{
			public const string DocumentNodeId = nameof(DocumentNodeId);
			public const string CustomFieldDefinitionId = nameof(CustomFieldDefinitionId);
			public const string FieldValueNumber = nameof(FieldValueNumber);
			public const string StringValue = nameof(StringValue);
			public const string NumberValue = nameof(NumberValue);
			public const string DateValue = nameof(DateValue);
			public const string ByteValue = nameof(ByteValue);
			public const string FieldValueQuery = nameof(FieldValueQuery);
		}
	}
}
