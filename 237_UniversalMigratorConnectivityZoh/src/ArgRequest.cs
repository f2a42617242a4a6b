/*
 * Base for request arguments that write themselves into an endpoint's query parameter dictionary;
 * it adds none itself.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

public record ArgRequest : DisplayRecord
{
    /// <summary>
    /// Empty by default, so a plain ArgRequest leaves the dictionary unchanged; subclasses override
    /// it to add their own keys.
    /// </summary>
    public virtual void FillParameters(IDictionary<string, string> Parameters)
    {
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("ArgRequest");
        builder.Append(" {");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}
