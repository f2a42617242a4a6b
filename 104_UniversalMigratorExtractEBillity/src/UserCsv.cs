/*
 * Describes one immutable user row, with contact details, address, an active flag and timestamps,
 * whose debugger display lists the id, the email and the three name parts.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord]
internal partial record UserCsv : DisplayRecord
{
    public required long User_Id { get; init; }
    public required string? FirstName { get; init; }
    public required string? MiddleName { get; init; }
    public required string? LastName { get; init; }
    public required string? Email { get; init; }
    public required string? AddressLine1 { get; init; }
    public required string? AddressLine2 { get; init; }
    public required string? City { get; init; }
    public required string? State { get; init; }
    public required string? PostalCode { get; init; }
    public required bool IsActive { get; init; }
    public required DateTime InsertedDate { get; init; }
    public required DateTime UpdatedDate { get; init; }

    /// <summary>
    /// Calls the base first and adds to the builder it returns: the id, then the email as data,
    /// then first, middle and last name together in the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(User_Id)
            .Data.Add(Email)
            .Postfix.Add(FirstName, MiddleName, LastName);
}
