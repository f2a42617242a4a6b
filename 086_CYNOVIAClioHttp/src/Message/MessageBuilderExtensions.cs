/*
 * Fluent helpers that each add one Clio-specific modifier to a request builder and return the
 * result of Add, so calls can be chained.
 */
using System.Net.Http;
using CYNOVIA.Clio.Http.Message.Modifiers;

namespace CYNOVIA.Clio.Http.Message;

public static class MessageBuilderExtensions
{
	/// <summary>
	/// Null version or enabled values are passed to SetClioApiVersion as they are.
	/// </summary>
	public static IHttpRequestMessageBuilder SetClioApiVersion(this IHttpRequestMessageBuilder This, string? Version = default, bool? Enabled = default) => This.Add(new SetClioApiVersion(Version, Enabled));

	public static IHttpRequestMessageBuilder SetBulkAction(this IHttpRequestMessageBuilder This, bool? Enabled = default) => This.Add(new SetBulkAction(Enabled));
	public static IHttpRequestMessageBuilder SetBulkActionEvents(this IHttpRequestMessageBuilder This, bool? Enabled = default) => This.Add(new SetBulkActionEvents(Enabled));
}
