/*
 * Lists an organization's custom project types with a single API call and yields them lazily,
 * copying each record with the requested organization id set.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Connectivity.Tallerel;
using static a.bo;

namespace UniversalMigrator.Connectivity.Tallerel;

public class CustomFieldDefinitionFieldTypeEndpoint:Endpoint
{public async IAsyncEnumerable<CustomProjectTypeJson>ListAsync(
long OrgId,[EnumeratorCancellation]
CancellationToken Token=default)
{string Path=$"{bcy()}{OrgId}{bkk()}";
var Data=await GetDataListAsync<CustomProjectTypeJson>(Path,Token).DefaultAwait();
foreach(var Item in Data)
yield return Item with {OrgId=OrgId};}}
