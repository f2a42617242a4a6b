/*
 * Describes a statement record read from JSON that ties a client to an invoiced statement.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public record StatementJson : JsonBase<string>
{
    public string? ClientId { get; init; }
    public string? StatementId { get; init; }
    public bool? bClosed { get; init; }
    public string? sInvoiceNumber { get; init; }
    public DateOnly? dtStatementDate { get; init; }
}
