/*
 * Describes one binder type row, reading Id from the BinderTypeId JSON key and adding
 * BinderTypeName to the base record's text, hash and equality.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record BinderTypeJson : JsonRecord<long>
{
	[property:JsonPropertyName("BinderTypeId")]
	public override long Id { get; init; }
	public string BinderTypeName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(BinderTypeName);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append($"{nameof(BinderTypeJson)} {{ ");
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
		builder.Append($"{nameof(BinderTypeName)} = ");
		builder.Append((object)BinderTypeName);
		return true;
	}

	public override int GetHashCode()
	{
		// A null BinderTypeName contributes 0, so it hashes without throwing. For example, a base
		// hash of 1 with a null name gives -1521134295.
		return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.BinderTypeName);
	}
	public virtual bool Equals(BinderTypeJson other)
	{
		// Equal only when both references are the same object, or when the base comparison and an
		// ordinal BinderTypeName match both hold.
		return (object)(this) == other || (base.Equals((JsonRecord<long>) other) && EqualityComparer<string>.Default.Equals(this.BinderTypeName, other.BinderTypeName));
	}
}
