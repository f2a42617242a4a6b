/*
 * Adds no members of its own: every behaviour comes from ContactCustomFieldValueAgent, and only
 * the cache type argument is fixed here.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Text.Json;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Builders;
using UniversalMigrator.Builders.Cli;
using UniversalMigrator.Containers;
using UniversalMigrator.Core.Providers;
using UniversalMigrator.MerusCase.Cache;
using UniversalMigrator.MerusCase.Urls;
using UniversalMigrator.MerusCase.Entities;
using UniversalMigrator.MerusCase.Object.Contract.Packets;
using static System.IO.Path;
using static System.Linq.Enumerable;
using static System.StringComparer;
using static UniversalMigrator.AgentExtensions;
using static UniversalMigrator.CachedDeserializer;
using UniversalMigrator;
using UniversalMigrator.Cache;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// Binding the generic base to ContactItemApiCache is the only thing that sets this agent apart
/// from the other closed forms of the same base.
/// </summary>
class ContactCustomFieldValueAgent_Contact : ContactCustomFieldValueAgent<ContactItemApiCache>
{
}
