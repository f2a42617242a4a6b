/*
 * Bit flags Cache (1) and Web (2), which can be combined.
 */
using System;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    [Flags]
    public enum CacheAccess
    {
        None = 0,
        Cache = 1 << 0,
        Web = 1 << 1,
        /// <summary>
        /// CacheThenWeb sets both bits, giving the value 3.
        /// </summary>
        CacheThenWeb = Cache | Web,
    }
}
