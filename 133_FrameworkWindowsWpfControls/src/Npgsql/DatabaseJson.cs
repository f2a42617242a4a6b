using System.Data;

namespace Npgsql;

/// <summary>
/// One row of pg_database.
/// </summary>
public record DatabaseJson : DisplayRecord
{
    public required string Name { get; init; }

    /// <summary>
    /// True for a template database (template0, template1 or one marked as template), which is
    /// meant to be copied rather than used.
    /// </summary>
    public required bool IsTemplate { get; init; }

    internal static DatabaseJson Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Name = Context.TryParseString("datname"),
            IsTemplate = Context.TryParseBool("datistemplate"),
        };
    }
}
