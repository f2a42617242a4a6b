namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A document or folder, as a record or a storage row.
/// </summary>
public interface IFileSystemEntry : IJsonBase<long>, IDeleted_At, ICreator_Id, IParent_Id<long?>, IMatter_Id, IContact_Id, IDocument_Category_Id;
