/*
 * Empty base that lets the email address request variants share one type.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public abstract class EmailAddressRequest : RequestBase
{
}
