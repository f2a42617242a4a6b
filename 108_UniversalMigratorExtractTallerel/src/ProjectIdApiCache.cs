using System.Runtime.ExceptionServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

#nullable enable
namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Query to get one or more Matters from the universe of every matter from every org in the account.
/// </summary>
internal class ProjectIdApiCache
	: AsyncDictionary<long, ProjectReportItemJson, ProjectReportItemJson>.FromQuery<ProjectIdApiQuery>
{ }
