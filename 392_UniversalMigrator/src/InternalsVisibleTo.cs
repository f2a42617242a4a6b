using System.Runtime.CompilerServices;

// The tests drive the engine's internal phase invoker and common agents, below the licence check.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
