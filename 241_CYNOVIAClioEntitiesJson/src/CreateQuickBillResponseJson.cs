/*
 * Record holding only a quick bill status, on top of the base fields.
 */
namespace CYNOVIA.Clio.Entities.Json
{
    public record CreateQuickBillResponseJson : JsonBase<long, CreateQuickBillResponseJson>
    {
        public QuickBillStatus Status { get; init; }
    }
}
