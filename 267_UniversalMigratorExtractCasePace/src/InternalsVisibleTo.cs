using System.Runtime.CompilerServices;

// The tests run the internal agents through the phase invoker.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
