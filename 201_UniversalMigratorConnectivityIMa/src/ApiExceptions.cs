/*
 * Maps an ErrorJson's error code to the matching ApiException subclass, so callers can catch
 * specific API failures by type.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public static class ApiExceptions
{
  /// <summary>
  /// Returns a typed <see cref="ApiException"/> from a <see cref="ErrorJson"/> object.
  /// </summary>
  public static ApiException Create(ErrorJson? Error)
  {
    var result = default(ApiException);

    // The code is upper-cased with the invariant culture, so matching ignores case. A null Error
    // or a null or unrecognized code falls to the base ApiException.
    switch (Error?.Code?.ToUpperInvariant())
    {
      case @"FAILURE_DB_SQL_ERROR":
        result = new SqlErrorApiException(Error);
        break;

      case @"FAILURE_DB_TX_ERROR":
        result = new DatabaseTransactionErrorApiException(Error);
        break;

      case @"INVALID_PARAMETER":
        result = new InvalidParameterApiException(Error);
        break;

      case @"INVALID_PROFILE":
        result = new InvalidProfileApiException(Error);
        break;

      case @"NO_RECORD":
        result = new NoRecordApiException(Error);
        break;

      case @"ACCESS_DENIED":
        result = new AccessDeniedApiException(Error);
        break;

      case @"NOT_ALLOWED_FOR_FLATSPACE_DMS":
        result = new FlatspaceOperationNotAllowedApiException(Error);
        break;

      case @"INVALID_APP":
        result = new InvalidApplicationApiException(Error);
        break;

      // Both FAIL and FAILURE map to UnexpectedApiException.
      case @"FAIL":
        result = new UnexpectedApiException(Error);
        break;

      case @"FAILURE":
        result = new UnexpectedApiException(Error);
        break;

      default:
        result = new ApiException(Error);
        break;
    }

    // Every branch assigns result, so the null-forgiving operator holds.
    return result!;
  }
}
