namespace System;

public static partial class EnumExtensions
{
	/// <summary>
	/// The name of the enum member, e.g. MatterPacketStage.Open gives "Open"; a value with no
	/// member gives its number.
	/// </summary>
	public static string GetMemberName<T>(this T This) where T : struct, Enum => Enum.GetName(This) ?? This.ToString();
}
