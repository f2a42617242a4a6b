/*
 * Names a specific authorization value whose payload is a nullable immutable array of strings. The
 * payload can therefore be null, which is a different state from a present but empty list of
 * scopes.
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

public partial record Authorization_Scope_Lists : Authorization_Value<ImmutableArray<string>?>
{
    public Authorization_Scope_Lists()
    {
    }
}
