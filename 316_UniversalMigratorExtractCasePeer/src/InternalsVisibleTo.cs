using System.Runtime.CompilerServices;

// The tests run the engine's internal agents through the phase invoker, below the licence check.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
