/*
 * Builds and converts request content objects. Paged lookups and by-id lookups come back wrapped
 * in a FilterRequestJson. Any object can become a RequestJson, and from there a filter request or
 * a data request. Create is the shared step, so a value that is already a request is never wrapped
 * twice.
 */
using System.Dynamic;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public static class RequestJsons
{
  #region Methods

  public static FilterRequestJson GetById<TId>(TId Id)
  {
    return
      new FilterRequestJson
      {
        Content = new IdRequestJson<TId>
        {
          Id = Id
        }
      };
  }

  /// <summary>
  /// Page is zero-based: GetPage(2, 50) skips 100 items and takes 50.
  /// </summary>
  public static FilterRequestJson GetPage(int Page, int PageSize)
  {
    return
      new FilterRequestJson
      {
        Content = new PageRequestJson
        {
          Skip = Page * PageSize,
          Take = PageSize
        }
      };
  }

  /// <summary>
  /// A RequestJson is returned as it is. Custom content supplies its own object. Any other value
  /// has its members merged into a new object. Null leaves Content null.
  /// </summary>
  public static RequestJson Create(object Request)
  {
    RequestJson Result = null;
    if (Request is RequestJson Request2)
    {
      Result = Request2;
    }
    else
    {
      ExpandoObject Result2 = null;
      if (Request is ICustomContent<ExpandoObject> CustomContent)
      {
        Result2 = CustomContent.GetContent();
      }
      else if (Request is not null)
      {
        Result2 = new ExpandoObject();
        Result2.Merge(Request);
      }
      Result = new DynamicRequestJson { Content = Result2 };
    }
    return Result;
  }

  public static DataRequestJson AsDataReqest(this RequestJson This)
  {
    return AsDataRequest(This);
  }

  public static FilterRequestJson AsFilterRequest(this RequestJson This)
  {
    // The named argument binds this call to the object overload; an unnamed call would pick this
    // extension again and recurse.
    return AsFilterRequest(Request: This);
  }

  public static FilterRequestJson AsFilterRequest(object Request)
  {
    FilterRequestJson Result = null;
    if (Request is FilterRequestJson Request2)
    {
      Result = Request2;
    }
    else
    {
      Result = new FilterRequestJson { Content = Create(Request) };
    }
    return Result;
  }

  public static DataRequestJson AsDataRequest(object Request)
  {
    DataRequestJson Result = null;
    if (Request is DataRequestJson Request2)
    {
      Result = Request2;
    }
    else
    {
      Result = new DataRequestJson { Content = Create(Request) };
    }
    return Result;
  }

  #endregion
}
