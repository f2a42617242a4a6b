using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// Don't know whether this will be a useful grouping till we encounter a database with it
	/// </summary>
	public class ArPaymentPacket : PaymentPacketBase
	{
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		;
	}
}
