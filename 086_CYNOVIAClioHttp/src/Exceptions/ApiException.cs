/*
 * Turns an API error payload into a typed exception. ApiException keeps the ErrorJson it was built
 * from, ApiExceptions maps the payload's Type string to the matching subclass, and ToException
 * forwards to that parser. Lookups ignore case, and any unlisted type yields UnknownApiException.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

/// <summary>
/// Base for every typed API error; ErrorJson holds the type and message, and Exception.Message
/// carries the text passed to the base constructor.
/// </summary>
public abstract class ApiException : Exception
{
    public ErrorJson ErrorJson { get; }

    /// <summary>
    /// Builds a fresh ErrorJson from the given type and message, so errors raised locally expose
    /// the same payload shape as parsed ones.
    /// </summary>
    protected ApiException(string Type, string Message) : base(Message)
    {
        this.ErrorJson = new ErrorJson
        {
            Type    = Type,
            Message = Message,
        };
    }

    protected ApiException(ErrorJson Error, string Message) : base(Message)
    {
        this.ErrorJson = Error;
    }

    /// <summary>
    /// Uses the payload's own Message as the exception message.
    /// </summary>
    protected ApiException(ErrorJson Error) : this(Error, Error.Message)
    {
        this.ErrorJson = Error;
    }
}

public static class ApiExceptions
{
    /// <summary>
    /// Keyed by each subclass's Type with a case-insensitive comparer, so "RateLimited" finds
    /// RateLimitedException and "unversionabledocumenterror" finds UnversionableDocumentException.
    /// A new error class needs an entry here or it parses as unknown.
    /// </summary>
    private static Dictionary<string, Func<ErrorJson, ApiException>> ErrorConverter { get; } = new(StringComparer.InvariantCultureIgnoreCase)
    {
        [ArgumentErrorException.Type]             = ErrorJson => new ArgumentErrorException(ErrorJson),
        [AccessDeniedException.Type]              = ErrorJson => new AccessDeniedException(ErrorJson),
        [CannotDeleteExpenseCategoryException.Type] = ErrorJson => new CannotDeleteExpenseCategoryException(ErrorJson),
        [ConflictErrorException.Type]             = ErrorJson => new ConflictErrorException(ErrorJson),
        [ContactNumberConflictException.Type]             = ErrorJson => new ContactNumberConflictException(ErrorJson),
        [DeleteFailedException.Type]              = ErrorJson => new DeleteFailedException(ErrorJson),
        [ForbiddenException.Type]                 = ErrorJson => new ForbiddenException(ErrorJson),
        [InternalServiceErrorException.Type]      = ErrorJson => new InternalServiceErrorException(ErrorJson),
        [InvalidEventStreamException.Type]        = ErrorJson => new InvalidEventStreamException(ErrorJson),
        [InvalidFieldsException.Type]             = ErrorJson => new InvalidFieldsException(ErrorJson),
        [NotFoundException.Type]                  = ErrorJson => new NotFoundException(ErrorJson),
        [ParameterMissingException.Type]          = ErrorJson => new ParameterMissingException(ErrorJson),
        [RateLimitedException.Type]               = ErrorJson => new RateLimitedException(ErrorJson),
        [RecordInvalidException.Type]             = ErrorJson => new RecordInvalidException(ErrorJson),
        [UnauthorizedErrorException.Type]         = ErrorJson => new UnauthorizedErrorException(ErrorJson),
        [UnprocessableEntityException.Type]       = ErrorJson => new UnprocessableEntityException(ErrorJson),
        [UnversionableDocumentException.Type]     = ErrorJson => new UnversionableDocumentException(ErrorJson),
        [UpdateFailedException.Type]              = ErrorJson => new UpdateFailedException(ErrorJson),
        [UploadNotFoundErrorException.Type]       = ErrorJson => new UploadNotFoundErrorException(ErrorJson),
        [UploadTimeoutErrorException.Type]        = ErrorJson => new UploadTimeoutErrorException(ErrorJson),
        [InsufficientFundsException.Type]         = ErrorJson => new InsufficientFundsException(ErrorJson),
        
        //Default/Unknown, basically default is not really required, but is present anyway
        [UnknownApiException.Type]                = ErrorJson => new UnknownApiException(ErrorJson),
    };

    /// <summary>
    /// Fallback used when the payload's type is not a key in the table.
    /// </summary>
    private static Func<ErrorJson, ApiException> UnknownErrorConverter { get; } = ErrorJson => new UnknownApiException(ErrorJson);

    /// <summary>
    /// Picks the converter for ErrorJson.Type, or the fallback, and calls it with the same payload;
    /// a null Type makes the dictionary lookup throw ArgumentNullException.
    /// </summary>
    public static ApiException Parse(ErrorJson ErrorJson)
    {
        return ApiExceptions.ErrorConverter.GetValueOrDefault(ErrorJson.Type, ApiExceptions.UnknownErrorConverter)(ErrorJson);
    }
}

public static class ErrorJsonExtensions
{
    public static ApiException ToException(this ErrorJson This)
    {
        return ApiExceptions.Parse(This);
    }
}
