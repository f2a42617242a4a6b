/*
 * Models one bill line item as an immutable JSON entity. It holds the amounts, tax flags and
 * quantity, plus references by 64-bit id to the bill, activity, matter and user, and an embedded
 * discount. The debugger display shows both kind fields, the description and note, and the price.
 */
using System;
using System.Data.Json;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE0079
#pragma warning disable IDE0010
#pragma warning disable CA1716
#pragma warning disable CA1710

namespace CYNOVIA.Clio.Entities.Json
{
    public partial record LineItemJson : JsonBase<Int64, LineItemJson>
    {
        public LineItemType Type { get; init; }
        public string Description { get; init; }
        public DateTimeOffset Date { get; init; }
        public decimal Price { get; init; }
        public bool Taxable { get; init; }
        public LineItemJsonKind Kind { get; init; }
        public string Note { get; init; }
        public bool Secondary_Taxable { get; init; }
        /// <summary>
        /// Total, Tax, Secondary_Tax and Sub_Total are read as given, and nothing here works them
        /// out from Price and Quantity.
        /// </summary>
        public decimal Total { get; init; }
        public decimal Tax { get; init; }
        public decimal Secondary_Tax { get; init; }
        public decimal Sub_Total { get; init; }
        public decimal Quantity { get; init; }
        public Int64 Group_Ordering { get; init; }
        public IdReferenceJson<Int64, BillJson> Bill { get; init; }
        public IdReferenceJson<Int64, ActivityJson> Activity { get; init; }
        public IdReferenceJson<Int64, MatterJson> Matter { get; init; }
        public IdReferenceJson<Int64, UserJson> User { get; init; }
        public DiscountJson Discount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Type and Data are each added to twice, in call order, so Type comes before Kind and
            // Description comes before Note.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add((object)Type)
                .Type.Add((object)Kind)
                .Data.Add(Description)
                .Data.Add(Note)
                .Postfix.Add((decimal?)Price);
        }
    }
}
