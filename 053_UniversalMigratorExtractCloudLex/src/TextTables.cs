// The text of this table is not in this repository: the id and the name that the extractors give
// where the service gives none. Each constant gives its own name.

namespace UniversalMigrator.Extract.CloudLex.Agents;

partial class Agent<TData, TOptions>
{
    protected const string UnknownId = nameof(UnknownId);

    protected const string Unknown = nameof(Unknown);
}
