using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocumentComment : IJsonBase<long>, IRecordBase, ICreated_At, IUpdated_At, IETag, IRedacted, IDocument_Version_Id, ICreator_Id
{
  string Message { get; }
}
