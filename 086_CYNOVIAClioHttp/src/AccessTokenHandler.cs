/*
 * Base handler for a request sender chain: by default it returns the given child sender unchanged
 * and adds no credentials.
 */
using System.Diagnostics.DebuggerDisplays;
using System.Net.Http;

namespace CYNOVIA.Clio.Http;

[DebuggerDisplay(Value = Default)]
public class AccessTokenHandler : DisplayClass
{
	public virtual IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> GetMessageSender(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Child) => Child;
}
