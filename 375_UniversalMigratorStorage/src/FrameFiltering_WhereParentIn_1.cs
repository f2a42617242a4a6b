/*
 * Query filters that keep custom field definition and custom field category frames whose final
 * parent type is among the given strings.
 */
namespace UniversalMigrator.Storage;

[SuppressMessage("Major Code Smell", "S2436:Generic type parameter and method parameter counts should not exceed a set limit", Justification = "<Pending>")]
public static class FrameFiltering_WhereParentIn_1
{
	public static IQueryable<Frame<CustomFieldDefinitionPacket>> WhereParentTypeIn(this IQueryable<Frame<CustomFieldDefinitionPacket>> This, params IEnumerable<string> Values)
	{
		// Duplicates are removed and the values are copied into a list before the query is built,
		// so the lambda captures a fixed list; an empty list matches no frame.
		var ValueList = Values.Distinct().ToList();
		return This.Where(i => ValueList.Contains(i.Final.Parent.Type));
	}

	public static IQueryable<Frame<CustomFieldCategoryPacket>> WhereParentTypeIn(this IQueryable<Frame<CustomFieldCategoryPacket>> This, params IEnumerable<string> Values)
	{
		var ValueList = Values.Distinct().ToList();
		return This.Where(i => ValueList.Contains(i.Final.Parent.Type));
	}
}
