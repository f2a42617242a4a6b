/*
 * Shared immutable arrays grouping bill kinds; the trust group holds a single kind and wraps its
 * array without copying.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace CYNOVIA.Clio.Entities.Json
{
    public static class BillKinds
    {
        public static ImmutableArray<BillKind> Trust { get; } =
            ImmutableCollectionsMarshal.AsImmutableArray(new[] { BillKind.Trust_Kind });
    }
}
