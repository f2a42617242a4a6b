using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocumentTemplate : IJsonBase<long>, IRecordBase, ICreated_At, IUpdated_At, IETag, IRedacted, IDocument_Category_Id, IUser_Id, ISize
{
  string? Content_Type { get; set; }
  string FileName { get; set; }
}
