namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The matching <c>*_Json</c> DTO carries an <c>acquisition_date</c>
///   wire field, exposed here without depending on the concrete DTO
///   shape.
/// </summary>
public interface IAcquisitionDate
{
   /// <summary>
   /// Null when the wire field is absent or empty.
   /// </summary>
   System.DateTimeOffset? AcquisitionDate { get; }
}
