/*
 * Builds HTTPS request URIs from the API client's shard host and suffix, sends authenticated GET,
 * POST and PATCH requests with JSON bodies, and unwraps the data envelope of each JSON response.
 * The non-generic Endpoint holds the transport: the list, select, insert and update helpers build
 * a request and pass it to AcceptJsonResponseAsync, which reads and deserializes the body and may
 * raise ApiException. Endpoint<TJson> puts public list, get, insert and update operations on top,
 * with overridable route builders and a post-processing hook run on every returned record.
 * Sub-endpoint bases use that hook to stamp a parent id onto copies of records, and the concrete
 * endpoints only supply route strings.
 */
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public class Endpoint : DisplayClass
{
   public required ApiClient ApiClient { get; init; }

   protected string StageUri(string Prefix, string Postfix) => AbsoluteUri($"{Prefix}{ApiClient.Shard.Suffix}{Postfix}");    

   protected string AbsoluteUri(string Uri) => $"https://{ApiClient.Shard.ApiHostName}{Uri}";

   protected IAsyncEnumerable<TJson> ListAllAsync<TJson>(string Uri, object Content, bool ThrowOnError, CancellationToken Token)
   {
      object payload = Content;
      // When CustomContent yields an ExpandoObject for this content, that object is serialized in
      // place of the original; otherwise the content is sent as given.
      ExpandoObject? expPayload = CustomContent.GetContent<ExpandoObject>(payload);
      if (expPayload != null)
           payload = expPayload;
      IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri).JsonContent(payload, ConfiguredJsonSerializers.Default);
      // The request is built now, but it is only sent when the returned sequence is first
      // enumerated.
      return ListAllAsync<TJson>(request, ThrowOnError, Token);
   }

   protected IAsyncEnumerable<TJson> ListAllAsync<TJson>(string Uri, bool ThrowOnError, CancellationToken Token)
   {
      IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
      return ListAllAsync<TJson>(request, ThrowOnError, Token);
   }
    
   /// <summary>
   /// One response supplies the whole list, and this method sends no follow-up page requests. Being
   /// an async iterator, it sends nothing until enumeration starts, and the token passed to
   /// GetAsyncEnumerator reaches it through EnumeratorCancellation.
   /// </summary>
   protected async IAsyncEnumerable<TJson> ListAllAsync<TJson>(IHttpRequestMessageBuilder Message, bool ThrowOnError, [EnumeratorCancellation] CancellationToken Token)
   {            
      DataListResponseJson<TJson>? response = await AcceptListResponseAsync<TJson>(Message, ThrowOnError, Token).DefaultAwait();
      // A null response, or one whose Data is null, yields an empty sequence rather than an error.
      foreach (TJson item in response?.Data.EmptyIfNull() ?? [])
         yield return item;
   }

   /// <summary>
   /// Returns default both when the response is null and when its Data is null, so callers cannot
   /// tell those cases apart.
   /// </summary>
   protected async Task<TJson?> SelectItemAsync<TJson>(string Uri, bool ThrowOnError, CancellationToken Token)
   {
      TJson? ret = default(TJson?);
      IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
      DataItemResponseJson<TJson>? response = await AcceptItemResponseAsync<TJson>(request, ThrowOnError, Token).DefaultAwait();

      if (response is not null)
         ret = response.Data;      

      return ret;
   }

   protected async Task<TJson?> InsertItemAsync<TJson>(string Uri, object Content, bool ThrowOnError, CancellationToken Token)
   {
      TJson? ret = default(TJson?);
      object payload = Content;
      ExpandoObject? expPayload = CustomContent.GetContent<ExpandoObject>(payload);
      if (expPayload != null)
           payload = expPayload;
      // Same payload substitution as the POST list overload; the body is serialized with the
      // default configured serializer.
      IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri).JsonContent(payload, ConfiguredJsonSerializers.Default);
      DataItemResponseJson<TJson>? response = await AcceptItemResponseAsync<TJson>(request, ThrowOnError, Token).DefaultAwait();

      if (response is not null)
         ret = response.Data;      

      return ret;
   }

   protected async Task<TJson?> UpdateItemAsync<TJson>(string Uri, object Content, bool ThrowOnError, CancellationToken Token)
   {
      TJson? ret = default(TJson?);
      object payload = Content;
      ExpandoObject? expPayload = CustomContent.GetContent<ExpandoObject>(payload);
      if (expPayload != null)
           payload = expPayload;
      // Updates use PATCH with the same JSON body handling as inserts.
      IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPatch().Uri(Uri).JsonContent(payload, ConfiguredJsonSerializers.Default);
      DataItemResponseJson<TJson>? response = await AcceptItemResponseAsync<TJson>(request, ThrowOnError, Token).DefaultAwait();

      if (response is not null)
         ret = response.Data;      

      return ret;
   }

   protected Task<DataItemResponseJson<TJson>?> AcceptItemResponseAsync<TJson>(IHttpRequestMessageBuilder Message, bool ThrowOnError, CancellationToken Token) => AcceptJsonResponseAsync<DataItemResponseJson<TJson>, TJson>(Message, ThrowOnError, Token);

   /// <summary>
   /// Lists deserialize into an envelope whose Data is a nullable ImmutableArray, which is why the
   /// list path checks for null before iterating.
   /// </summary>
   protected Task<DataListResponseJson<TJson>?> AcceptListResponseAsync<TJson>(IHttpRequestMessageBuilder Message, bool ThrowOnError, CancellationToken Token) => AcceptJsonResponseAsync<DataListResponseJson<TJson>, ImmutableArray<TJson>?>(Message, ThrowOnError, Token);

   protected async Task<TResponse?> AcceptJsonResponseAsync<TResponse, TData>(IHttpRequestMessageBuilder Message, bool ThrowOnError, CancellationToken Token) where TResponse : DataResponseJson<TData>
   {
      TResponse? response = await AcceptJsonAsync<TResponse>(Message, Token).DefaultAwait();           

      // Throws only when ThrowOnError is set, the response or its Data is missing, and the
      // envelope carries an error log message. In every other case the response comes back
      // unchanged, possibly null or with null Data, and callers must handle that.
      if (response is null || response.Data is null)
         if (ThrowOnError)
         {
            string? logMsg = response?.Error?.LogMsg;
            if (logMsg != null)
               throw new ApiException(logMsg);
         }

      return response;
   }

   protected async Task<TJson> AcceptJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token)
   {
      // The response status code is not checked here, so an error body is deserialized like any
      // other and judged only by its Data and Error members.
      HttpResponseMessage response = await this.ApiClient.JsonSender.SendAsync(Message, Token).DefaultAwait();
      return await AcceptJsonAsync<TJson>(response, Token).DefaultAwait();
   }

   protected async Task<TJson> AcceptJsonAsync<TJson>(HttpResponseMessage Response, CancellationToken Token)
   {
      // The whole body is read as a string before deserializing; cancelling the token stops the
      // read.
      string json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
      return ConfiguredJsonSerializers.Default.Deserialize<TJson>(json);
   }
}

/// <summary>
/// By default, list and insert target RootUri() and get and update target RootUri() followed by "/"
/// and the id; subclasses override single routes when the API departs from this pattern.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint where TJson : DisplayRecord
{
   protected abstract string RootUri();

   protected virtual string ListUri() => RootUri();

   protected virtual string InsertUri() => RootUri();

   protected virtual string UpdateUri(string Id) => ItemUri(Id);

   protected virtual string ItemUri(string Id) => $"{RootUri()}/{Id}";

   /// <summary>
   /// Identity by default; overrides return a copy with fields filled in, and they run on every
   /// record that list, get, insert or update returns.
   /// </summary>
   protected virtual TJson ApplyPostProcessing(TJson Input) => Input;

   /// <summary>
   /// Post-processing runs lazily, one item at a time, as the caller enumerates.
   /// </summary>
   public IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default) => ListInternalAsync(Token).Select(ApplyPostProcessing);

   protected virtual IAsyncEnumerable<TJson> ListInternalAsync(CancellationToken Token) 
   {
      string uri = ListUri();
      return ListAllAsync<TJson>(uri, ThrowOnError: true, Token);
   }

   public async Task<TJson?> GetAsync(string Id, CancellationToken Token = default)
   {
      TJson? ret = default(TJson?);

      // A blank id returns default without sending a request.
      if (Id.IsNotBlank())
      {
         TJson? result = await GetInternalAsync(Id, Token).DefaultAwait();
         if (result is not null)
            ret = ApplyPostProcessing(result);
      }

      return ret;
   }

   protected virtual Task<TJson?> GetInternalAsync(string Id, CancellationToken Token)
   {
      string uri = ItemUri(Id);
      return SelectItemAsync<TJson>(uri, ThrowOnError: true, Token);
   }

   /// <summary>
   /// Returns the typed insert result as object, for callers that work without the generic type.
   /// </summary>
   public async Task<object?> InsertObjectAsync(object Request, CancellationToken Token = default) => await InsertAsync(Request, Token).DefaultAwait();

   public async Task<TJson?> InsertAsync(object Request, CancellationToken Token = default)
   {
      TJson? ret = default(TJson?);

      TJson? result = await InsertInternalAsync(Request, Token).DefaultAwait();
      if (result is not null)
         ret = ApplyPostProcessing(result);      

      return ret;
   }

   protected virtual Task<TJson?> InsertInternalAsync(object Request, CancellationToken Token)
   {
      string uri = InsertUri();
      return InsertItemAsync<TJson>(uri, Request, ThrowOnError: true, Token);
   }

   public async Task<object?> UpdateObjectAsync(string Id, object Request, CancellationToken Token = default) => await UpdateAsync(Id, Request, Token).DefaultAwait();

   public async Task<TJson?> UpdateAsync(string Id, object Request, CancellationToken Token = default)
   {
      TJson? ret = default(TJson?);

      TJson? result = await UpdateInternalAsync(Id, Request, Token).DefaultAwait();
      if (result is not null)
         ret = ApplyPostProcessing(result);

      return ret;
   }

   protected virtual Task<TJson?> UpdateInternalAsync(string Id, object Request, CancellationToken Token)
   {
      string uri = UpdateUri(Id);
      return UpdateItemAsync<TJson>(uri, Request, ThrowOnError: true, Token);
   }
}

public abstract class MatterSubEndpoint<TJson> : Endpoint<TJson> where TJson : DisplayRecord, IHasCaseId
{
   public required string MatterId { get; init; }

   /// <summary>
   /// Fills CaseId from this endpoint's MatterId only when the record lacks one. The record is
   /// cloned with an empty with expression, which keeps its runtime type, and the property is set
   /// by reflection on the clone, so the input record is not modified.
   /// </summary>
   protected override TJson ApplyPostProcessing(TJson Input)
   {
      TJson ret = base.ApplyPostProcessing(Input);

      if (ret.CaseId.IsBlank())
      {
         TJson copy = (TJson)((DisplayRecord)ret with { });
         // Sets the value through the interface's PropertyInfo, because the generic record type
         // has no statically known setter for it.
         typeof(IHasCaseId).GetProperty(nameof(IHasCaseId.CaseId))!.SetValue(copy, MatterId);
         ret = copy;
      }

      return ret;
   }
}

public abstract class PolymorphicParentEndpoint<TJson> : Endpoint<TJson> where TJson : DisplayRecord, IHasParentId
{
   public required string ParentId { get; init; }

   public required string ParentType { get; init; }
    
   protected override TJson ApplyPostProcessing(TJson Input)
   {
      TJson ret = base.ApplyPostProcessing(Input);

      // The record's own value comes ahead of the endpoint's in the candidate list, so a non-blank
      // ParentId from the server wins and the endpoint's ParentId is the fallback; ParentType is
      // resolved the same way.
      string parentId = new[]{Input.ParentId, ParentId}.WhereIsNotBlank().Coalesce();
      string parentType = new[]{Input.ParentType, ParentType}.WhereIsNotBlank().Coalesce();

      // Unlike the other sub-endpoint bases, this always returns a copy, even when both values
      // were already present.
      TJson copy = (TJson)((DisplayRecord)ret with { });
      typeof(IHasParentId).GetProperty(nameof(IHasParentId.ParentId))!.SetValue(copy, parentId);
      typeof(IHasParentId).GetProperty(nameof(IHasParentId.ParentType))!.SetValue(copy, parentType);
      ret = copy;

      return ret;
   }
}

public abstract class TaskEntrySubEndpoint<TJson> : Endpoint<TJson> where TJson : DisplayRecord, IHasCaseTaskId
{
   public required string TaskEntryId { get; init; }

   protected override TJson ApplyPostProcessing(TJson Input)
   {
      TJson ret = base.ApplyPostProcessing(Input);

      // Only a blank CaseTaskId is replaced with TaskEntryId; a value already on the record is
      // kept.
      if (ret.CaseTaskId.IsBlank())
      {
         TJson copy = (TJson)((DisplayRecord)ret with { });
         typeof(IHasCaseTaskId).GetProperty(nameof(IHasCaseTaskId.CaseTaskId))!.SetValue(copy, TaskEntryId);
         ret = copy;
      }

      return ret;
   }
}

public class CalendarEntryCategoryEndpoint : Endpoint<CalendarEntryCategoryJson>
{
   protected override string RootUri() => StageUri("calendar", "/entry/categories");
}

public class CalendarEntryEndpoint : Endpoint<CalendarEntryJson>
{
   protected override string RootUri() => StageUri("calendar", "/entries");
   /// <summary>
   /// Listing uses a separate search route rather than the root collection.
   /// </summary>
   protected override string ListUri() => StageUri("calendar", "/entry/search");
   
   protected override IAsyncEnumerable<CalendarEntryJson> ListInternalAsync(CancellationToken Token)
   {
      string uri = ListUri();
      // Uses the POST overload with a null content object, so the list is fetched by POST to the
      // search route instead of by GET.
      return ListAllAsync<CalendarEntryJson>(uri, null!, ThrowOnError: true, Token);
   }
}

public class CalendarEntryParticipantEndpoint : CalendarEntrySubEndpoint<CalendarEntryParticipantJson>
{
   /// <summary>
   /// Listing and inserting are scoped to the parent calendar entry, while single participants are
   /// addressed by their own id with no parent segment.
   /// </summary>
   protected override string RootUri() => StageUri("calendar", $"/entry/{CalendarEntryId}/participants");
   protected override string ItemUri(string Id) => StageUri("calendar", $"/entry/participants/{Id}");
}

public class ContactEmailEndpoint : ContactSubEndpoint<ContactEmailJson>
{
   protected override string RootUri() => StageUri("contact", $"/contact/{ContactId}/email_addresses");
   /// <summary>
   /// Same split as the other contact sub-endpoints: the parent contact id is in the collection
   /// route, but single items are addressed by id alone.
   /// </summary>
   protected override string ItemUri(string Id) => StageUri("contact", $"/contact/email_addresses/{Id}");
}

public class ContactEndpoint : Endpoint<ContactJson>
{
   protected override string RootUri() => StageUri("contact", "/contacts");
}

public class ContactPhoneNumberEndpoint : ContactSubEndpoint<ContactPhoneJson>
{
   protected override string RootUri() => StageUri("contact", $"/contact/{ContactId}/phone_numbers");
   protected override string ItemUri(string Id) => StageUri("contact", $"/contact/phone_numbers/{Id}");
}

public class ContactPostalAddressEndpoint : ContactSubEndpoint<ContactAddressJson>
{
   protected override string RootUri() => StageUri("contact", $"/contact/{ContactId}/postal_addresses");
   protected override string ItemUri(string Id) => StageUri("contact", $"/contact/postal_addresses/{Id}");
}

public class ContactRelatedContactEndpoint : ContactSubEndpoint<ContactRelatedContactJson>
{
   protected override string RootUri() => StageUri("contact", $"/contact/{ContactId}/related_contacts");
   protected override string ItemUri(string Id) => StageUri("contact", $"/contact/related_contacts/{Id}"); 

   /// <summary>
   /// The server answers an insert with a pair of connections; only the primary one is passed on
   /// for post-processing, and the secondary one is dropped here.
   /// </summary>
   protected override async Task<ContactRelatedContactJson?> InsertInternalAsync(object Request, CancellationToken Token) => (await InsertBidirectionalAsync(Request, Token).DefaultAwait())?.PrimaryContactConnection;

   /// <summary>
   /// Public so callers can get both connections; this path skips ApplyPostProcessing.
   /// </summary>
   public Task<BidirectionalContactRelatedContactJson?> InsertBidirectionalAsync(object Request, CancellationToken Token = default)
   {
      string uri = InsertUri();
      return InsertItemAsync<BidirectionalContactRelatedContactJson>(uri, Request, ThrowOnError: true, Token);
   }
}

/// <summary>
/// Envelope data for a related-contact insert, holding the primary and the secondary connection.
/// </summary>
public record BidirectionalContactRelatedContactJson : DisplayRecord
{
   /// <summary>
   /// Explicit readonly backing fields with init accessors keep the values fixed once the object is
   /// constructed or deserialized.
   /// </summary>
   private readonly ContactRelatedContactJson primaryContactConnection;
   public ContactRelatedContactJson PrimaryContactConnection
   { 
      get { return primaryContactConnection; }
      init { primaryContactConnection = value; }
   }

   private readonly ContactRelatedContactJson secondaryContactConnection;
   public ContactRelatedContactJson SecondaryContactConnection
   {
      get { return secondaryContactConnection; }
      init { secondaryContactConnection = value; }
   }
}

public class ContactWebAddressEndpoint : ContactSubEndpoint<ContactWebAddressJson>
{
   protected override string RootUri() => StageUri("contact", $"/contact/{ContactId}/web_addresses");
   protected override string ItemUri(string Id) => StageUri("contact", $"/contact/web_addresses/{Id}");
}

public class CustomFieldDefinitionEndpoint : Endpoint<CustomFieldDefinitionJson>
{
   protected override string RootUri() => StageUri("field", "/definitions");
}

public class CustomFieldPresetEndpoint : Endpoint<CustomFieldPresetJson>
{
   /// <summary>
   /// Must be set at construction because it forms part of the collection route.
   /// </summary>
   public required string CustomFieldDefinitionId { get; init; }

   protected override string RootUri() => StageUri("field", $"/definition/{CustomFieldDefinitionId}/preset");
   protected override string ItemUri(string Id) => StageUri("field", $"/definition/preset/{Id}");
}

public class CustomFieldValueEndpoint : PolymorphicParentEndpoint<CustomFieldValueJson>
{
   protected override string RootUri() => StageUri("field", $"/{ParentId}/value");
   protected override string ItemUri(string Id) => StageUri("field", $"/value/{Id}");
}

public class ExpenseActivityEndpoint : MatterSubEndpoint<ExpenseActivityJson>
{
   protected override string RootUri() => StageUri("expense", $"/matter/{MatterId}/activities");
   /// <summary>
   /// Single activities are addressed by id without the matter segment; MatterSubEndpoint fills in
   /// CaseId when the returned record lacks it.
   /// </summary>
   protected override string ItemUri(string Id) => StageUri("expense", $"/activity/{Id}");
}

public class ExpenseCategoryEndpoint : Endpoint<ExpenseCategoryJson>
{
   /// <summary>
   /// A plain collection with no parent scope; list and insert use this route, and get and update
   /// append the id.
   /// </summary>
   protected override string RootUri() => StageUri("expense", $"/categories");
}

public class MatterEndpoint : Endpoint<MatterJson>
{
   protected override string RootUri() => StageUri("matter", "/matters");
}
