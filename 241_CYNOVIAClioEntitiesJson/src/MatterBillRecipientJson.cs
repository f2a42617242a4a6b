/*
 * Holds one bill recipient of a matter as an id reference to a contact.
 */
using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;

public record MatterBillRecipientJson
  : JsonBase<long, MatterBillRecipientJson>
{
  public IdReferenceJson<long, ContactJson>? Recipient
  {
    get;
    init;
  }
}
