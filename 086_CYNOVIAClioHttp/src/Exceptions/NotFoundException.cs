/*
 * Exception for "notfounderror" payloads, which can also be raised locally with a message; the
 * local forms build their own payload of that type.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class NotFoundException : ApiException
{
    public static string Type => "notfounderror";

    public NotFoundException(ErrorJson Error) : base(Error)
    {
    }

    public static NotFoundException FromMissingId()
    {
        return new NotFoundException("An expected element was not found");
    }

    public static NotFoundException FromMissingId<TKey>(TKey Id)
    {
        // For example, an Id of 42 gives the message "Item '42' was not found".
        return new NotFoundException($"Item '{Id}' was not found");
    }

    public NotFoundException(string Message) : base(NotFoundException.Type, Message)
    {
    }
}
