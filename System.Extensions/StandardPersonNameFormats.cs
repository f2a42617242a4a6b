namespace System;

/// <summary>
/// The person name formats a form offers, one for each of <see cref="PersonNameFormats"/>; the
/// first is the default of an unset value.
/// </summary>
public enum StandardPersonNameFormats
{
	LastFirstMiddle,
	FirstMiddleLast,
	FirstMiddleLastSuffix,
	FirstMiddleLastInitials,
}

public static class StandardPersonNameFormatsExtensions
{
	public static PersonNameFormat ToPersonNameFormat(this StandardPersonNameFormats This) => This switch
	{
		StandardPersonNameFormats.FirstMiddleLast => PersonNameFormats.FirstMiddleLast,
		StandardPersonNameFormats.FirstMiddleLastSuffix => PersonNameFormats.FirstMiddleLastSuffix,
		StandardPersonNameFormats.FirstMiddleLastInitials => PersonNameFormats.FirstMiddleLastInitials,
		_ => PersonNameFormats.LastFirstMiddle,
	};
}
