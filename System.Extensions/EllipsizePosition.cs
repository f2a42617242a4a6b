namespace System;

/// <summary>
/// Where a shortened text shows its "…": at the start (keeping the end), in the middle, or at the
/// end (keeping the start).
/// </summary>
public enum EllipsizePosition
{
	Left,
	Middle,
	End,
	Center = Middle,
}
