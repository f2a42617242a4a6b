/*
 * An immutable record for one folder level: its depth, a short label, a longer path-style
 * description and nested child levels; the debugger display shows the depth as id and the long
 * description.
 */
using UniversalMigrator.Engine;
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO.Enumeration;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Folder;

public record DepthItem: DisplayRecord, IEquatable<DepthItem>
{
	public String ShortDescription { get; init; } = "";
	public String Description { get; init; } = "";
	public Int32 Depth { get; init; }
	public ImmutableList<DepthItem> Children { get; init; } = [];

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Depth).Data.Add(Description);
	}
}
