/*
 * Removes a tag assignment by its string Id, with Destroy set to true. The Id starts as null, so
 * the caller must set it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class DeleteTagAssignmentRequest : TagAssignmentRequest
{
    public string Id { get; set; } = null!;

    protected override object GetNextContent()
    {
        return new CustomTagAssignmentRequest
        {
            Id = Id,
            Destroy = true
        };
    }
}
