/*
 * Lets a type expose a last-modified time with offset, which may be null.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer;

public interface IModified
{
    DateTimeOffset? Modified { get; }
}
