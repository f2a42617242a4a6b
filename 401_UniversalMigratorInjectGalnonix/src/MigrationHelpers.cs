using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Galnonix;

internal static class MigrationHelpers
{
  #region == extension ==

  /// <summary>
  /// Uses the packet's own reference code, or falls back to Id when that code is blank and Id is at
  /// most six characters.
  /// </summary>
  public static string ReferenceCode_Computed<TPacket>(this TPacket This, string Id) 
    where TPacket : Packet, IReferenceCode
  {
    string 
      Value = This.ReferenceCode;

    const int
      _Maximum_Length_MatterNumberByApi = 6;

    // Id must not be null. With a blank code, Id "12345" gives "12345", while "1234567" keeps the
    // blank value.
    if (Value.IsBlank() && Id.Length <= _Maximum_Length_MatterNumberByApi)
    {
      Value = Id;
    }

    return Value;
  }

  #endregion
}
