/*
 * Flags for a database's kind; zero is Unknown, and User and System can combine.
 */
using System;

namespace InterSystems.Data.CacheClient;

[Flags]
public enum InterSystemsCacheDatabaseType
{
    Unknown = 0,

    User = 16,

    System = 32,
}
