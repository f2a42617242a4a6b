/*
 * Describes a document automation: its state, the requested export formats, the output file name,
 * the matter and template it uses, and the documents it produced. Both collections are nullable
 * immutable arrays, so an instance that never sets them holds null rather than an empty array.
 * Text output, hashing, equality and the copy constructor each handle the six members in the same
 * order after the base members.
 */
using System.Collections.Immutable;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record DocumentAutomationJson :
	JsonBase<long, DocumentAutomationJson>
{
	public DocumentAutomationState State
	{
		get;
		init;
	}

	public ImmutableArray<DocumentAutomationExportFormat>? Export_Formats
	{
		get;
		init;
	}

	public string? FileName
	{
		get;
		init;
	}

	public IdReferenceJson<long, MatterJson>? Matter
	{
		get;
		init;
	}

	public IdReferenceJson<long, DocumentTemplateJson>? Document_Template
	{
		get;
		init;
	}

	public ImmutableArray<DocumentJson>? Documents
	{
		get;
		init;
	}

	/// <summary>
	/// Adds only the state, as prefix, and the file name, as data, to the base display. The matter,
	/// the template and both collections stay out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base
				.GetDebuggerDisplayBuilder(
					Builder)
				.Prefix.Add(
					State
				)
				.Data.Add(
					FileName
				);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("DocumentAutomationJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Both nullable arrays go through Append(object). A null array writes nothing after its label,
	/// for example "Export_Formats = , FileName = ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("State = ");
		builder.Append(State);
		builder.Append(", Export_Formats = ");
		builder.Append(Export_Formats);
		builder.Append(", FileName = ");
		builder.Append((object?) FileName);
		builder.Append(", Matter = ");
		builder.Append((object?) Matter);
		builder.Append(", Document_Template = ");
		builder.Append((object?) Document_Template);
		builder.Append(", Documents = ");
		builder.Append(Documents);
		return true;
	}

	/// <summary>
	/// An ImmutableArray takes its hash from the underlying array instance. Two arrays holding the
	/// same items therefore usually hash differently, which keeps the hash consistent with Equals
	/// below.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = base.GetHashCode();
		hash = hash * -1521134295
		       + EqualityComparer<DocumentAutomationState>
			       .Default.GetHashCode(
				       State);
		hash = hash * -1521134295
		       + EqualityComparer<ImmutableArray<DocumentAutomationExportFormat>?>
			       .Default.GetHashCode(
				       Export_Formats);
		hash = hash * -1521134295
		       + EqualityComparer<string?>
			       .Default.GetHashCode(
				       FileName);
		hash = hash * -1521134295
		       + EqualityComparer<IdReferenceJson<long, MatterJson>?>
			       .Default.GetHashCode(
				       Matter);
		hash = hash * -1521134295
		       + EqualityComparer<IdReferenceJson<long, DocumentTemplateJson>?>
			       .Default.GetHashCode(
				       Document_Template);
		hash = hash * -1521134295
		       + EqualityComparer<ImmutableArray<DocumentJson>?>
			       .Default.GetHashCode(
				       Documents);
		return hash;
	}

	/// <summary>
	/// Export_Formats and Documents use ImmutableArray equality. That is true only when both sides
	/// wrap the same underlying array, or when both are null. Two automations parsed separately
	/// from identical lists are therefore unequal.
	/// </summary>
	public virtual bool Equals(DocumentAutomationJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<DocumentAutomationState>.Default.Equals(
				State,
				other.State)
			&& EqualityComparer<ImmutableArray<DocumentAutomationExportFormat>?>
				.Default.Equals(
					Export_Formats,
					other.Export_Formats)
			&& EqualityComparer<string?>.Default.Equals(
				FileName,
				other.FileName)
			&& EqualityComparer<IdReferenceJson<long, MatterJson>?>
				.Default.Equals(
					Matter,
					other.Matter)
			&& EqualityComparer<IdReferenceJson<long, DocumentTemplateJson>?>
				.Default.Equals(
					Document_Template,
					other.Document_Template)
			&& EqualityComparer<ImmutableArray<DocumentJson>?>
				.Default.Equals(
					Documents,
					other.Documents);
	}

	/// <summary>
	/// Shares both arrays and every reference object with the original. Because the arrays are the
	/// same instances, the copy still compares equal to the original.
	/// </summary>
	protected DocumentAutomationJson(
		DocumentAutomationJson original)
		: base(
			original)
	{
		State = original.State;
		Export_Formats = original.Export_Formats;
		FileName = original.FileName;
		Matter = original.Matter;
		Document_Template = original.Document_Template;
		Documents = original.Documents;
	}

	public DocumentAutomationJson()
	{
	}
}
