using System.Diagnostics;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


namespace UniversalMigrator.Inject.NetDocuments;

/// <summary>
/// Shared helpers for the NetDocuments injector agents, covering author and editor selection and
/// attribute key checks.
/// </summary>
internal static class AgentHelpers
{
   /// <summary>
   /// Determines the highest precedence author and editor values for the 
   /// specified frame.
   /// </summary>
   /// <typeparam name="TPacket">
   /// The frame type.
   /// </typeparam>
   /// <param name="Input">
   /// The source frame.
   /// </param>
   /// <param name="StorageAccess">
   /// The current storage access instance.
   /// </param>
   /// <param name="DefaultAuthorId">
   /// The author id used when the frame has no computed creator.
   /// </param>
   /// <param name="DefaultEditorId">
   /// The editor id used when the frame has no computed updater.
   /// </param>
   /// <param name="UserResults">
   /// The injected user results keyed by user id.
   /// </param>
   /// <returns>
   /// A tuple with the author and editor.
   /// </returns>
   /// <remarks>
   /// <para>
   /// <b>Author</b> precedence: Computed creator, default author, migration 
   /// system account.
   /// </para>
   /// <para>
   /// <b>Editor</b> precedence: Computed updater, default editor, migration 
   /// system account.
   /// </para>
   /// </remarks>
   public static (string Author, string Editor) GetAuthorEditor<TPacket>(
      StorageAccess StorageAccess,
      Frame<TPacket> Input,
      string DefaultAuthorId,
      string DefaultEditorId,
      Map_Id_To_Result<UserPacket, string> UserResults)
      where TPacket : Packet, new()
   {
      // Last resort for both author and editor, so neither returned value is ever blank.
      var external_user_id = AppConstants.MigrationSystemAccountId;

      #region Local Functions

      // First non-blank of the computed creator and the default author; blank or whitespace
      // entries are skipped, not taken as values.
      string get_author(Frame<TPacket> x) => new string?[] {
         x.Final.Created_By_Computed(),
         DefaultAuthorId,
         }.WhereIsNotBlank().Coalesce();

      string get_editor(Frame<TPacket> x) => new string?[] {
         x.Final.Updated_By_Computed(),
         DefaultEditorId,
         }.WhereIsNotBlank().Coalesce();

      #endregion

      // The delegate picks the user id to look up in UserResults; the second delegate supplies the
      // source id used when the lookup has to throw.
      var author = StorageAccess.GetIfPresentOrThrow(Input, UserResults, get_author,
         x => x.Final.Created.By.Id);
      var editor = StorageAccess.GetIfPresentOrThrow(Input, UserResults, get_editor,
         x => x.Final.Updated.By.Id);

      // A lookup can still come back blank, so the system account is applied again here and not
      // only in the local functions.
      author = new[] { author, external_user_id }.WhereIsNotBlank().Coalesce();
      editor = new[] { editor, external_user_id }.WhereIsNotBlank().Coalesce();

      // The null-coalescing here covers the case where Coalesce returns null.
      return (author ?? external_user_id, editor ?? external_user_id);
   }

   public static string GetUserPacketKind(bool IsExternal) =>
      IsExternal ? UserPacketKind.External : UserPacketKind.Internal;

   /// <summary>
   /// Blank keys are rejected before length is checked, so a blank key always reports an invalid
   /// value, never a length error.
   /// </summary>
   [DebuggerHidden]
   public static void ThrowIfInvalidKey(
      CustomAttributeSystemInfoJson AttributeLimits, string Key, string KeyField,
      [CallerArgumentExpression(nameof(KeyField))]
      string? KeyFieldExpression = null)
   {
      if(Key.IsBlank())
         throw FrameExceptions.InvalidValue(Key, KeyFieldExpression);

      // A key exactly KeyCharacterLimit characters long passes; only longer keys throw.
      if(Key.Length > AttributeLimits.KeyCharacterLimit)
         throw new AttributeKeyTooLongException(AttributeLimits.KeyCharacterLimit);
   }
}
