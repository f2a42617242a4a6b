/*
 * Holds the options for the document content agent, derived from the migration engine options. The
 * agent is enabled when either files or folders are included. The source path, matter id,
 * destination folder and file and folder options are copied into a nested ImportEnumerableOptions.
 * ToString and PrintMembers render the record, with the nested options appended after the base
 * members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using CYNOVIA.Clio.Api.v4;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Extractors;

[SuppressMessage(
   category: "Style",
   checkId: "IDE0025:Use block body for property"
)
]
internal record DocumentContentAgentOptions
   : AgentOptions
{
   /// <summary>
   /// Output is the identity start and end tokens, then the members, then a space and a closing
   /// brace. Because PrintMembers here always returns true, the space is always written.
   /// </summary>
   public override string ToString()
   {
      StringBuilder Builder = new();
      Builder.Append(Strings.Base_OptionsAgent_Tostring_IdentityStartToken);
      Builder.Append(Strings.Base_OptionsAgent_Tostring_IdentityEndToken);
      if (PrintMembers(Builder))
         Builder.Append(' ');
      Builder.Append('}');
      return Builder.ToString();
   }

   protected override bool PrintMembers(
      StringBuilder builder
   )
   {
      // The base-to-derived separator is appended only when the base record actually printed
      // members.
      if (base.PrintMembers(builder))
         builder.Append(
            Strings.Base_OptionsAgent_Tostring_PrintMembersEnd
         );
      builder.Append(
         Strings.Migration_Enumerator_ImportEnumerableOptions_Tostring_PrintMembersEnd
      );
      builder.Append(EnumeratorOptions);
      return true;
   }

   public DocumentContentAgentOptions()
   {
   }

   public DocumentContentAgentOptions(
      MigrationEngineOptions Options
   ) : base(Options)
   {
      // Example: if FileOptions.Include is false and FolderOptions.Include is true, Enabled is
      // true. Only when both are false is the agent disabled.
      Enabled = Options.FileOptions.Include || Options.FolderOptions.Include;
      EnumeratorOptions =
         new ImportEnumerableOptions()
         {
            Source_Path = Options.Original_Path,
            Destination_MatterId = Options.Destination_MatterId,
            Destination_Folder = Options.Destination_Folder,
            FileOptions = Options.FileOptions,
            FolderOptions = Options.FolderOptions,
         }
         ;
   }

   /// <summary>
   /// The backing field starts as a new instance, so the parameterless constructor still yields
   /// non-null EnumeratorOptions. The init accessor can replace it only during object
   /// initialisation.
   /// </summary>
   public ImportEnumerableOptions EnumeratorOptions
   {
      get => OptionsValue;
      init => OptionsValue = value;
   }

   private readonly ImportEnumerableOptions OptionsValue = new();
}
