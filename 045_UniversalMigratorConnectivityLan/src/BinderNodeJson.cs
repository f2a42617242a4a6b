/*
 * Describes one binder node row, with its Id taken from the BinderNodeId JSON key, a BinderId, a
 * parent node Id, a full path and a short name. Text, hash and equality extend the base record's
 * results with these four properties in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record BinderNodeJson : JsonRecord<long>
{
	[property:JsonPropertyName("BinderNodeId")]
	public override long Id { get; init; }
	public long BinderId { get; init; }
	public string NodeFullPath { get; init; }
	public string NodeName { get; init; }
	/// <summary>
	/// A plain long, so an absent ParentNodeId key in the JSON leaves 0 here rather than null.
	/// </summary>
	public long ParentNodeId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(NodeName);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append($"{nameof(BinderNodeJson)} {{ ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append($", ");
		}
		builder.Append($"{nameof(BinderId)} = ");
		builder.Append(this.BinderId.ToString());
		builder.Append($", ");
		builder.Append($"{nameof(NodeFullPath)} = ");
		// Appending a null object writes nothing, so a null path shows as "NodeFullPath = ," in
		// the output.
		builder.Append((object)NodeFullPath);
		builder.Append($", ");
		builder.Append($"{nameof(NodeName)} = ");
		builder.Append((object)NodeName);
		builder.Append($", ");
		builder.Append($"{nameof(ParentNodeId)} = ");
		builder.Append(this.ParentNodeId.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		return ((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.BinderId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.NodeFullPath)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.NodeName)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.ParentNodeId));
	}
	public virtual bool Equals(BinderNodeJson other)
	{
		// Both strings compare ordinally and case-sensitively, so nodes whose paths differ only in
		// casing are unequal.
		return (object)(this) == other || (base.Equals((JsonRecord<long>) other) && EqualityComparer<long>.Default.Equals(this.BinderId, other.BinderId) && EqualityComparer<string>.Default.Equals(this.NodeFullPath, other.NodeFullPath) && EqualityComparer<string>.Default.Equals(this.NodeName, other.NodeName) && EqualityComparer<long>.Default.Equals(this.ParentNodeId, other.ParentNodeId));
	}
}
