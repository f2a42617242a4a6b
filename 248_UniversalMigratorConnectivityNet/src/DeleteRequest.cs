/*
 * Base request for deletes, holding a DeleteMethod that defaults to DeleteMethod.Delete; the
 * container and document delete requests derive from it. Its debugger display adds Method to the
 * base display's Type part, and PrintMembers appends it after the base members.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record DeleteRequest : EnvRequest
{
    public DeleteMethod Method
    {
        get;
        init;
    } = DeleteMethod.Delete;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Method);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("DeleteRequest");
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
        builder.Append($"{nameof(Method)} = ");
        builder.Append(Method.ToString());
        return true;
    }
}
