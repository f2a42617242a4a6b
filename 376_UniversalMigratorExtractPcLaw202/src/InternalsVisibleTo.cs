using System.Runtime.CompilerServices;

// The tests run the engine's internal agents through the phase invoker, below the licence check;
// the PcLaw 2014 part reads this part's records, parsers and caches.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
[assembly: InternalsVisibleTo("UniversalMigrator.Extract.PcLaw2014.Agents")]
