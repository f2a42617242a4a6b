/*
 * Groups bill states into shared immutable arrays: draft, finalized and canceled sets of two
 * states each, plus one listing every state. Each array wraps a fresh literal array without
 * copying, and nothing else keeps a reference to it, so its contents cannot change afterwards.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace CYNOVIA.Clio.Entities.Json
{
    public static class BillStates
    {
        /// <summary>
        /// Awaiting_Approval counts as a draft here, not as finalized.
        /// </summary>
        public static ImmutableArray<BillState> Draft { get; } = 
            ImmutableCollectionsMarshal.AsImmutableArray(new[] { BillState.Draft, BillState.Awaiting_Approval });

        public static ImmutableArray<BillState> Finalized { get; } = 
            ImmutableCollectionsMarshal.AsImmutableArray(new[] { BillState.Awaiting_Payment, BillState.Paid });

        public static ImmutableArray<BillState> Canceled { get; } = 
            ImmutableCollectionsMarshal.AsImmutableArray(new[] { BillState.Void, BillState.Deleted });

        /// <summary>
        /// Unknown appears only in this set, so it belongs to none of the three narrower groups.
        /// </summary>
        public static ImmutableArray<BillState> All { get; } =
            ImmutableCollectionsMarshal.AsImmutableArray(new[]
            {
                BillState.Unknown, 
                BillState.Draft, 
                BillState.Awaiting_Approval, 
                BillState.Awaiting_Payment, 
                BillState.Paid, 
                BillState.Void, 
                BillState.Deleted
            });
    }
}
