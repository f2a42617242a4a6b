/*
 * A string-keyed dictionary of person records, built on UserApiQuery results.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class UserApiCache : AsyncDictionary<string, PersonJson, PersonJson>.FromQuery<UserApiQuery>;
