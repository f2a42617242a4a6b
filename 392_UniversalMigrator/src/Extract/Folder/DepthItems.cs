/*
 * Builds a fixed chain of six folder levels, depth 0 to 5, in which each level holds the next
 * deeper level as its only child. The levels are exposed as single-root trees, flat lists starting
 * at depth 0 or 1, and a lookup by depth. Static initializers run in text order, so every level
 * must be declared after the deeper level it contains.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO.Enumeration;
using System.Linq;

namespace UniversalMigrator.Extract.Folder;

public static class DepthItems
{
	/// <summary>
	/// Created first because Depth4 takes it as a child, and each shallower level in turn depends
	/// on the one above it.
	/// </summary>
	public static DepthItem				Depth5			{get;}		= Create(5);
	public static DepthItem				Depth4			{get;}		= Create(4, Depth5);
	public static DepthItem				Depth3			{get;}		= Create(3, Depth4);
	public static DepthItem				Depth2			{get;}		= Create(2, Depth3);
	public static DepthItem				Depth1			{get;}		= Create(1, Depth2);
	public static DepthItem				Depth0			{get;}		= Create(0, Depth1);
	public static ImmutableList<DepthItem>	Tree0			{get;}		= [Depth0];
	public static ImmutableList<DepthItem>	Tree1			{get;}		= [Depth1];
	public static ImmutableList<DepthItem>	Tree2			{get;}		= [Depth2];
	public static ImmutableList<DepthItem>	Tree3			{get;}		= [Depth3];
	public static ImmutableList<DepthItem>	Tree4			{get;}		= [Depth4];
	public static ImmutableList<DepthItem>	Tree5			{get;}		= [Depth5];
	public static ImmutableList<DepthItem>	List0			{get;}		= [ Depth0, Depth1, Depth2, Depth3, Depth4, Depth5 ];
	public static ImmutableList<DepthItem>	List1			{get;}		= [ Depth1, Depth2, Depth3, Depth4, Depth5 ];
	/// <summary>
	/// Keyed by Depth; the six depths are distinct, so building the dictionary does not hit a
	/// duplicate key.
	/// </summary>
	public static ImmutableDictionary<Int32, DepthItem> Dictionary { get; } = List0.ToImmutableDictionary(x=>x.Depth);

	public static DepthItem Create(Int32 Index, params DepthItem[] Children)
	{
		// Copies the params array into a new immutable list, so later changes to the caller's
		// array do not reach the item.
		return new DepthItem
		{
			Depth = Index,
			ShortDescription = ShortDescriptionCreate(Index),
			Description = LongDescriptionCreate(Index),
			Children = [..Children.ToArray()]
		};
	}

	private static String ShortDescriptionCreate(Int32 Index)
	{
		return Index is 0
			? @"{Root}"
			: $"Subfolder {Index}";
	}
	/// <summary>
	/// Builds a root-anchored path with blank placeholders for the levels in between, e.g. Index 3
	/// gives "\ {Root} \ _______ \ _______ \ Subfolder 3 \".
	/// </summary>
	private static String LongDescriptionCreate(Int32 Index)
	{
		List<String> Items = [];
		if (Index >= 0) 
			Items.Add(
				ShortDescriptionCreate(0)
			);
		while (Items.Count < Index) 
			Items.Add("_______");
		// For Index 0 the root entry already makes Count 1, so no second label is added and the
		// result is just the root.
		if (Items.Count == Index) 
			Items.Add(
				ShortDescriptionCreate(Index)
			);
		String Path = ("\\ " + Items.Join(" \\ ") + " \\");
		return Path;
	}

	private static String FolderName(Int32 Index)
	{
		return $"___{Index + 1}___";
	}
}
