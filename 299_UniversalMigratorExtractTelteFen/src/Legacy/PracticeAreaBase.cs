/*
 * Abstract record shared by the practice-area readers. It adds required ReferenceCode and Subject
 * to LegacyBase and appends both to the debugger display.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal abstract record PracticeAreaBase : LegacyBase
{
   public required string ReferenceCode
   {
      get;
      init;
   }

   public required string Subject
   {
      get;
      init;
   }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);
}
