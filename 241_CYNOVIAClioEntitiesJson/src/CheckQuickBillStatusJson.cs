/*
 * Record pairing a quick bill status with an optional first bill id.
 */
namespace CYNOVIA.Clio.Entities.Json
{
    public record CheckQuickBillStatusJson : JsonBase<long, CheckQuickBillStatusJson>
    {
        public QuickBillStatus Status { get; init; }
        public long? First_Bill_Id { get; init; }
    }
}
