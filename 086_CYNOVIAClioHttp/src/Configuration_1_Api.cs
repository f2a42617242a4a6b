/*
 * API settings: which HTTP statuses are retried, the current API version string, and page-size
 * bounds. Min and Max start from internal constants that other code can reuse as compile-time
 * values.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Linq;
using System.Net;
using System.Net.Http;
using CYNOVIA.Clio.Http.Data;

namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class Api
        {
            /// <summary>
            /// Takes HttpStatusCodes.TemporaryErrors minus BadRequest. Except also drops
            /// duplicates, so a list holding 503 twice plus 400 yields just {503}. The result is
            /// frozen for fast lookups that cannot be changed.
            /// </summary>
            public static FrozenSet<HttpStatusCode> RetryOnHttpStatusCodes { get; } =
                FrozenSet.Create(
                    source: (ReadOnlySpan<HttpStatusCode>)HttpStatusCodes
                        .TemporaryErrors
                        .Except([
                            HttpStatusCode.BadRequest
                        ])
                        .ToArray());

            public static partial class Current
            {
                public static string Version { get; private set; } = "4.0.9";
            }

            public static partial class PageSize
            {
                internal const int __MAX = 200;
                internal const int __MIN = 1;

                public static int Max { get; private set; } = __MAX;

                public static int Min { get; private set; } = __MIN;

                /// <summary>
                /// Ordered from largest to smallest: 200, 50, 10, 1.
                /// </summary>
                public static ImmutableArray<int> Recommended { get; private set; } = [__MAX, 50, 10, __MIN];
            }
        }
    }
}
