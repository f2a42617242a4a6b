/*
 * Lets a type expose a creation time with offset, which may be null.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer;

public interface ICreated
{
    DateTimeOffset? Created { get; }
}
