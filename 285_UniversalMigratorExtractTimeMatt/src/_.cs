#pragma warning disable
global using UniversalMigrator.Agents;
#pragma warning restore
