/*
 * Holds a picklist option as it may arrive, with a nullable id and nullable option text. It
 * becomes a complete CustomFieldDefinitionPicklistOptionJson only when both of those are present.
 */
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record PotentialCustomFieldDefinitionPicklistOptionJson :
	OptionalIdReferenceJson<long?>
{
	public string? Option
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
					Option
				);
	}

	/// <summary>
	/// Returns a new option only when Id has a value and Option is not null, and returns null
	/// otherwise. The pattern unwraps the nullable id into ID. Example: Id 7 with Option "High"
	/// yields an option with Id 7, while a null Id or a null Option yields null.
	/// </summary>
	public CustomFieldDefinitionPicklistOptionJson?
		CreateIfValid()
	{
		if (Id is { } ID
		    && Option is not null)
		{
			return
				new()
				{
					Id = ID,
					Option = Option
				};
		}

		return null;
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("PotentialCustomFieldDefinitionPicklistOptionJson");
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

		builder.Append("Option = ");
		builder.Append((object?) Option);
		return true;
	}

	public override int GetHashCode()
	{
		return
			base.GetHashCode() * -1521134295
			+ EqualityComparer<string?>
				.Default.GetHashCode(
					Option);
	}

	/// <summary>
	/// Checks the base members first, then compares Option case-sensitively. A null Option equals
	/// only another null Option.
	/// </summary>
	public virtual bool Equals(PotentialCustomFieldDefinitionPicklistOptionJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<string?>.Default.Equals(
				Option,
				other.Option);
	}

	protected PotentialCustomFieldDefinitionPicklistOptionJson(
		PotentialCustomFieldDefinitionPicklistOptionJson original)
		: base(
			original)
	{
		Option = original.Option;
	}

	public PotentialCustomFieldDefinitionPicklistOptionJson()
	{
	}
}
