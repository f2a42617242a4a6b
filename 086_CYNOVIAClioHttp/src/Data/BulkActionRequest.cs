/*
 * Carries one optional cancel flag for a bulk action, which GetNextContent writes through
 * AddProperty under the key cancel.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class BulkActionRequest : RequestBase 
{
  public Optional<Nullable<bool>> Cancel { get; set; } = new();

  protected override object GetNextContent() 
  {
    return new ExpandoObject()
      .AddProperty( Cancel, "cancel" );
  }
}
