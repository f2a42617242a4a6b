/*
 * Builds the three endpoint addresses of an OAuth proxy host: a redirect address, a success page
 * and an error page. Each address can carry optional query arguments. Option records hold the
 * inputs. The convenience overloads wrap their arguments into those records and funnel into one
 * overload per endpoint, which turns the record into key/value pairs and appends them to the
 * host's base address through a UriBuilder. ProxyHosts derives all three base addresses from one
 * root, and ProxyHostParameters names the query keys.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics.CodeAnalysis;

namespace OAuthProxy {
  public record MessageUriOptions {
    public string Title { get; init; } = null;
    public string Message { get; init; } = null;
  }
  public record SuccessUriOptions {
    public MessageUriOptions Message { get; init; } = null;
  }
  public record ErrorUriOptions {
    public MessageUriOptions Message { get; init; } = null;
  }
  public record ProxyUriOptions {
    public string Redirect_To { get; init; } = null;
  }

  public static class ProxyHostExtensions {

    /// <summary>
    /// Null options yield nothing. A title or message that is null, empty or whitespace is skipped,
    /// so Title "Oops" with Message " " produces only the Title pair.
    /// </summary>
    static IEnumerable<(string Key, string Value)> GetArgs (MessageUriOptions Options) {
      if (Options is not null) {
        var Title = Options.Title ?? "";
        var Message = Options.Message ?? "";
        if (!string.IsNullOrWhiteSpace(Title)) { yield return (ProxyHostParameters.Title, Title); }
        if (!string.IsNullOrWhiteSpace(Message)) { yield return (ProxyHostParameters.Message, Message); }
      }
    }

    /// <summary>
    /// The redirect target is sent under the State key rather than a key named after the option. A
    /// null or blank target adds no argument.
    /// </summary>
    static IEnumerable<(string Key, string Value)> GetArgs (ProxyUriOptions Options) {
      if (Options is not null) {
        var Redirect_To = Options.Redirect_To ?? "";
        if (!string.IsNullOrWhiteSpace(Redirect_To)) { yield return (ProxyHostParameters.State, Redirect_To); }
      }
    }

    static string GetUri (string Uri, IEnumerable<(string Key, string Value)> Args) =>
      new UriBuilder(Uri)
      .WithParameter(Args)
      .ToString();

    public static string GetRedirectUri (this ProxyHost This, string Redirect_To) {
      var Options = new ProxyUriOptions { Redirect_To = Redirect_To };
      return This.GetRedirectUri(Options);
    }
    public static string GetRedirectUri (this ProxyHost This, ProxyUriOptions Options) {
      // GetArgs is a lazy iterator; ToList runs it once before the address is built.
      var Args = GetArgs(Options).ToList();
      var Uri = GetUri(This.RedirectUri, Args);
      return Uri;
    }

    /// <summary>
    /// Empty options give the bare error address with no query arguments.
    /// </summary>
    public static string GetErrorUri (this ProxyHost This) =>
      This.GetErrorUri(new ErrorUriOptions());
    public static string GetErrorUri (this ProxyHost This, string Title, string Body) {
      var Message = new MessageUriOptions { Title = Title, Message = Body };
      var Options = new ErrorUriOptions { Message = Message };
      return This.GetErrorUri(Options);
    }
    public static string GetErrorUri (this ProxyHost This, MessageUriOptions Message) {
      var Options = new ErrorUriOptions { Message = Message };
      return This.GetErrorUri(Options);
    }
    public static string GetErrorUri (this ProxyHost This, ErrorUriOptions Options) {
      // The null-conditional lets a null options record or null message reach GetArgs, which then
      // returns no pairs.
      var Args = GetArgs(Options?.Message).ToList();
      var Uri = GetUri(This.ErrorUri, Args);
      return Uri;
    }
    public static string GetErrorUri (this ProxyHost This, Exception Error) {
      // The exception's type name becomes the title and its Message the body. A null Error throws
      // here, before any address is built.
      var Message = new MessageUriOptions { Title = Error.GetType().Name, Message = Error.Message };
      var Options = new ErrorUriOptions { Message = Message };
      return This.GetErrorUri(Options);
    }

    public static string GetSuccessUri (this ProxyHost This) =>
      This.GetSuccessUri(new SuccessUriOptions());
    public static string GetSuccessUri (this ProxyHost This, string Title, string Body) {
      var Message = new MessageUriOptions { Title = Title, Message = Body };
      var Options = new SuccessUriOptions { Message = Message };
      return This.GetSuccessUri(Options);
    }
    public static string GetSuccessUri (this ProxyHost This, MessageUriOptions Message) {
      var Options = new SuccessUriOptions { Message = Message };
      return This.GetSuccessUri(Options);
    }
    public static string GetSuccessUri (this ProxyHost This, SuccessUriOptions Options) {
      // Same flow as the error overload, but based on SuccessUri.
      var Args = GetArgs(Options?.Message).ToList();
      var Uri = GetUri(This.SuccessUri, Args);
      return Uri;
    }

  }

  /// <summary>
  /// All three addresses are required at initialisation, so a host is never built without one.
  /// </summary>
  public record ProxyHost {
    public required string RedirectUri { get; init; }
    public required string SuccessUri { get; init; }
    public required string ErrorUri { get; init; }
  }

  public static class ProxyHosts {
    public static ProxyHost Default { get; } = CreateFromRootUri("https://oauth-proxy.example/v1");
    /// <summary>
    /// Appends fixed path segments by plain string concatenation: a root R gives R/oauth, R/success
    /// and R/error.
    /// </summary>
    public static ProxyHost CreateFromRootUri (string Root) =>
      new ProxyHost {
        RedirectUri = Root + "/oauth",
        SuccessUri = Root + "/success",
        ErrorUri = Root + "/error",
      };
  }

  /// <summary>
  /// Query keys used by the GetArgs helpers. State is lowercase, while Title and Message are
  /// capitalised.
  /// </summary>
  public static class ProxyHostParameters {
    public const string Title = "Title";
    public const string Message = "Message";
    public const string State = "state";
  }
}
