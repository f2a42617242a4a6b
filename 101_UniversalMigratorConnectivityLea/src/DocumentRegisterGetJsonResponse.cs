/*
 * Wraps the single register returned when one document register is fetched by id, and prints it as
 * record-style text in which the nested register is rendered through its own ToString.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

internal record DocumentRegisterGetJsonResponse : JsonRecord
{
    public DocumentRegisterGetJson? DocumentRegister { get; init; }

    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();
        Builder.Append("LeapDocumentRegisterGetJsonResponse");
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }

        // A null register leaves nothing after the label.
        Builder.Append("DocumentRegister = ");
        Builder.Append((object?)DocumentRegister);
        return true;
    }
}
