/*
 * Represents a document category that carries only a name on top of the base members; text output,
 * hashing, equality and copying each include that one name.
 */
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record DocumentCategoryJson :
	JsonBase<long, DocumentCategoryJson>
{
	public string? Name
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base
				.GetDebuggerDisplayBuilder(
					Builder)
				.Data.Add(
					Name
				);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("DocumentCategoryJson");
		builder.Append(" { ");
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
			builder.Append(", ");
		}

		builder.Append("Name = ");
		builder.Append((object?) Name);
		return true;
	}

	/// <summary>
	/// Multiplies the base hash by the same fixed constant the other records use and adds the
	/// name's hash. A null name adds zero.
	/// </summary>
	public override int GetHashCode()
	{
		return
			base.GetHashCode() * -1521134295
			+ EqualityComparer<string?>
				.Default.GetHashCode(
					Name);
	}

	/// <summary>
	/// Names compare ordinally and case-sensitively, so two names that differ only in letter case
	/// make the categories unequal.
	/// </summary>
	public virtual bool Equals(DocumentCategoryJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<string?>.Default.Equals(
				Name,
				other.Name);
	}

	protected DocumentCategoryJson(
		DocumentCategoryJson original)
		: base(
			original)
	{
		Name = original.Name;
	}

	public DocumentCategoryJson()
	{
	}
}
