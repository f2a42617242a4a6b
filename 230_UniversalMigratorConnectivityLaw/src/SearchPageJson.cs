using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus
{
	/// <summary>
	/// Represents a pagination request in the format: { "skip": 0, "take": 200 }.
	/// </summary>
	public record SearchPageJson
	:	DisplayRecord
	{
		//"skip":0,
		[JsonPropertyName("skip")] public int skip { get; init; }

		//"take":200
		[JsonPropertyName("take")] public int take { get; init; }

		/// <summary>
		/// Debugger summary shows both paging values, so a request reads as skip then take, e.g. 0
		/// and 200.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.AddExpression(skip)
				.Data.AddExpression(take)
			;
		}
	}
}
