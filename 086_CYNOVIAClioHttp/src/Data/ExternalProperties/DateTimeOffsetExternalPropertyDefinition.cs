/*
 * Converts a named external property between stored text and a nullable DateTimeOffset by
 * overriding the parse and format hooks.
 */
namespace CYNOVIA.Clio.Http.Data.ExternalProperties;

public record DateTimeOffsetExternalPropertyDefinition : ExternalPropertyDefinition<DateTimeOffset?>
{
    public DateTimeOffsetExternalPropertyDefinition(string Name) : base(Name)
    {
    }
    protected override DateTimeOffset? FromString(string Value)
    {
        DateTimeOffset? Result = default;
        // Unparseable text gives null instead of throwing.
        if (DateTimeOffset.TryParse(Value, out DateTimeOffset Converted))
        {
            Result = Converted;
        }

        return Result;
    }

    protected override string? ToString(DateTimeOffset? Value)
    {
        if (Value is null) return null;
        // The round-trip "O" format keeps the offset, so TryParse can read it back.
        return Value?.ToString("O");
    }
}
