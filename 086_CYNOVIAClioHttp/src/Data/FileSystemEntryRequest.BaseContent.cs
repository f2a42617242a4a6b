using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public partial class FileSystemEntryRequest
{
    /// <summary>
    /// The fields that folders and documents share; the parent id goes under "parent", so the
    /// derived requests add "parent.type" next to it. External properties are not part of it.
    /// </summary>
    protected ExpandoObject GetBaseContent() => new ExpandoObject()
        .AddProperty(Parent_Id, "parent.id")
        .AddIdProperty(Document_Category_Id, "document_category")
        .AddProperty(Received_At, "received_at")
        .AddProperty(Name, "name")
        .AddProperty(Restore, "restore")
        .AddProperty(Author, "author");
}
