/*
 * Sets up category-style packets: an interface joining reference code, display order, subject and
 * description, and an abstract packet that holds subject and description and shows its subject in
 * debug output.
 */
namespace UniversalMigrator.Storage
{
	public interface ICategoryPacket
		: IReferenceCode, 
		IDisplayOrder, 
		ISubject, 
		IDescription
	{
		
	}
	public abstract class CategoryPacket
		: Packet, 
		ICategoryPacket
	{
		public string Subject { get; set; } = FrameGlobal.EmptyString;
		public string Description { get; set; } = FrameGlobal.EmptyString;
		protected CategoryPacket()
			: base()
		{
			
		}
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject));
		}
	}
}
