using System.Runtime.CompilerServices;

// The tests run the agent through the engine's phases.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
