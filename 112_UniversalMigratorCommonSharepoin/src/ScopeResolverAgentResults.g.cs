using Framework;

using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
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

public partial record ScopeResolverAgentResults : DisplayRecord
{
    public ImmutableArray<ListJson> Values { get; init; } = ImmutableArray<ListJson>.Empty;

    public ImmutableArray<ListJson> All { get; init; } = ImmutableArray<ListJson>.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.
        GetDebuggerDisplayBuilder(Builder).
        Add(Values);
}
