/*
 * Parses one input into storage records and supplies purge actions, each taking a context and
 * optional strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public interface IStorageParser<TJson>
    {
        IEnumerable<StorageBase> Parse(TJson Input);
        IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge();
    }
}
