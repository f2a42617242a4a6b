using System.Runtime.CompilerServices;

// The tests run the agent through the engine's phases.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]

// The console entry (Program/) calls AuditAgent.Execute.
[assembly: InternalsVisibleTo("UniversalMigrator.Utilities.DataValidation.Agents.Program")]
