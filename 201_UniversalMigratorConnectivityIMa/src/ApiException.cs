using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// 500
/// Internal Server Error
/// </summary>
public class UnexpectedApiException : ApiException
{
  public UnexpectedApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// Error Code = FAIL_DB_SQL_ERROR
/// Error Message = SQL error. Please contact your DMS Administrator for assistance.
/// Possible Causes: DMS SQL database has reached its size limitation.
/// </summary>
public class SqlErrorApiException : ApiException
{
  public SqlErrorApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// Error Code = FAIL_DB_TX_ERROR
/// </summary>
public class DatabaseTransactionErrorApiException : ApiException
{
  public DatabaseTransactionErrorApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 400
/// Error Code = INVALID_PARAMETER
/// Error Message = A parameter supplied in the request URL is invalid.
/// </summary>
public class InvalidParameterApiException : ApiException
{
  public InvalidParameterApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 404
/// Error Code = INVALID_PROFILE
/// </summary>
public class InvalidProfileApiException : ApiException
{
  public InvalidProfileApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 404
/// Error Code = NO_RECORD
/// </summary>
public class NoRecordApiException : ApiException
{
  public NoRecordApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 405
/// Error Code NOT_ALLOWED_FOR_FLATSPACE_DMS
/// </summary>
public class FlatspaceOperationNotAllowedApiException : ApiException
{
  public FlatspaceOperationNotAllowedApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 404
/// Error Code = INVALID_APP
/// </summary>
public class InvalidApplicationApiException : ApiException
{
  public InvalidApplicationApiException(ErrorJson Error) : base(Error) { }
}

/// <summary>
/// 401
/// Error Code ACCESS_DENIED
/// </summary>
public class AccessDeniedApiException : ApiException
{
  public AccessDeniedApiException(ErrorJson Error) : base(Error) { }
}

public class ApiException : Exception
{
  /// <summary>
  /// Walks the error and its nested Messages breadth-first and writes one block of lines for each,
  /// with blocks separated by a blank line.
  /// </summary>
  private static string NiceMessage(ErrorJson Input)
  {
    var pending = new List<ErrorJson?>() { Input };
    var messages = new List<string>();

    for (; ; )
    {
      // Takes items from the front of the list and skips nulls; the loop ends once no non-null
      // error remains.
      var one = pending.GetConsumingEnumerableFirst().WhereIsNotNull().FirstOrDefault();

      if (one is null)
      {
        break;
      }

      // Nested errors are queued behind the current one, so parents print before children.
      pending.Add(one.Messages.EmptyIfNull());

      var lines = new List<string>();

      if (one.Field.IsNotBlank())
      {
        lines.Add($"Field: {one.Field}");
      }
      // The code is printed only together with its message; either one alone is left out.
      if (one.Code.IsNotBlank() && one.Code_Message.IsNotBlank())
      {
        lines.Add($"{one.Code}: {one.Code_Message}");
      }
      if (one.Detailed_Error_Message.IsNotBlank())
      {
        lines.Add($"{one.Detailed_Error_Message}");
      }
      if (one.Function.IsNotBlank())
      {
        lines.Add($"Function: {one.Function}");
      }
      if (one.Dms_Version.IsNotBlank())
      {
        lines.Add($"DMS Version: {one.Dms_Version}");
      }

      // The separator is added only between non-empty blocks, so an error with no filled fields
      // adds no stray blank line.
      if (messages.Any() && lines.Any())
      {
        messages.Add(string.Empty);
      }

      messages.Add(lines);
    }

    return messages.JoinLine();
  }

  public ErrorJson Error { get; }

  /// <summary>
  /// The message is built before the Error property is set, so it reflects the error exactly as
  /// passed in.
  /// </summary>
  public ApiException(ErrorJson Error) : base(ApiException.NiceMessage(Error))
  {
    this.Error = Error;
  }
}
