/*
 * Plain class, not a record, so instances compare by reference.
 */
namespace CYNOVIA.Clio.Entities.Json;

public class MatterBalanceJson
{
    public long Id { get; init; }
    public decimal Amount { get; init; }
}
