/*
 * Defines a base result record and a generic form that carries a Success value alongside an Error,
 * both required when the record is created. Each ToString wraps the PrintMembers output in
 * "ReturnResult { ... }".
 */
using System.Text;
using Framework;

namespace UniversalMigrator.Extract.GoogleDrive;

public record ReturnResult : DisplayRecord
{      
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(ReturnResult));

        sb.Append(" { ");

        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');

        return sb.ToString();
    }
    
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Adds nothing of its own, so the return value is whatever DisplayRecord's PrintMembers
        // reports.
        return base.PrintMembers(builder);
    }
}

public record ReturnResult<T> : ReturnResult
{
    public required T Success { get; init; }
    public required Exception Error { get; init; }

    public override string ToString()
    {
        var sb = new StringBuilder();

        // nameof gives "ReturnResult" without type arguments, so ReturnResult<int> and
        // ReturnResult<string> print the same prefix.
        sb.Append(nameof(ReturnResult));

        sb.Append(" { ");

        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');

        return sb.ToString();
    }
    
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Success));
        builder.Append(" = ");
        builder.Append(Success);
        builder.Append(", ");

        builder.Append(nameof(Error));
        builder.Append(" = ");
        builder.Append(Error);

        return true;
    }
}
