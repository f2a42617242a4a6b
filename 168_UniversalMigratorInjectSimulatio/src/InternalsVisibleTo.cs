using System.Runtime.CompilerServices;

// The tests run the module's internal agents through the engine's phases.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
