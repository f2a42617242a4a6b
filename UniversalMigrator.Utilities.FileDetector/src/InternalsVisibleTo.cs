using System.Runtime.CompilerServices;

// The tests run the inspector through the engine's phases.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
