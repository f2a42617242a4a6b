namespace UniversalMigrator.Extract.Simulation.AI;

using JetBrains.Annotations;

/// <summary>
/// A practice area
/// </summary>
public record PracticeArea
{
   public required string Name
   {
      get;
      init;
   }

   /// <summary>
   /// The hourly rate
   /// </summary>
   public required decimal HourlyRate
   {
      get;
      init;
   }
}

/// <summary>
/// Known practice areas
/// </summary>
[PublicAPI]
public static class PracticeAreas
{
   /// <summary>
   /// Family law
   /// </summary>
   public static PracticeArea Family_Law { get; } = new PracticeArea { Name = "Family Law", HourlyRate = 300 };

   /// <summary>
   /// Estate planning
   /// </summary>
   public static PracticeArea Estate_Planning { get; } = new PracticeArea { Name = "Estate Planning", HourlyRate = 325 };

   /// <summary>
   /// Criminal defense
   /// </summary>
   public static PracticeArea Criminal_Defense { get; } = new PracticeArea { Name = "Criminal Defense", HourlyRate = 350 };

   /// <summary>
   /// Real estate
   /// </summary>
   public static PracticeArea Real_Estate { get; } = new PracticeArea { Name = "Real Estate", HourlyRate = 325 };

   /// <summary>
   /// Business law
   /// </summary>
   public static PracticeArea Business_Law { get; } = new PracticeArea { Name = "Business Law", HourlyRate = 400 };

   /// <summary>
   /// Personal injury
   /// </summary>
   public static PracticeArea Personal_Injury { get; } = new PracticeArea { Name = "Personal Injury", HourlyRate = 375 };

   /// <summary>
   /// Bankruptcy
   /// </summary>
   public static PracticeArea Bankruptcy { get; } = new PracticeArea { Name = "Bankruptcy", HourlyRate = 350 };

   /// <summary>
   /// Employment law
   /// </summary>
   public static PracticeArea Employment_Law { get; } = new PracticeArea { Name = "Employment Law", HourlyRate = 375 };

   /// <summary>
   /// Intellectual property
   /// </summary>
   public static PracticeArea Intellectual_Property { get; } = new PracticeArea { Name = "Intellectual Property", HourlyRate = 425 };

   /// <summary>
   /// Immigration
   /// </summary>
   public static PracticeArea Immigration { get; } = new PracticeArea { Name = "Immigration", HourlyRate = 325 };

   /// <summary>
   /// Workers compensation
   /// </summary>
   public static PracticeArea Workers_Compensation { get; } = new PracticeArea { Name = "Workers' Compensation", HourlyRate = 325 };

   /// <summary>
   /// Enumerates all known practice areas
   /// </summary>
   public static IReadOnlyList<PracticeArea> All { get; } =
   [
      Family_Law, Estate_Planning, Criminal_Defense, Real_Estate, Business_Law,
      Personal_Injury, Bankruptcy, Employment_Law, Intellectual_Property, Immigration,
      Workers_Compensation
   ];
}
