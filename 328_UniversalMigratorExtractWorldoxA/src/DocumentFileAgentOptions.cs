/*
 * Carries the settings for the document-file extraction agent: the inherited Enabled flag plus an
 * optional CSV parser held in Mapper, both built from MigrationEngineOptions. Equality, hashing,
 * printing and copying are written out by hand, and each adds Mapper on top of the AgentOptions
 * base behaviour.
 */
using System.Text;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record DocumentFileAgentOptions
	: AgentOptions
{
	protected override Type EqualityContract => typeof (DocumentFileAgentOptions);

	public DocumentFileCsvParser? Mapper { get; init; }

	public DocumentFileAgentOptions()
	{ }

	public DocumentFileAgentOptions(MigrationEngineOptions Options)
		: this ()
	{
		// Enabled and Mapper are read separately, so a Mapper can exist while the agent is
		// disabled.
		Enabled = Options.Include_DocumentFile;
		// The null-conditional call leaves Mapper null when no document-file config is supplied.
		Mapper = Options.Include_DocumentFile_Config?.ToParser();
	}

	public override string ToString()
	{
		StringBuilder sb = new ();

		sb.Append($"{GetType().Name} {{");

		if (PrintMembers (sb))
			sb.Append(' ');

		sb.Append('}');

		return sb.ToString ();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers (builder))
			builder.Append($", ");

		builder.Append("Mapper = ");
		builder.Append(Mapper);

		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			// A null Mapper contributes 0, so the result is then the base hash times the
			// multiplier.
			return (base.GetHashCode () * -1521134295) + EqualityComparer<DocumentFileCsvParser?>.Default.GetHashCode (Mapper);
		}
	}

    public virtual bool Equals(DocumentFileAgentOptions? other)
        => ReferenceEquals (this, other) || (base.Equals (other) && EqualityComparer<DocumentFileCsvParser?>.Default.Equals (Mapper, other.Mapper));

    protected DocumentFileAgentOptions (DocumentFileAgentOptions original)
		: base (original)
    {
        Mapper = original.Mapper;
    }
}
