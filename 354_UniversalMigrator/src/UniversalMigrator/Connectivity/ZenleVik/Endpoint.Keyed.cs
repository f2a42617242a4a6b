using System;
using System.Buffers;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Implements basic methods for an API Endpoint map.
/// <para>
/// This class is a abstraction of different REST API endpoint specific sets of methods
/// </para>
/// </summary>
/// <typeparam name="TKey">The data type for the JSON Id member</typeparam>
/// <typeparam name="TJson">The JSON data type</typeparam>
public abstract class Endpoint<TKey, TJson> : Endpoint where TJson : JsonBase<TKey>
{
    /// <summary>
    /// Gets the base URI fragment.
    /// </summary>
    /// <returns>The base URI fragment.</returns>
    protected abstract String BaseUriFragment();

    /// <summary>
    /// Generates a new parameters dictionary.
    /// </summary>
    /// <returns>The parameters dictionary.</returns>
    protected IDictionary<String, String> Parameters()
        => new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// Sets the parameter for a custom field type to "named"
    /// </summary>
    /// <param name="Input">The dictionary to mutate.</param>
    protected static void WithCustomFieldType(IDictionary<String, String> Input)
        => Input["cf_type"] = "named";

    /// <summary>
    /// If and only if applicable for the request, gets the field parameters.
    /// </summary>
    /// <returns>The field parameters dictionary.</returns>
    protected virtual IDictionary<String, String> FieldParameters()
        => Parameters();

    /// <summary>
    /// Gets the paging parameters.
    /// </summary>
    /// <returns>The paging parameters.</returns>
    protected IDictionary<String, String> PageParameters()
    {
        // With no arguments this calls the parameterless overload, so the result holds only
        // page_size and no field parameters.
        var Result = Parameters();

        // Each page asks for 100 items. An ExtraParameters entry named page_size, in any letter
        // case, replaces this value.
        Result["page_size"] = "100";

        return Result;
    }

    /// <summary>
    /// Gets the default parameters.
    /// </summary>
    /// <returns>The default parameters.</returns>
    protected IDictionary<String, String> DefaultParameters()
        => Parameters(FieldParameters());

    /// <summary>
    /// Gets the parameters.
    /// </summary>
    /// <param name="Parameters">An array of parameter sets.</param>
    /// <returns>The effective parameter set.</returns>
    protected IDictionary<String, String> Parameters(params IDictionary<String, String>[] Parameters)
    {
        // This starts from a fresh FieldParameters dictionary, then copies each set over it in
        // order, so a key in a later set replaces the same key in an earlier one. With no sets
        // passed, the result is only the field parameters.
        var Result = FieldParameters();

        foreach (var P in Parameters)
            Result.Set(P);

        return Result;
    }

    /// <summary>
    /// Gets the an Item URI fragment for an Id.
    /// </summary>
    /// <param name="Id">The Id to select.</param>
    /// <returns>The Item URI fragment.</returns>
    protected virtual String ItemUriFragment(String Id)
        => $"{BaseUriFragment()}/{Id}";

    /// <summary>
    /// Gets the select URI fragment.
    /// </summary>
    /// <param name="Id">The Id to retrieve.</param>
    /// <returns>The select URI fragment.</returns>
    protected virtual String SelectUriFragment(String Id)
        => ItemUriFragment(Id);

    /// <summary>
    /// Gets the insert URI fragment.
    /// </summary>
    /// <param name="Request">The request body to insert.</param>
    /// <returns>The insert URI fragment.</returns>
    protected virtual String InsertUriFragment(Object Request)
        => BaseUriFragment() ?? String.Empty;

    /// <summary>
    /// Gets the page URI fragment.
    /// </summary>
    /// <returns>The page URI fragment.</returns>
    protected virtual String PageUriFragment()
        => BaseUriFragment() ?? String.Empty;

    /// <summary>
    /// Gets the update URI fragment.
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <returns>The update URI fragment.</returns>
    protected virtual String UpdateUriFragment(String Id, Object Request)
        => ItemUriFragment(Id);

    /// <summary>
    /// Gets the Delete URI fragment.
    /// </summary>
    /// <param name="Id">The Id of the item to delete.</param>
    /// <returns>The delete URI fragment.</returns>
    protected virtual String DeleteUriFragment(String Id)
        => ItemUriFragment(Id);

    /// <summary>
    /// <para>Asynchronously gets the raw response of selecting a single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/show">Select</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to retrieve.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public Task<ResponseJson<TJson>?> SelectResponseAsync(long Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
        => SelectResponseAsync($"{Id}", ThrowOnException, Token);

    /// <summary>
    /// <para>Asynchronously gets the raw response of selecting a single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/show">Select</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to retrieve.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public virtual async Task<ResponseJson<TJson>?> SelectResponseAsync(String Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        // A subclass can override SelectUriFragment to give reads a URI other than the item URI
        // shared with update and delete.
        var U = SelectUriFragment(Id);
        var P = DefaultParameters();
        // With ThrowOnException false, a failed request may yield a null response. Customize
        // passes null through unchanged, so the caller then sees null.
        var Result = await ApiClient.SendResponseAsync<TJson>(ApiClient.DefaultSender, HttpMethod.Get, U, P, default, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    /// <summary>
    /// <para>Asynchronously gets the raw response of inserting a single item into the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/create">Create</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Request">The request body to insert.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public virtual async Task<ResponseJson<TJson>?> InsertResponseAsync(Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var U = InsertUriFragment(Request);
        var P = DefaultParameters();
        // The request object is sent as the body. It is also passed to InsertUriFragment, so a
        // subclass can pick the URI from its contents.
        var Result = await ApiClient.SendResponseAsync<TJson>(ApiClient.DefaultSender, HttpMethod.Post, U, P, Request, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    /// <summary>
    /// <para>Asynchronously gets the raw response of updating a single item in the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/update">Update</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public Task<ResponseJson<TJson>?> UpdateResponseAsync(long Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
        => UpdateResponseAsync($"{Id}", Request, ThrowOnException, Token);

    /// <summary>
    /// <para>Asynchronously gets the raw response of updating a single item in the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/update">Update</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public virtual async Task<ResponseJson<TJson>?> UpdateResponseAsync(String Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var U = UpdateUriFragment(Id, Request);
        var P = DefaultParameters();
        // Updates use PUT, so the body is sent in place of the existing item and not as a partial
        // patch.
        var Result = await ApiClient.SendResponseAsync<TJson>(ApiClient.DefaultSender, HttpMethod.Put, U, P, Request, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    /// <summary>
    /// <para>Asynchronously gets the raw response of updating or inserting a single item into the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/create">Create</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public async Task<ResponseJson<TJson>?> UpsertResponseAsync(String Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        ResponseJson<TJson>? Result = null;

        // A blank Id means the record does not exist on the server yet, so it is created. Any
        // other Id updates that record in place.
        if (Id.IsBlank())
        {
            Result = await InsertResponseAsync(Request, ThrowOnException, Token).DefaultAwait();
        }
        else
        {
            Result = await UpdateResponseAsync(Id, Request, ThrowOnException, Token).DefaultAwait();
        }

        return Result;
    }

    /// <summary>
    /// <para>Asynchronously gets the page of single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/list">List</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="ExtraParameters">Extra request paging parameters.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object from the request.</returns>
    public virtual async Task<ResponseJson<ImmutableArray<TJson>?>?> PageResponseAsync(IDictionary<String, String> ExtraParameters, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var U = PageUriFragment();
        // Later sets override earlier ones, so the order is field parameters, then the page size,
        // then the caller's extras. A caller can replace page_size or any field parameter by
        // passing the same key in ExtraParameters; keys match regardless of case.
        var P = Parameters(DefaultParameters(), PageParameters(), ExtraParameters);
        // Items on the page also pass through Customize, which is why ListAsync sees customized
        // items when it checks Ids.
        var Result = await ApiClient.SendResponseAsync<ImmutableArray<TJson>?>(ApiClient.DefaultSender, HttpMethod.Get, U, P, default, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    private async Task<ResponseJson<ImmutableArray<TJson>?>?> PageResponseAsync(String Uri, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        // The URI is sent as given, with authentication added by the builder. No default, field or
        // page parameters are merged in, because the next-page link from the server already
        // carries them.
        var R = ApiClient.AuthenticatedBuilder.Uri(Uri);
        var Result = await ApiClient.SendResponseAsync<ImmutableArray<TJson>?>(ApiClient.DefaultSender, R, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    /// <summary>
    /// <para>Asynchronously iterates all the items from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/list">List</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>An asynchronous enumerable of the successfully iterated items.</returns>
    public async IAsyncEnumerable<TJson> ListAsync(Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        // This holds every Id already yielded, so an item that shows up on two pages (for example
        // when records shift between requests) is returned only once for the whole listing.
        var RetVal = new HashSet<TKey>();
        var Skip = 0;
        String? NextPage = null;

        // Skip counts the pages requested so far. Next starts each round as false and becomes true
        // only when the page yields at least one Id not seen before. The loop ends when the server
        // stops giving a next page or when a page holds only items already returned.
        for (var Next = true; Next; Skip++)
        {
            Next = false;

            ResponseJson<ImmutableArray<TJson>?>? Response = null;

            switch (Skip)
            {
                case 0:
                    // The first page is built from the endpoint's own URI and parameters,
                    // including page_size 100 and the field parameters.
                    Response = await PageResponseAsync(new Dictionary<String, String>(), ThrowOnException, Token).DefaultAwait();

                    break;

                default:
                    // Later pages follow the server's Next_Page value as a complete URI. When it
                    // is blank, Response stays null, Page is null and Next stays false, so the
                    // loop ends without another request.
                    if (NextPage.IsNotBlank())
                        Response = await PageResponseAsync(NextPage!, ThrowOnException, Token).DefaultAwait();

                    break;
            }

            // This is read before the items are walked, so the link for the next round comes from
            // the page just fetched. A null response or missing Meta clears it, which ends paging
            // on the next round.
            NextPage = Response?.Meta?.Next_Page;

            var Page = Response?.Data;

            if (Page is not null)
            {
                foreach (var Item in Page.Value)
                {
                    // The cast assumes every TJson is also an IdRecord<TKey>; an item that is not
                    // throws an InvalidCastException here and ends the listing. A duplicate Id is
                    // skipped and does not keep the loop going.
                    if (!RetVal.Add(((IdRecord<TKey>)Item).Id))
                        continue;

                    // A page that contains only duplicates leaves Next false. This stops an
                    // endless loop when the server keeps sending the same records.
                    Next = true;

                    yield return Item;
                }
            }
        }
    }

    /// <summary>
    /// <para>Asynchronously gets a single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/list">List</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to retrieve.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The requested item; or <see langword="null"/> if not found when not throwing exceptions.</returns>
    public async Task<TJson?> SelectAsync(long Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var Response = await SelectResponseAsync(Id, ThrowOnException, Token).DefaultAwait();
        // A null response or missing Data gives null. With ThrowOnException false, this is how a
        // record that was not found is reported.
        var Result = Response?.Data;

        return Result;
    }

    /// <summary>
    /// <para>Asynchronously gets a single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/list">List</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to retrieve.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The requested item; or <see langword="null"/> if not found when not throwing exceptions.</returns>
    public async Task<TJson?> SelectAsync(String Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var Response = await SelectResponseAsync(Id, ThrowOnException, Token).DefaultAwait();
        var Result = Response?.Data;

        return Result;
    }

    /// <summary>
    /// Inserts a new item to this API endpoint.
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/create">Create</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Request">The request body to insert.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The newly created item; or <see langword="null"/> if not created when not throwing exceptions.</returns>
    public async Task<TJson?> InsertAsync(Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var Response = await InsertResponseAsync(Request, ThrowOnException, Token).DefaultAwait();
        var Result = Response?.Data;

        return Result;
    }

    /// <summary>
    /// Updates an item from this API endpoint.
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/update">Update</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task UpdateAsync(String Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
        => await UpdateResponseAsync(Id, Request, ThrowOnException, Token).DefaultAwait();

    /// <summary>
    /// Updates an item from this API endpoint.
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/update">Update</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task UpdateAsync(long Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
        => await UpdateResponseAsync(Id, Request, ThrowOnException, Token).DefaultAwait();

    /// <summary>
    /// <para>Asynchronously updates or inserts a single item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/update">Update</see> endpoint specification for details.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/list">List</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to update.</param>
    /// <param name="Request">The request body to update in place of the existing item.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The requested item; or <see langword="null"/> if not found when not throwing exceptions.</returns>
    public async Task<TJson?> UpsertAsync(String Id, Object Request, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var Result = await UpsertResponseAsync(Id, Request, ThrowOnException, Token).DefaultAwait();
        // Data is null when the response is null or carries no item. Only the update path then
        // tries the read-back below.
        var Data = Result?.Data;

        // If an update returns no data, the record is read back by Id so the caller still gets the
        // current item. This never happens after an insert, because that path is taken only for a
        // blank Id.
        if (Id.IsNotBlank() && Data is null)
        {
            Result = await SelectResponseAsync(Id, ThrowOnException, Token).DefaultAwait();
            Data = Result?.Data;
        }

        return Data;
    }

    /// <summary>
    /// <para>Asynchronously deletes an item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task DeleteAsync(long Id, CancellationToken Token = default)
        => await DeleteResponseAsync(Id, default, Token).DefaultAwait();

    /// <summary>
    /// <para>Asynchronously deletes an item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task DeleteAsync(String Id, CancellationToken Token = default)
        => await DeleteResponseAsync(Id, default, Token).DefaultAwait();

    /// <summary>
    /// <para>Asynchronously deletes an item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task DeleteAsync(long Id, Boolean? ThrowOnException, CancellationToken Token = default)
        => await DeleteResponseAsync(Id, ThrowOnException, Token).DefaultAwait();

    /// <summary>
    /// <para>Asynchronously deletes an item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task DeleteAsync(String Id, Boolean? ThrowOnException, CancellationToken Token = default)
        => await DeleteResponseAsync(Id, ThrowOnException, Token).DefaultAwait();

    /// <summary>
    /// <para>Asynchronously deletes an item from the API endpoint.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object; or <see langword="null"/> if no response.</returns>
    public Task<ResponseJson<TJson>?> DeleteResponseAsync(long Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
        => DeleteResponseAsync($"{Id}", ThrowOnException, Token);

    /// <summary>
    /// <para>Asynchronously gets the raw response from an delete request.</para>
    /// <para>See the <see href="https://support.zenlevik.com/cases/docs/v1/delete">Delete</see> endpoint specification for details.</para>
    /// </summary>
    /// <param name="Id">The Id to delete.</param>
    /// <param name="ThrowOnException">When <see langword="true"/> throws an exception on error, if <see langword="false"/>, does not.</param>
    /// <param name="Token">A cancellation token.</param>
    /// <returns>The unserialized response object; or <see langword="null"/> if no response.</returns>
    public async Task<ResponseJson<TJson>?> DeleteResponseAsync(String Id, Boolean? ThrowOnException = default, CancellationToken Token = default)
    {
        var U = DeleteUriFragment(Id);
        var P = DefaultParameters();
        // Delete sends no body. The reply still passes through Customize, so any item the server
        // returns is adjusted like other responses.
        var Result = await ApiClient.SendResponseAsync<TJson>(ApiClient.DefaultSender, HttpMethod.Delete, U, P, default, ThrowOnException, Token).DefaultAwait();

        return Customize(Result!);
    }

    /// <summary>
    /// Customize the deserialized response.
    /// <para>This method should not perform any validation on the data or company state.</para>
    /// </summary>
    /// <param name="Input">The response.</param>
    /// <returns>The customized response.</returns>
    protected ResponseJson<TJson>? Customize(ResponseJson<TJson>? Input)
    {
        var Result = Input;
        var Data = Result?.Data;

        // A response with no Data, or a null response, is returned as is. Otherwise the `with`
        // expression builds a new response record holding the customized item, and the record
        // passed in is left unchanged.
        if (Data is not null)
            Result = Result! with { Data = Customize(Data) };

        return Result;
    }

    /// <summary>
    /// Customize the deserialized page response.
    /// <para>This method should not perform any validation on the data or company state.</para>
    /// </summary>
    /// <param name="Input">The page response.</param>
    /// <returns>The customized page response.</returns>
    protected virtual ResponseJson<ImmutableArray<TJson>?>? Customize(ResponseJson<ImmutableArray<TJson>?>? Input)
    {
        var Result = Input;
        var Data = Result?.Data;

        // Every item on the page is passed through the single-item Customize, so an override of
        // that method also applies to listed items. An empty page stays empty, and a null Data is
        // left null.
        if (Data is not null)
            Result = Result! with { Data = Data.Value.Select(Customize).ToImmutableArray() };

        return Result;
    }

    /// <summary>
    /// Customize a deserialized item.
    /// <para>This method should not perform any validation on the data or company state.</para>
    /// </summary>
    /// <param name="Input">The item.</param>
    /// <returns>The customized item.</returns>
    protected virtual TJson Customize(TJson Input)
        => Input;
}
