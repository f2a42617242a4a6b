/*
 * Declares bodiless option and result records for the organization-wide group query.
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

public record Return_Groups_FromOrganization : ActivateEngineOption { }

/// <summary>
/// The nullable wrapper lets a missing array be told apart from an empty one.
/// </summary>
public record Return_Groups_FromOrganization_Results : ReturnResult<ImmutableArray<Group>?> { }
