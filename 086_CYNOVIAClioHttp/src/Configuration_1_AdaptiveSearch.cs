/*
 * Adaptive search limits: a 2,000 threshold named for WhenPredicted, and a page depth bounded by
 * the internal constants 1 and 10. The setters are private.
 */
namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class AdaptiveSearch
        {
            public static long WhenPredictedThreshold { get; private set; } = 2_000;

            public static partial class PageDepth
            {
                internal const int __MIN = 1;
                internal const int __MAX = 10;

                public static long Min { get; private set; } = __MIN;

                public static long Max { get; private set; } = __MAX;
            }
        }
    }
}
