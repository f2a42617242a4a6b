/*
 * Holds the user-written part of the partial record that carries resolved lists. This part adds
 * only an explicit parameterless constructor. Values, All and the debugger display come from the
 * record's other part.
 */
using Framework;

using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Security.Cryptography;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Application;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Connectivity.Sharepoint.Playwright;
using UniversalMigrator.Connectivity.Sharepoint.Scopes;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.SharepointToTopicCenter;
using UniversalMigrator.UserInterface;
using UniversalMigrator.Web;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public partial record ScopeResolverAgentResults
{
    public ScopeResolverAgentResults()
    {
    }
}
