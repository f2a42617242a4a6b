/*
 * Holds a package's full path and argument list, both required when the record is initialized.
 */
using System.Collections.Immutable;

namespace UpdateFramework.Invoke
{
    public record InvokePackageArgs : DisplayRecord
    {
        public required string FullPath { get; init; }

        public required ImmutableList<string> Args { get; init; }
    }
}
