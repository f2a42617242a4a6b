namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The matching <c>*_Json</c> DTO carries an <c>is_deleted</c>
///   wire field, exposed here without depending on the concrete DTO
///   shape.
/// </summary>
public interface IIsDeleted
{
   /// <summary>
   /// Null means the flag was not sent, which is distinct from false.
   /// </summary>
   System.Nullable<bool> IsDeleted { get; }
}
