/*
 * A string-keyed dictionary of group records, built on GroupApiQuery results.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class GroupApiCache : AsyncDictionary<string, GroupJson, GroupJson>.FromQuery<GroupApiQuery>;
