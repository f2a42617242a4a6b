/*
 * Holds the outcome of loading one image: its source, its scale, the image and any exception.
 */
using System;

using SixLabors.ImageSharp;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;
internal record ImageBufferResult : DisplayRecord
{
	public required string Source { get; init; }
	public required float Scale { get; init; }
	public required Image Image { get; init; }
	public required Exception Exception { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the source, then the scale as a percentage, e.g. 0.5 as 50.00 %.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Source)
			.Postfix.AddExpression(Scale, @":p2");
	}
}
