namespace UniversalMigrator.Inject.NetDocuments;

/// <summary>
/// Raised when an attribute key is longer than the limit the cabinet's custom attribute settings
/// allow.
/// </summary>
public class AttributeKeyTooLongException : Exception
{
   private static string GetMessage(long MaxLength)
   {
      // Kept as an array of lines joined with line breaks, so more lines can be added to the
      // message later.
      var sections = new string[] {
         $"The attribute key cannot exceed {MaxLength} characters.",
      };

      return sections.JoinLine();
   }

   /// <summary>
   /// Initializes the exception instance.
   /// </summary>
   /// <param name="MaxLength">
   /// The maximum number of characters permitted for an attribute key.
   /// </param>
   public AttributeKeyTooLongException(long MaxLength) : base(GetMessage(MaxLength))
   {
   }
}
