/*
 * Exception for payloads whose type is "insufficientfunds", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class InsufficientFundsException : ApiException
{
    public static string Type => "insufficientfunds";

    public InsufficientFundsException(ErrorJson Error) : base(Error)
    {
    }
}
