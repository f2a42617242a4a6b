using System.Runtime.CompilerServices;

// The tests build the module's internal lookups over a target database of their own.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
