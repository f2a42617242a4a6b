/*
 * Flags enum in which NoLock is bit 1 and Lock is bit 2, so setting both gives 3.
 */
using System;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    [Flags]
    public enum LockPreference
    {
        None = 0,
        NoLock = 1,
        Lock = 1 << 1,
    }
}
