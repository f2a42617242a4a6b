// Stands in for StringTokenFormatter (not served here): a parsed template and its segments.
namespace StringTokenFormatter.Impl;

/// <summary>
/// A template split into its text and token segments, in order.
/// </summary>
public record InterpolatedString(IReadOnlyList<InterpolatedStringSegment> Segments);

/// <summary>
/// One piece of a parsed template.
/// </summary>
public abstract record InterpolatedStringSegment;

/// <summary>
/// Text written as it stands.
/// </summary>
public record InterpolatedStringLiteralSegment(string Text) : InterpolatedStringSegment;

/// <summary>
/// A piece that is filled with a value.
/// </summary>
public abstract record InterpolatedStringTokenSegment : InterpolatedStringSegment;

/// <summary>
/// A token given by its name alone, e.g. <c>{Name}</c>.
/// </summary>
public record InterpolatedStringTokenOnlySegment(string Token) : InterpolatedStringTokenSegment;
