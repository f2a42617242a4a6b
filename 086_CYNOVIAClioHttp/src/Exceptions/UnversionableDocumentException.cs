/*
 * Exception for "UnversionableDocumentError" payloads; the case-insensitive lookup also matches
 * its lowercase spelling.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UnversionableDocumentException : ApiException
{
    public static string Type => "UnversionableDocumentError";

    public UnversionableDocumentException(ErrorJson Error) : base(Error)
    {
    }
}
