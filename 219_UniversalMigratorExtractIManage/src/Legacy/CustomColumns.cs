/*
 * Describes the 31 custom columns by index. GetColumn gives each index's column name, GetKind its
 * value type, and GetParentColumn the column a dependent picklist hangs off. The static
 * FrozenDictionaries are built once at type initialisation from those switches. Each maps index to
 * column name for one group of kinds.
 */
using System.Collections.Frozen;
using System.Linq;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class CustomColumns
{
	public static int Min { get; } = 1;

	public static int Max { get; } = 31;

	/// <summary>
	/// Enumerable.Range takes a start and a count, so Range(1, 31) covers indexes 1..31. Min and
	/// Max must stay declared above these dictionaries, because static initialisers run in text
	/// order. Declared later, they would still be 0 here and every dictionary would be empty.
	/// </summary>
	public static FrozenDictionary<int, string> All { get; } = Enumerable.Range(Min, Max).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// This merges all three picklist kinds: indexes 1–12 plus 29, 30 and 31, which makes 15
	/// entries.
	/// </summary>
	public static FrozenDictionary<int, string> Picklist { get; } = Enumerable.Range(Min, Max).Where(delegate(int x)
	{
		CustomColumnKind kind = GetKind(x);
		return kind == CustomColumnKind.Picklist1 || kind == CustomColumnKind.Picklist2 || kind == CustomColumnKind.Picklist3;
	}).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// This holds 12 entries: indexes 1, 3–12 and 29. Index 2 is excluded because GetKind makes it
	/// Picklist2.
	/// </summary>
	public static FrozenDictionary<int, string> Picklist1 { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.Picklist1
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// This holds indexes 2 and 30, the two columns that GetParentColumn gives a parent.
	/// </summary>
	public static FrozenDictionary<int, string> Picklist2 { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.Picklist2
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// This holds only index 31, the third level of the 29→30→31 chain.
	/// </summary>
	public static FrozenDictionary<int, string> Picklist3 { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.Picklist3
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// The remaining kinds come in blocks of four: String is 13–16, Double 17–20, DateTime 21–24
	/// and Bool 25–28.
	/// </summary>
	public static FrozenDictionary<int, string> String { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.String
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	public static FrozenDictionary<int, string> Double { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.Double
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	public static FrozenDictionary<int, string> DateTime { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.DateTime
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	public static FrozenDictionary<int, string> Bool { get; } = (from x in Enumerable.Range(Min, Max)
		where GetKind(x) == CustomColumnKind.Boolean
		select x).ToFrozenDictionary((int x) => x, (int x) => GetColumn(x));

	/// <summary>
	/// Only dependent picklists have a parent. Index 2 hangs off 1, and 31 hangs off 30, which in
	/// turn hangs off 29. Null and every other index give null.
	/// </summary>
	public static int? GetParentColumn(int? Index) => Index switch
	{
		2 => 1, 
		30 => 29, 
		31 => 30, 
		_ => null, 
	};

	/// <summary>
	/// Any index outside 1..31 is Unknown, so it lands in none of the kind dictionaries.
	/// </summary>
	public static CustomColumnKind GetKind(int Index) => Index switch
	{
		1 => CustomColumnKind.Picklist1, 
		2 => CustomColumnKind.Picklist2, 
		3 => CustomColumnKind.Picklist1, 
		4 => CustomColumnKind.Picklist1, 
		5 => CustomColumnKind.Picklist1, 
		6 => CustomColumnKind.Picklist1, 
		7 => CustomColumnKind.Picklist1, 
		8 => CustomColumnKind.Picklist1, 
		9 => CustomColumnKind.Picklist1, 
		10 => CustomColumnKind.Picklist1, 
		11 => CustomColumnKind.Picklist1, 
		12 => CustomColumnKind.Picklist1, 
		13 => CustomColumnKind.String, 
		14 => CustomColumnKind.String, 
		15 => CustomColumnKind.String, 
		16 => CustomColumnKind.String, 
		17 => CustomColumnKind.Double, 
		18 => CustomColumnKind.Double, 
		19 => CustomColumnKind.Double, 
		20 => CustomColumnKind.Double, 
		21 => CustomColumnKind.DateTime, 
		22 => CustomColumnKind.DateTime, 
		23 => CustomColumnKind.DateTime, 
		24 => CustomColumnKind.DateTime, 
		25 => CustomColumnKind.Boolean, 
		26 => CustomColumnKind.Boolean, 
		27 => CustomColumnKind.Boolean, 
		28 => CustomColumnKind.Boolean, 
		29 => CustomColumnKind.Picklist1, 
		30 => CustomColumnKind.Picklist2, 
		31 => CustomColumnKind.Picklist3, 
		_ => CustomColumnKind.Unknown, 
	};

	/// <summary>
	/// Index 1 is S_CUSTOM1 and index 2 is S_CUSTOM1X0. From index 3 on, the name number is the
	/// index minus one, so 13 gives S_CUSTOM12. The default arm returns S_CUSTOM31 for every other
	/// index, including 0 and 32.
	/// </summary>
	public static string GetColumn(int Index) => Index switch
	{
		1 => "S_CUSTOM1", 
		2 => "S_CUSTOM1X0", 
		3 => "S_CUSTOM2", 
		4 => "S_CUSTOM3", 
		5 => "S_CUSTOM4", 
		6 => "S_CUSTOM5", 
		7 => "S_CUSTOM6", 
		8 => "S_CUSTOM7", 
		9 => "S_CUSTOM8", 
		10 => "S_CUSTOM9", 
		11 => "S_CUSTOM10", 
		12 => "S_CUSTOM11", 
		13 => "S_CUSTOM12", 
		14 => "S_CUSTOM13", 
		15 => "S_CUSTOM14", 
		16 => "S_CUSTOM15", 
		17 => "S_CUSTOM16", 
		18 => "S_CUSTOM17", 
		19 => "S_CUSTOM18", 
		20 => "S_CUSTOM19", 
		21 => "S_CUSTOM20", 
		22 => "S_CUSTOM21", 
		23 => "S_CUSTOM22", 
		24 => "S_CUSTOM23", 
		25 => "S_CUSTOM24", 
		26 => "S_CUSTOM25", 
		27 => "S_CUSTOM26", 
		28 => "S_CUSTOM27", 
		29 => "S_CUSTOM28", 
		30 => "S_CUSTOM29", 
		31 => "S_CUSTOM30", 
		_ => "S_CUSTOM31", 
	};
}
