/*
 * Declares the client endpoint as a QueryEndpoint over ClientJson with string as its second type
 * argument, adding nothing of its own.
 */
#nullable enable

using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Connectivity.CasePeer;

public class ClientEndpoint : QueryEndpoint<ClientJson, string>
{
}
