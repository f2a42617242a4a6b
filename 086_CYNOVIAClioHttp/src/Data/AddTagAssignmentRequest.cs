/*
 * Assigns a tag by its string Id, which is passed to a CustomTagAssignmentRequest with Destroy
 * left unset, unlike in DeleteTagAssignmentRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddTagAssignmentRequest : TagAssignmentRequest
{
    public string Id { get; set; } = null!;

    protected override object GetNextContent()
    {
        return new CustomTagAssignmentRequest
        {
            Id = Id
        };
    }
}
