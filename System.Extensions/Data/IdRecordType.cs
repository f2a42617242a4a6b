namespace System.Data;

/// <summary>
/// Imported with <c>using static</c> by generated entity files, which take no member from it.
/// </summary>
public static class IdRecordType
{
}
