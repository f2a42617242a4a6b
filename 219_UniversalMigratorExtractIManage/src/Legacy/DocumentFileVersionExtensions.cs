/*
 * Extension methods that read one custom column value from a DocumentFileVersion. Each typed
 * getter looks the column number up in the per-type CustomValues collection and returns that
 * lookup's nullable result. GetPicklist and GetValue first ask CustomColumns.GetKind which kind
 * the column is, then call the matching typed getter, so a value is found only in the store for
 * that kind.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class DocumentFileVersionExtensions
{
	public static bool? GetBool(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_Bool.TryGetValue(Column);
	}

	public static double? GetDouble(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_Double.TryGetValue(Column);
	}

	public static DateTime? GetDateTime(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_DateTime.TryGetValue(Column);
	}

	public static string? GetString(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_String.TryGetValue(Column);
	}

	public static string? GetPicklist1(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_Picklist1.TryGetValue(Column);
	}

	public static string? GetPicklist2(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_Picklist2.TryGetValue(Column);
	}

	public static string? GetPicklist3(this DocumentFileVersion This, int Column)
	{
		return This.CustomValues_Picklist3.TryGetValue(Column);
	}

	/// <summary>
	/// Only the three picklist kinds are routed; a column of any other kind, such as String, gives
	/// null here even if a value is stored for it.
	/// </summary>
	public static string? GetPicklist(this DocumentFileVersion This, int Column)
	{
		return CustomColumns.GetKind(Column) switch
		{
			CustomColumnKind.Picklist1 => This.GetPicklist1(Column),
			CustomColumnKind.Picklist2 => This.GetPicklist2(Column),
			CustomColumnKind.Picklist3 => This.GetPicklist3(Column),
			_ => null,
		};
	}

	/// <summary>
	/// Value-type results are boxed into object, and an empty bool?, double? or DateTime? boxes to
	/// null, so null covers both a missing value and an unrecognised kind.
	/// </summary>
	public static object? GetValue(this DocumentFileVersion This, int Column)
	{
		return CustomColumns.GetKind(Column) switch
		{
			CustomColumnKind.Picklist1 => This.GetPicklist1(Column),
			CustomColumnKind.Picklist2 => This.GetPicklist2(Column),
			CustomColumnKind.Picklist3 => This.GetPicklist3(Column),
			CustomColumnKind.String => This.GetString(Column),
			CustomColumnKind.Double => This.GetDouble(Column),
			CustomColumnKind.DateTime => This.GetDateTime(Column),
			CustomColumnKind.Boolean => This.GetBool(Column),
			_ => null,
		};
	}
}
