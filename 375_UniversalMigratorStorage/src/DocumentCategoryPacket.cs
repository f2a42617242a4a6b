/*
 * A document category that can sit under a parent category. The generic parent interface's
 * ParentCategory is implemented explicitly and only reads and writes ParentDocumentCategory.
 */
namespace UniversalMigrator.Storage
{
	public class DocumentCategoryPacket
		: CategoryPacket, 
		IParentCategoryPacket<DocumentCategoryPacket, DocumentCategoryPacketId>
	{
		public DocumentCategoryPacketId ParentDocumentCategory { get; set; } = new();
		DocumentCategoryPacketId IParentCategoryPacket<DocumentCategoryPacket, DocumentCategoryPacketId>.ParentCategory
		{
			get
			{
				return ParentDocumentCategory;
			}
			set
			{
				ParentDocumentCategory = value;
			}
		}
	}
}
