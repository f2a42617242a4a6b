/*
 * Removes an external property: GetNextContent passes the Id to a CustomExternalPropertyRequest
 * with Destroy set to true, which is written as "_destroy".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteExternalPropertyRequest : ExternalPropertyRequest
{
    public long Id { get; set; }

    protected override object GetNextContent()
    {
        return new CustomExternalPropertyRequest
        {
            Id = Id
            , Destroy = true
        };
    }
}
