/*
 * Fetches one matter's custom field values for one field group with a single POST that asks for
 * page 1 with a very large page size. A found result is copied with the matter id and group key
 * set. A blank key or an empty reply returns null.
 */
using System.Net.Http;
using System.Text.Json;
using UniversalMigrator.Connectivity.Tallerel;
using static a.bo;

namespace UniversalMigrator.Connectivity.Tallerel;

public class CustomFieldValueEndpoint:Endpoint
{public async Task<CustomFieldValuesJson?>ListAsync(
long MatterId,string CustomFieldGroupKey,
CancellationToken Token=default)
{CustomFieldValuesJson?Data=null;
if(CustomFieldGroupKey.IsNotBlank())
{int pageNumber=1;
int pageSize=100000;
string Path=AbsoluteUri(
$"{bda()}{MatterId}{bki()}{CustomFieldGroupKey}{bkl()}{pageNumber}");
var Request=ApiClient.Builder.Uri(Path).HttpPost().JsonContent(new
{pageNumber,
pageSize});
Data=await GetDataItemAsync<CustomFieldValuesJson>(
Request,Token).DefaultAwait();
// The cast to object makes this a plain null check that skips any equality operator the record
// type defines.
if((object?)Data!=null)
Data=Data with
{MatterId=MatterId,
CustomFieldGroupKey=CustomFieldGroupKey
};}
return Data;}}
