namespace System;

/// <summary>
/// Files take this class in with using static; so far they take nothing from it.
/// </summary>
public static partial class MemberExpressionExtensions_Get
{
}
