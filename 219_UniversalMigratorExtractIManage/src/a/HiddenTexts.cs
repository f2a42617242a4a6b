// Stand-ins for the text tables of the legacy iManage extract: the library's table and column names
// (LibraryStrings), the column names of the document versions (DocumentFileVersion), the id prefixes
// (HintPaths) and the messages and names of the hidden table a.be. Their text is not in this
// repository: each constant or property gives its own name, each accessor method of a.be gives
// string.Empty. Nothing here is decoded.
namespace a
{
	/// <summary>
	/// Each accessor takes no arguments and reads no state, so calls may come in any order and any
	/// number of times. Being methods rather than constants, their results cannot serve as switch
	/// case labels, attribute arguments or default parameter values.
	/// </summary>
	internal static class be
	{
		internal static string sc() => string.Empty;
		internal static string sd() => string.Empty;
		internal static string se() => string.Empty;
		internal static string sf() => string.Empty;
		internal static string sg() => string.Empty;
		internal static string sh() => string.Empty;
		internal static string si() => string.Empty;
		internal static string sj() => string.Empty;
		internal static string sk() => string.Empty;
		internal static string sl() => string.Empty;
		internal static string sm() => string.Empty;
		internal static string sn() => string.Empty;
		internal static string so() => string.Empty;
		internal static string sp() => string.Empty;
		internal static string sq() => string.Empty;
	}
}

namespace UniversalMigrator.Extract.IManage
{
	/// <summary>
	/// Each constant is set by nameof, so its text follows any rename. For example, renaming
	/// Columns_Name to Columns_Title also turns the value every caller reads from Columns_Name into
	/// Columns_Title.
	/// </summary>
	internal static class LibraryStrings
	{
		/// <summary>
		/// As constants, these values are compiled into every place that reads them, and they can
		/// be used in switch case labels and attribute arguments.
		/// </summary>
		public const string Audit = nameof(Audit);
		public const string Columns_ActivityId = nameof(Columns_ActivityId);
		public const string Columns_Date = nameof(Columns_Date);
		public const string Columns_Description = nameof(Columns_Description);
		public const string Columns_DocumentId = nameof(Columns_DocumentId);
		public const string Columns_ItemId = nameof(Columns_ItemId);
		public const string Columns_Metadata_DocumentFile_Id = nameof(Columns_Metadata_DocumentFile_Id);
		public const string Columns_Metadata_DocumentFile_Version = nameof(Columns_Metadata_DocumentFile_Version);
		public const string Columns_Name = nameof(Columns_Name);
		public const string Columns_Owner = nameof(Columns_Owner);
		public const string Columns_Type = nameof(Columns_Type);
		public const string Columns_UserId = nameof(Columns_UserId);
		public const string Columns_Version = nameof(Columns_Version);
		/// <summary>
		/// The DocumentFolder_2 and DocumentFolder_8 parts belong to the identifiers and therefore
		/// to the values. DocumentFolder_2Columns_Id is read exactly as written, digit and
		/// underscores included.
		/// </summary>
		public const string DocumentFolder_2Columns_Id = nameof(DocumentFolder_2Columns_Id);
		public const string DocumentFolder_2Columns_ParentId = nameof(DocumentFolder_2Columns_ParentId);
		public const string DocumentFolder_2Columns_Shortcut_DocumentFolder_Id = nameof(DocumentFolder_2Columns_Shortcut_DocumentFolder_Id);
		public const string DocumentFolder_2Columns_Type1 = nameof(DocumentFolder_2Columns_Type1);
		public const string DocumentFolder_2Columns_Type2 = nameof(DocumentFolder_2Columns_Type2);
		public const string DocumentFolder_8Columns_Id = nameof(DocumentFolder_8Columns_Id);
	}

	/// <summary>
	/// These follow the same nameof pattern as LibraryStrings: HintPaths.Contact holds Contact and
	/// HintPaths.UserCategoryParticipant holds UserCategoryParticipant. A value never carries the
	/// HintPaths qualifier.
	/// </summary>
	internal static class HintPaths
	{
		public const string Contact = nameof(Contact);
		public const string CustomTable = nameof(CustomTable);
		public const string DocumentCategory = nameof(DocumentCategory);
		public const string DocumentCategoryPacket = nameof(DocumentCategoryPacket);
		public const string DocumentLocation = nameof(DocumentLocation);
		public const string DocumentRevisionPacket = nameof(DocumentRevisionPacket);
		public const string FolderPacket = nameof(FolderPacket);
		public const string Matter = nameof(Matter);
		public const string UserCategory = nameof(UserCategory);
		public const string UserCategoryParticipant = nameof(UserCategoryParticipant);
		public const string UserPerson = nameof(UserPerson);
	}
}

namespace UniversalMigrator.Extract.IManage.Legacy
{
	partial record DocumentFileVersion
	{
		/// <summary>
		/// These are private, so only code of the DocumentFileVersion record can read them. Each
		/// value keeps the upper-case spelling of its identifier, e.g. KEY holds KEY and CRB holds
		/// CRB, and case-sensitive comparisons depend on that spelling.
		/// </summary>
		private const string KEY = nameof(KEY);
		private const string VER = nameof(VER);
		private const string DEL = nameof(DEL);
		private const string DS = nameof(DS);
		private const string CR = nameof(CR);
		private const string IN = nameof(IN);
		private const string PF = nameof(PF);
		private const string CRB = nameof(CRB);
		private const string CRO = nameof(CRO);
		private const string COM = nameof(COM);
		private const string DT = nameof(DT);
		private const string FL = nameof(FL);
		private const string BF = nameof(BF);
		private const string TYP = nameof(TYP);
	}
}
