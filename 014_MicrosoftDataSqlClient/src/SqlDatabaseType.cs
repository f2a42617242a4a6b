/*
 * Flags: each system database value includes the System bit, e.g. Master 33 = 32 | 1.
 */
using System;

namespace Microsoft.Data.SqlClient;

[Flags]
public enum SqlDatabaseType
{
    Unknown = 0,

    User = 16,

    System = 32,

    Master = 33,

    Model = 34,

    MsDb = 36,

    TempDb = 40,
}
