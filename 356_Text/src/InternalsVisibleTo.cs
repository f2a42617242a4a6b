using System.Runtime.CompilerServices;

// The tests run the internal calendar file agent through the engine's phase invoker.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
