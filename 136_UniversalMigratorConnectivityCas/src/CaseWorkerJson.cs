/*
 * Case worker record built from CaseWorkerJsonAttributes alone, with no relationships type.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseWorkerJson : JsonBase<string, CaseWorkerJsonAttributes>
{
}
