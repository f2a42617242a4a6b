/*
 * Fallback exception for payloads of unlisted types; it can also be built from a "type:message"
 * string.
 */
using System.Diagnostics.CodeAnalysis;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UnknownApiException : ApiException
{
    public UnknownApiException(ErrorJson Error) : base(Error)
    {
    }

    /// <inheritdoc />
    public UnknownApiException(string Type, string Message) : base(Type, Message)
    {
    }

    public static UnknownApiException FromMessage(string FullMessage)
    {
        List<string> Parts = FullMessage.Split(":").WhereIsNotBlank().ToList();
        // Pads the front with "Unknown" until two parts exist, so a message with no colon gets
        // type "Unknown"; parts after the second are dropped.
        while (Parts.Count < 2)
        {
            Parts.AddFirst("Unknown");
        }

        return new UnknownApiException(Parts[0], Parts[1]);
    }

    public static string Type => "";
}
