/*
 * Generic parent filters for frames of any polymorphic packet: either match the final parent type
 * against a set of strings, or keep frames with no parent.
 */
namespace UniversalMigrator.Storage;

[SuppressMessage("Major Code Smell", "S2436:Generic type parameter and method parameter counts should not exceed a set limit", Justification = "<Pending>")]
public static class FrameFiltering_WhereParentIn_2
{
	public static IQueryable<Frame<TPacket>> WhereParentTypeIn<TPacket>(this IQueryable<Frame<TPacket>> This, params IEnumerable<string> Values) where TPacket : PolymorphicPacket, new()
	{
		var ValueList = Values.Distinct().ToList();
		return This.Where(i => ValueList.Contains(i.Final.Parent.Type));
	}

	/// <summary>
	/// A blank parent has both type and id equal to Null; a parent with only one of them set does
	/// not match.
	/// </summary>
	public static IQueryable<Frame<TPacket>> WhereParentIsBlank<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : PolymorphicPacket, new() => This.Where(i => i.Final.Parent.Type == Null && i.Final.Parent.Id == Null);
}
