/*
 * Immutable record for split bill data: the bill id, optional linked invoice number and id lists,
 * a connection id and a portion.
 */
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json
{
    public record BillJsonSplitInvoice : JsonBase<long, BillJsonSplitInvoice>
    {
        public long Bill_Id { get; init; }
        /// <summary>
        /// Nullable, so an absent list stays null rather than becoming an empty array.
        /// </summary>
        public ImmutableArray<string>? Linked_Invoices_Display_Numbers { get; init; }
        public ImmutableArray<long>? Linked_Invoices_Ids { get; init; }
        /// <summary>
        /// Declared non-null but starts as null until it is set through init.
        /// </summary>
        public string Split_Connection_Id { get; init; } = null!;
        public double Split_Portion { get; init; }
    }
}
