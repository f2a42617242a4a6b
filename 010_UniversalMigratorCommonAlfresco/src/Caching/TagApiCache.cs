/*
 * A string-keyed dictionary of tag records, built on TagApiQuery results.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class TagApiCache : AsyncDictionary<string, TagJson, TagJson>.FromQuery<TagApiQuery>;
