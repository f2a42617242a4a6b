/*
 * Extends the matter row record with a generic Data payload that the constructor assigns.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public record MatterJsonView<TData>
		: MatterJsonView
	{
		public TData Data { get; init; }
		public MatterJsonView(TData Data) => this.Data = Data;
	}
}
