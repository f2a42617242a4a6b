/*
 * Extension methods that turn an HTTP call into typed JSON in stages. A request is invoked into a
 * RawApiResponse, its body is read and deserialized into a JsonApiResponse, the Message is taken
 * out, an embedded error can be checked, and finally Data is unwrapped. Each stage has overloads
 * that take an IRequest, a Task of the previous stage, or the value itself, and each overload
 * forwards to the next, so the real work in each region sits in one awaiting method. The
 * OrException variants throw the Error carried by a GenericResponseJson when ThrowOnException is
 * set.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations;

#pragma warning disable CA1034 // Nested types should not be visible

public static class ApiResponseExtensions
{
    #region Package: JsonApiResponse
    /// <summary>
    /// Does nothing when the input is null, when it carries no Error, or when ThrowOnException is
    /// false; only when all three conditions fail is the error converted and thrown.
    /// </summary>
    static void ThrowOnError(GenericResponseJson? Input, bool ThrowOnException)
    {
        var Error = Input?.Error;
        if (Error is not null && ThrowOnException)
        {
            throw Error.ToException();
        }
    }

    /// <summary>
    /// Invokes the request with the token and feeds the resulting task into the Task overload, so
    /// invoking the request and reading the body share one cancellation token.
    /// </summary>
    public static Task<JsonApiResponse<TJson>> AsJsonResponseAsync<TJson>(this IRequest<RawApiResponse<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsJsonResponseAsync(This.InvokeAsync(Token), Token);
    }

    public static async Task<JsonApiResponse<TJson>> AsJsonResponseAsync<TJson>(this Task<RawApiResponse<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        // Awaits the raw response first, then runs the value overload, where the body is actually
        // read.
        return await AsJsonResponseAsync(await This.DefaultAwait(), Token).DefaultAwait();
    }

    public static async Task<JsonApiResponse<TJson>> AsJsonResponseAsync<TJson>(this RawApiResponse<TJson> This, CancellationToken Token = default) where TJson : class
    {
        using var SW = TimerLog.WriteNone();

        // The whole body is read into a string first, because the message is disposed right after
        // and its content cannot be read once disposed.
        var Content = await This.Message.Content.ReadAsStringAsync(Token).DefaultAwait();
        SW.WriteLine();

        // Releases the HTTP response before deserialization; the headers kept in the result come
        // from This.Headers, not from the disposed message.
        This.Message.Dispose();
        SW.WriteLine();


        // Uses the shared Http serializer settings; the result is passed to the verify step and
        // then wrapped together with the headers.
        var Message = ConfiguredJsonSerializers.Http.Deserialize<TJson>(Content);
        AsJsonResponse_Verify(Content, Message);

        var Result = new JsonApiResponse<TJson>(This.Headers, Message);
        SW.WriteLine();

        return Result;
    }


    /// <summary>
    /// Collects MatterJson values from a list or an item response and reads each one's
    /// Custom_Field_Values count; any other input leaves the list empty, so the loop does nothing.
    /// </summary>
    static void AsJsonResponse_Verify(string Content, object? Input)
    {
        List<MatterJson> Matters = [];

        if (Input is PageListResponseJson<MatterJson> plrj)
        {
            Matters.Add(plrj.Data);
        }
        else if (Input is PageItemResponseJson<MatterJson> piij && piij.Data is MatterJson m)
        {
            Matters.Add(m);
        }

        foreach (var Matter in Matters)
        {
            var Custom_Field_Values = Matter.Custom_Field_Values.Count;
        }
    }
    #endregion
    #region Package: JsonResponse

    public static Task<TJson> AsJsonAsync<TJson>(this IRequest<JsonApiResponse<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        // A request that already yields a JsonApiResponse skips body reading and goes straight to
        // taking its Message.
        return AsJsonAsync(This.InvokeAsync(Token));
    }

    public static Task<TJson> AsJsonAsync<TJson>(this IRequest<RawApiResponse<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        // A raw response passes through AsJsonResponseAsync first, so the body is read and the
        // message disposed before the Message is taken.
        return AsJsonAsync(AsJsonResponseAsync(This, Token));
    }

    public static Task<TJson> AsJsonAsync<TJson>(this Task<RawApiResponse<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsJsonAsync(AsJsonResponseAsync(This, Token));
    }


    public static Task<TJson> AsJsonAsync<TJson>(this RawApiResponse<TJson> This, CancellationToken Token = default) where TJson : class
    {
        return AsJsonAsync(AsJsonResponseAsync(This, Token));
    }

    /// <summary>
    /// Ends this region: awaits the parsed response and returns only its Message, dropping the
    /// headers.
    /// </summary>
    public static async Task<TJson> AsJsonAsync<TJson>(this Task<JsonApiResponse<TJson>> This) where TJson : class
    {
        var Response = await This.DefaultAwait();

        var Result = Response.Message;
        return Result;
    }
    #endregion

    #region Package: JsonOrException
    public static Task<TJson> AsJsonOrExceptionAsync<TJson>(this IRequest<JsonApiResponse<TJson>> This, bool ThrowOnException = true, CancellationToken Token = default) where TJson : GenericResponseJson
    {
        return AsJsonOrExceptionAsync(This.AsJsonAsync(Token), ThrowOnException);
    }

    public static Task<TJson> AsJsonOrExceptionAsync<TJson>(this IRequest<RawApiResponse<TJson>> This, bool ThrowOnException = true, CancellationToken Token = default) where TJson : GenericResponseJson
    {
        return AsJsonOrExceptionAsync(This.AsJsonAsync(Token), ThrowOnException);
    }

    public static Task<TJson> AsJsonOrExceptionAsync<TJson>(this Task<RawApiResponse<TJson>> This, bool ThrowOnException = true, CancellationToken Token = default) where TJson : GenericResponseJson
    {
        return AsJsonOrExceptionAsync(This.AsJsonAsync(Token), ThrowOnException);
    }

    public static Task<TJson> AsJsonOrExceptionAsync<TJson>(this RawApiResponse<TJson> This, bool ThrowOnException = true, CancellationToken Token = default) where TJson : GenericResponseJson
    {
        return AsJsonOrExceptionAsync(This.AsJsonAsync(Token), ThrowOnException);
    }

    /// <summary>
    /// Each overload in this region ends here: the deserialized message is awaited and then checked
    /// by AsJsonOrException.
    /// </summary>
    public static async Task<TJson> AsJsonOrExceptionAsync<TJson>(this Task<TJson> This, bool ThrowOnException = true) where TJson : GenericResponseJson
    {
        var Message = await This.DefaultAwait();

        var Result = Message.AsJsonOrException(ThrowOnException);
        return Result;
    }

    /// <summary>
    /// Returns the same instance it was given, so it can sit inside a chain; with ThrowOnException
    /// set to false it never throws, even when Error is set.
    /// </summary>
    public static TJson AsJsonOrException<TJson>(this TJson This, bool ThrowOnException = true) where TJson: GenericResponseJson
    {
        var Error = This;
        ThrowOnError(Error, ThrowOnException);

        return This;
    }


    #endregion
    #region Package: DataResponse
    public static Task<TJson> AsDataAsync<TJson>(this IRequest<JsonApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    public static Task<TJson> AsDataAsync<TJson>(this IRequest<RawApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    public static Task<TJson> AsDataAsync<TJson>(this Task<RawApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    public static Task<TJson> AsDataAsync<TJson>(this RawApiResponse<PageItemResponseJson<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    /// <summary>
    /// A null response or a null Data returns null here, even though the return type is a
    /// non-nullable TJson; the null-forgiving operator only silences the warning.
    /// </summary>
    public static async Task<TJson> AsDataAsync<TJson>(this Task<PageItemResponseJson<TJson>> This) where TJson : class
    {
        var Response = await This.DefaultAwait();

        var Data = Response?.Data;
        return Data!;
    }

    public static Task<ImmutableArray<TJson>?> AsDataAsync<TJson>(this IRequest<RawApiResponse<PageListResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    public static Task<ImmutableArray<TJson>?> AsDataAsync<TJson>(this Task<RawApiResponse<PageListResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    public static Task<ImmutableArray<TJson>?> AsDataAsync<TJson>(this RawApiResponse<PageListResponseJson<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataAsync(AsJsonAsync(This, Token));
    }

    /// <summary>
    /// ImmutableArray is a struct, so Response?.Data becomes a nullable array that is null when the
    /// response itself is null.
    /// </summary>
    public static async Task<ImmutableArray<TJson>?> AsDataAsync<TJson>(this Task<PageListResponseJson<TJson>> This) where TJson : class
    {
        var Response = await This.DefaultAwait();

        var Data = Response?.Data;
        return Data;
    }
    #endregion
    #region Package: DataResponseOrException

    public static Task<TJson> AsDataOrExceptionAsync<TJson>(this IRequest<JsonApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        // The JSON stage already runs with ThrowOnException true, so an error in the response
        // throws there before Data is reached.
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    public static Task<TJson> AsDataOrExceptionAsync<TJson>(this IRequest<RawApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    public static Task<TJson> AsDataOrExceptionAsync<TJson>(this Task<RawApiResponse<PageItemResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    public static Task<TJson> AsDataOrExceptionAsync<TJson>(this RawApiResponse<PageItemResponseJson<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    /// <summary>
    /// With ThrowOnException false this acts like AsDataAsync and returns Data even when Error is
    /// set.
    /// </summary>
    public static async Task<TJson> AsDataOrExceptionAsync<TJson>(this Task<PageItemResponseJson<TJson>> This, bool ThrowOnException = true) where TJson : class
    {
        var Response = await This.DefaultAwait();
        ThrowOnError(Response, ThrowOnException);

        var Data = Response?.Data;
        return Data!;
    }

    public static Task<ImmutableArray<TJson>?> AsDataOrExceptionAsync<TJson>(this IRequest<RawApiResponse<PageListResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    public static Task<ImmutableArray<TJson>?> AsDataOrExceptionAsync<TJson>(this Task<RawApiResponse<PageListResponseJson<TJson>>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    public static Task<ImmutableArray<TJson>?> AsDataOrExceptionAsync<TJson>(this RawApiResponse<PageListResponseJson<TJson>> This, CancellationToken Token = default) where TJson : class
    {
        return AsDataOrExceptionAsync(This.AsJsonOrExceptionAsync(true, Token), true);
    }

    /// <summary>
    /// With ThrowOnException true an Error throws before Data is read; a null response passes the
    /// check and returns null.
    /// </summary>
    public static async Task<ImmutableArray<TJson>?> AsDataOrExceptionAsync<TJson>(this Task<PageListResponseJson<TJson>> This, bool ThrowOnException = true) where TJson : class
    {
        var Response = await This.DefaultAwait();
        ThrowOnError(Response, ThrowOnException);

        var Data = Response?.Data;
        return Data;
    }
    #endregion
}

#pragma warning restore CA1034 // Nested types should not be visible
