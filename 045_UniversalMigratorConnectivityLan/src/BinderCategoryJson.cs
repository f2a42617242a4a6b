/*
 * Describes one binder category row. Its identifier is read from the BinderCatId JSON key into the
 * inherited Id, and CatName is added to the base record's text, hash and equality.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record BinderCategoryJson : JsonRecord<long>
{
	[property:JsonPropertyName("BinderCatId")]
	public override long Id { get; init; }
	public string CatName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(CatName);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append($"{nameof(BinderCategoryJson)} {{ ");
		// PrintMembers here always returns true, so a space always comes before the closing brace.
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
		builder.Append($"{nameof(CatName)} = ");
		builder.Append((object)CatName);
		return true;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CatName);
	}
	public virtual bool Equals(BinderCategoryJson other)
	{
		// The same reference returns true at once; otherwise the base comparison and an ordinal,
		// null-tolerant CatName match must both hold.
		return (object)(this) == other || (base.Equals((JsonRecord<long>) other) && EqualityComparer<string>.Default.Equals(this.CatName, other.CatName));
	}
}
