/*
 * Record holding an employee id and a Caption dictionary that maps string keys to string values.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public partial record RoleEmployee : IValtaFenCaption
{
    public required int EmployeeId { get; init; }

    public required IDictionary<string, string> Caption { get; init; } = new Dictionary<string, string>();
}
