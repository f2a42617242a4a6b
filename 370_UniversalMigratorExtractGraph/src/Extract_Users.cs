/*
 * Declares bodiless records for user queries by group id and by user id, each with an option, a
 * string filter and a result record, plus an organization-wide result record.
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

/// <summary>
/// Its value is a nullable immutable array of Graph User, like the other two result records.
/// </summary>
public record Return_Users_FromOrganization_Results : ReturnResult<ImmutableArray<User>?> { }

public record Return_Users_FromGroupId : ActivateEngineOption { }

public record Return_Users_FromGroupId_Filter : Include_Value<string> { }

public record Return_Users_FromGroupId_Results : ReturnResult<ImmutableArray<User>?> { }

public record Return_Users_FromUserId : ActivateEngineOption { }

public record Return_Users_FromUserId_Filter : Include_Value<string> { }

public record Return_Users_FromUserId_Results : ReturnResult<ImmutableArray<User>?> { }
