/*
 * Exception for payloads whose type is "cannotdeleteexpensecategory", chosen by the
 * case-insensitive lookup in ApiExceptions.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class CannotDeleteExpenseCategoryException : ApiException
{
    public static string Type => "cannotdeleteexpensecategory";

    public CannotDeleteExpenseCategoryException(ErrorJson Error) : base(Error)
    {
    }
}
