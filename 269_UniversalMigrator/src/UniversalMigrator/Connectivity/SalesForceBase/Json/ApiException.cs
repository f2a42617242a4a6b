/*
 * Turns API error records into an exception, or null when there are none, and the exception's
 * message joins the non-blank error messages, one per line.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public static class ApiExceptions
{
    public static ApiException? FromErrors(
        IEnumerable<ErrorJson> Input
        )
    {
        ApiException? aOutput = default;

        // A null sequence and null entries are both dropped, so an input holding only nulls yields
        // null instead of an exception.
        var aErrors = Input.EmptyIfNull().WhereIsNotNull().ToImmutableArray();
        if (aErrors.Any())
        {
            aOutput = new ApiException(aErrors);
        }

        return aOutput;
    }

    public static ApiException? FromError(
        ErrorJson Input
        )
        => FromErrors([
            Input
            ]);
}

public class ApiException : Exception
{
    public ImmutableArray<ErrorJson> Errors
        { get; }

    public ApiException(
        ImmutableArray<ErrorJson> Errors
        ) : base(
            Errors.Select(x => x.Message).WhereIsNotBlank().JoinLine()
            )
        => this.Errors = Errors;
}
