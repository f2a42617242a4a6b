/*
 * Maps numeric audit action codes to DocumentHistoryType. Only the listed codes have members; gaps
 * such as 12, 14 to 16, 20, 21 and 23 to 26, codes above 27 and null all give Unknown.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class DocumentHistoryTypes
{
	public static DocumentHistoryType Parse(long? Input)
	{
		return Input switch
		{
			0L => DocumentHistoryType.Open,
			1L => DocumentHistoryType.View,
			2L => DocumentHistoryType.CheckOut,
			3L => DocumentHistoryType.CheckIn,
			4L => DocumentHistoryType.ChangProfile,
			5L => DocumentHistoryType.Close,
			6L => DocumentHistoryType.Create,
			7L => DocumentHistoryType.CreateVersion,
			8L => DocumentHistoryType.ChangeSecurity,
			9L => DocumentHistoryType.Copy,
			10L => DocumentHistoryType.Print,
			11L => DocumentHistoryType.Mail,
			13L => DocumentHistoryType.Delete,
			17L => DocumentHistoryType.Release,
			18L => DocumentHistoryType.Export,
			19L => DocumentHistoryType.Modify,
			22L => DocumentHistoryType.Declared,
			27L => DocumentHistoryType.FolderDeleted,
			_ => DocumentHistoryType.Unknown,
		};
	}

	/// <summary>
	/// Only Modify counts; CheckIn and CreateVersion also touch content but return false here.
	/// </summary>
	public static bool IsModify(DocumentHistoryType Input)
	{
		return Input == DocumentHistoryType.Modify;
	}
}
