/*
 * Describes one binder row. Its Id comes from the BinderId JSON key, and the ClientId,
 * BinderTypeId, BinderCatId, IsActive and Deleted columns are plain longs. ToString, PrintMembers,
 * GetHashCode and Equals each start from the base record's result and then add the six own
 * properties in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record BinderJson : JsonRecord<long>
{
	[property:JsonPropertyName("BinderId")]
	public override long Id { get; init; }
	public long ClientId { get; init; }
	public string BinderName { get; init; }
	public long IsActive { get; init; }
	public long Deleted { get; init; }
	/// <summary>
	/// Shares its name with the JSON key that BinderTypeJson reads into its Id.
	/// </summary>
	public long BinderTypeId { get; init; }
	/// <summary>
	/// Shares its name with the JSON key that BinderCategoryJson reads into its Id.
	/// </summary>
	public long BinderCatId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(BinderName);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append($"{nameof(BinderJson)} {{ ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base decides what comes first, and a comma is added only when the base wrote
		// members, giving for example "BinderJson { <base part>, ClientId = 5, BinderName = Tax,
		// IsActive = 1, ... }".
		if (base.PrintMembers(builder))
		{
			builder.Append($", ");
		}
		builder.Append($"{nameof(ClientId)} = ");
		builder.Append(this.ClientId.ToString());
		builder.Append($", ");
		builder.Append($"{nameof(BinderName)} = ");
		builder.Append((object)BinderName);
		builder.Append($", ");
		builder.Append($"{nameof(IsActive)} = ");
		builder.Append(this.IsActive.ToString());
		builder.Append($", ");
		builder.Append($"{nameof(Deleted)} = ");
		builder.Append(this.Deleted.ToString());
		builder.Append($", ");
		builder.Append($"{nameof(BinderTypeId)} = ");
		builder.Append(this.BinderTypeId.ToString());
		builder.Append($", ");
		builder.Append($"{nameof(BinderCatId)} = ");
		builder.Append(this.BinderCatId.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Each step multiplies the running hash by the same factor before adding the next field's
		// hash, so reordering these terms changes the resulting hashes.
		return (((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.ClientId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.BinderName)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.IsActive)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.Deleted)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.BinderTypeId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.BinderCatId);
	}
	public virtual bool Equals(BinderJson other)
	{
		return (object)(this) == other || (base.Equals((JsonRecord<long>) other) && EqualityComparer<long>.Default.Equals(this.ClientId, other.ClientId) && EqualityComparer<string>.Default.Equals(this.BinderName, other.BinderName) && EqualityComparer<long>.Default.Equals(this.IsActive, other.IsActive) && EqualityComparer<long>.Default.Equals(this.Deleted, other.Deleted) && EqualityComparer<long>.Default.Equals(this.BinderTypeId, other.BinderTypeId) && EqualityComparer<long>.Default.Equals(this.BinderCatId, other.BinderCatId));
	}
}
