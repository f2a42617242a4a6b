/*
 * Declares bodiless records for three site queries, by organization, by parent site id and by user
 * id, each pairing an engine option with a result record.
 */
using System.Buffers;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Graph.Framework;

namespace UniversalMigrator.Extract.Graph;

public record Return_Sites_FromOrganization : ActivateEngineOption { }

public record Return_Sites_FromOrganization_Results : ReturnResult<ImmutableArray<Site>?> { }

public record Return_Sites_FromParentSiteId : ActivateEngineOption { }

/// <summary>
/// Filter records appear here only for the parent-site and user queries, and each carries a string
/// value through Include_Value.
/// </summary>
public record Return_Sites_FromParentSiteId_Filter : Include_Value<string> { }

public record Return_Sites_FromParentSiteId_Results : ReturnResult<ImmutableArray<Site>?> { }

public record Return_Sites_FromUserId : ActivateEngineOption { }

public record Return_Sites_FromUserId_Filter : Include_Value<string> { }

public record Return_Sites_FromUserId_Results : ReturnResult<ImmutableArray<Site>?> { }
