/*
 * A string-keyed dictionary of site records, built on SiteApiQuery results.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class SiteApiCache : AsyncDictionary<string, SiteJson, SiteJson>.FromQuery<SiteApiQuery>;
