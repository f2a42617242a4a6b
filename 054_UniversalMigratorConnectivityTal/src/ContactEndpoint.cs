/*
 * Reads an organization's contacts from the remote API in three ways: one person by id, a contact
 * report with two fixed columns, and a paged person search. SearchAllAsync gives the page walker a
 * callback that turns each page number into an overlapping skip/take window, sends it through
 * PageAsync, and maps each search hit into ContactReportItemJson, so the report and the search
 * return the same item type.
 */
using System.Collections.Immutable;
using System.Data;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using UniversalMigrator.Connectivity.Tallerel;
using static a.bo;

namespace UniversalMigrator.Connectivity.Tallerel;

public class ContactEndpoint:Endpoint
{public Task<PersonJson?> GetAsync(long OrgId,long ContactId,
CancellationToken Token=default)=>
GetDataItemAsync<PersonJson>($"{bcu()}{OrgId}{bcv()}{ContactId}",Token);

public ConcurrentPageWalker<ContactReportItemJson>ReportAllAsync(long OrgId)=>
ReportAsync([
ReportRequestParameters.Contacts_IncludeOrphaned(),
ReportRequestParameters.OrganizationId(OrgId)]);

public ConcurrentPageWalker<ContactReportItemJson>ReportAsync(
IEnumerable<ReportRequestParameter>Parameters)
{ReportRequest Request=new()
{reportID=ReportIds.ContactReport,
parameters=ImmutableCollectionsMarshal.AsImmutableArray(Parameters.ToArray()),
columnOptions=ImmutableCollectionsMarshal.AsImmutableArray(
new ReportRequestColumnOptions[]{
new ReportRequestColumnOptions()
{fieldName=bcw()},
new ReportRequestColumnOptions()
{fieldName=bcx()}
})};
return GetQuery<ContactReportItemJson>(Request);}

public ConcurrentPageWalker<ContactReportItemJson>
SearchAllAsync(long OrgId)
{
int Skip=1000;
int Overlap=50;
// Each page moves forward 900 records (1000 minus two overlaps) but requests up to 1000, so
// neighbouring windows share rows.
int PageSize=Skip-Overlap-Overlap;
ConcurrentPageWalker<long,ContactReportItemJson> Results=new();

Results.PageSize=PageSize;
Results.StartPage=0;
Results.GetPageAsync=async x=>
{
// Example: page 0 requests skip 0, take 950. Page 1 starts at 900, is reduced twice by 50 to skip
// 800, and takes 1000, covering rows 800 to 1799. Page 2 starts at skip 1700.
int NewPage=x.Page*x.PageSize;
int NewSize=x.PageSize+Overlap;
if(NewPage>0)
{
if(NewPage-Overlap>0)
NewPage-=Overlap;
else NewPage=0;
NewPage-=Overlap;
NewSize+=Overlap;

}
PersonSearchRequest HttpRequest=new()
{skip=NewPage,
take=NewSize,
filterByOrgIDs=ImmutableCollectionsMarshal.AsImmutableArray(new long[]{OrgId}),
filterByIsArchived=true,
};
var Response=await PageAsync(HttpRequest,x.Token).DefaultAwait();
var Page=(Response?.Data?.Hits).EmptyIfNull().
ToImmutableArray().
Select(
Hit=>new{Hit,
Value=new ContactReportItemJson()
{ContactId=Hit.Id,
ContactFullName=Hit.FullName,
ContactPersonOrgId=Hit.OrgId}
}).
Select(x=>x.Value).
ToImmutableArray();
return new GetPageResponse<ContactReportItemJson>()
{Values=Page,
More=Page.Any()};};
return Results;}

public async Task<ResponseJson<PersonSearchResultsJson>>PageAsync(
PersonSearchRequest Request,
CancellationToken Token=default)
{
var HttpRequest=ApiClient.Builder.
HttpPost().
Uri($"{amy()}{ApiClient.Shard.HostName}{bkj()}").
JsonContent(Request);
var ResponseData=await GetJsonAsync<ResponseJson<PersonSearchResultsJson>>(
HttpRequest,Token).DefaultAwait();
// A null response is replaced with an empty object, so callers never receive null.
return ResponseData??new();}}
