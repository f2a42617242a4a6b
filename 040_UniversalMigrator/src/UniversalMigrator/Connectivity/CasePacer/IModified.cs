namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The matching <c>*_Json</c> DTO carries a <c>modified</c> wire
///   field, exposed here without depending on the concrete DTO shape.
/// </summary>
public interface IModified
{
   /// <summary>
   /// Null when the wire field is absent or empty.
   /// </summary>
   System.DateTimeOffset? Modified { get; }
}
