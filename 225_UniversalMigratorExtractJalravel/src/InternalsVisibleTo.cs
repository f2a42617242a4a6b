using System.Runtime.CompilerServices;

// The tests run the engine's internal agents through the phase invoker, below the licence check.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]

// The PracticeEvolve extractor (119) builds its Jalravel link ids and custom field keys with this
// part's AgentExtensions (see InternalsVisibleToAssemblies.PracticeEvolve; its assembly carries the
// name of its Legacy namespace here).
[assembly: InternalsVisibleTo("UniversalMigrator.Extract.PracticeEvolve.Legacy")]
