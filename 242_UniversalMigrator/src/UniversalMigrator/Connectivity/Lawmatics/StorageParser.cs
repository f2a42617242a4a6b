/*
 * Base for parsers that turn one JSON input into storage rows and supply purge actions that delete
 * stored rows by id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public abstract class StorageParser : DisplayClass;

public abstract class StorageParser<TJson> : StorageParser, IStorageParser<TJson>
{
    public abstract IEnumerable<StorageBase> Parse(TJson Input);

    public abstract IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge();
}
