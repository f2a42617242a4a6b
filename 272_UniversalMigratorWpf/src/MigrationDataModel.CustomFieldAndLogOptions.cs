/*
 * Turns the model's custom-field and activity-log bool flags into agent option objects, with one
 * factory method per option type. Each factory copies its same-named flag into the Include member
 * of a fresh option and passes it to FlagOptions.DisabledIsNull, whose result is what the caller
 * receives. The factories share no state besides the flags and read nothing but their own flag.
 * They can be called in any order and as often as needed.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
   /// <summary>
   /// Each factory builds a new option object on every call and copies the flag's value at that
   /// moment. Changing the property later does not change an object already handed out, so call the
   /// factory again after the user edits a choice.
   /// </summary>
   public Include_DocumentFolderCustomFieldDefinition IInclude_DocumentFolderCustomFieldDefinition()
   {
      // The option goes through FlagOptions.DisabledIsNull before it is returned, so callers must
      // handle whatever that call gives back for an unticked flag instead of assuming a filled
      // object. The other factories below follow the same pattern.
      return FlagOptions.DisabledIsNull(new Include_DocumentFolderCustomFieldDefinition
      {
         Include = this.Include_DocumentFolderCustomFieldDefinition
      });
   }

   /// <summary>
   /// This factory reads only Include_DocumentFolderCustomFieldPreset. With the definition flag
   /// false and the preset flag true, it still builds an option from true, because no factory
   /// checks a related flag.
   /// </summary>
   public Include_DocumentFolderCustomFieldPreset IInclude_DocumentFolderCustomFieldPreset()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFolderCustomFieldPreset
      {
         Include = this.Include_DocumentFolderCustomFieldPreset
      });
   }

   /// <summary>
   /// Nothing here ties a value option to its definition or preset option; each one is built from
   /// its own flag alone.
   /// </summary>
   public Include_DocumentFolderCustomFieldValue IInclude_DocumentFolderCustomFieldValue()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFolderCustomFieldValue
      {
         Include = this.Include_DocumentFolderCustomFieldValue
      });
   }

   /// <summary>
   /// The document file group has five options: category, participating definitions, definition,
   /// preset and value. Each reads one flag, so the five can be mixed freely.
   /// </summary>
   public Include_DocumentFileCustomFieldCategory IInclude_DocumentFileCustomFieldCategory()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileCustomFieldCategory
      {
         Include = this.Include_DocumentFileCustomFieldCategory
      });
   }

   /// <summary>
   /// The participating-definition option carries only its own flag. Ticking it while
   /// Include_DocumentFileCustomFieldCategory is off still yields an option built from true.
   /// </summary>
   public Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition
      {
         Include = this.Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition
      });
   }

   public Include_DocumentFileCustomFieldDefinition IInclude_DocumentFileCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileCustomFieldDefinition
      {
         Include = this.Include_DocumentFileCustomFieldDefinition
      });
   }

   public Include_DocumentFileCustomFieldPreset IInclude_DocumentFileCustomFieldPreset()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileCustomFieldPreset
      {
         Include = this.Include_DocumentFileCustomFieldPreset
      });
   }

   public Include_DocumentFileCustomFieldValue IInclude_DocumentFileCustomFieldValue()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileCustomFieldValue
      {
         Include = this.Include_DocumentFileCustomFieldValue
      });
   }

   /// <summary>
   /// The document file version options mirror the document file group one for one but read their
   /// own version-specific flags, so the two groups can be set differently.
   /// </summary>
   public Include_DocumentFileVersionCustomFieldCategory IInclude_DocumentFileVersionCustomFieldCategory()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileVersionCustomFieldCategory
      {
         Include = this.Include_DocumentFileVersionCustomFieldCategory
      });
   }

   public Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition
      {
         Include = this.Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition
      });
   }

   /// <summary>
   /// This reads Include_DocumentFileVersionCustomFieldDefinition, not
   /// Include_DocumentFileCustomFieldDefinition, so the version and file definition choices stay
   /// separate.
   /// </summary>
   public Include_DocumentFileVersionCustomFieldDefinition IInclude_DocumentFileVersionCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileVersionCustomFieldDefinition
      {
         Include = this.Include_DocumentFileVersionCustomFieldDefinition
      });
   }

   public Include_DocumentFileVersionCustomFieldPreset IInclude_DocumentFileVersionCustomFieldPreset()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileVersionCustomFieldPreset
      {
         Include = this.Include_DocumentFileVersionCustomFieldPreset
      });
   }

   public Include_DocumentFileVersionCustomFieldValue IInclude_DocumentFileVersionCustomFieldValue()
   {
      return FlagOptions.DisabledIsNull(new Include_DocumentFileVersionCustomFieldValue
      {
         Include = this.Include_DocumentFileVersionCustomFieldValue
      });
   }

   /// <summary>
   /// The custom object options start here. The definition factory reads
   /// Include_CustomObjectDefinition alone, not any of the custom field flags that follow.
   /// </summary>
   public Include_CustomObjectDefinition IInclude_CustomObjectDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectDefinition
      {
         Include = this.Include_CustomObjectDefinition
      });
   }

   public Include_CustomObjectCustomFieldDefinition IInclude_CustomObjectCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectCustomFieldDefinition
      {
         Include = this.Include_CustomObjectCustomFieldDefinition
      });
   }

   /// <summary>
   /// Custom object presets read their own flag, apart from the document and practice area preset
   /// flags.
   /// </summary>
   public Include_CustomObjectCustomFieldPreset IInclude_CustomObjectCustomFieldPreset()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectCustomFieldPreset
      {
         Include = this.Include_CustomObjectCustomFieldPreset
      });
   }

   /// <summary>
   /// Only Include_CustomObjectInstance is copied here. The related contact and related matter
   /// choices go out through their own factories.
   /// </summary>
   public Include_CustomObjectInstance IInclude_CustomObjectInstance()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectInstance
      {
         Include = this.Include_CustomObjectInstance
      });
   }

   /// <summary>
   /// This reads only Include_CustomObjectInstanceRelatedContact. With the instance flag off and
   /// this flag on, the call still builds an option from true.
   /// </summary>
   public Include_CustomObjectInstanceRelatedContact IInclude_CustomObjectInstanceRelatedContact()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectInstanceRelatedContact
      {
         Include = this.Include_CustomObjectInstanceRelatedContact
      });
   }

   public Include_CustomObjectInstanceRelatedMatter IInclude_CustomObjectInstanceRelatedMatter()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectInstanceRelatedMatter
      {
         Include = this.Include_CustomObjectInstanceRelatedMatter
      });
   }

   /// <summary>
   /// Custom object field values read their own flag, independent of the instance flag above.
   /// </summary>
   public Include_CustomObjectCustomFieldValue IInclude_CustomObjectCustomFieldValue()
   {
      return FlagOptions.DisabledIsNull(new Include_CustomObjectCustomFieldValue
      {
         Include = this.Include_CustomObjectCustomFieldValue
      });
   }

   /// <summary>
   /// The practice area options follow the same five-option layout as the document file groups,
   /// each built from its own flag.
   /// </summary>
   public Include_PracticeAreaCustomFieldCategory IInclude_PracticeAreaCustomFieldCategory()
   {
      return FlagOptions.DisabledIsNull(new Include_PracticeAreaCustomFieldCategory
      {
         Include = this.Include_PracticeAreaCustomFieldCategory
      });
   }

   public Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition
      {
         Include = this.Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition
      });
   }

   public Include_PracticeAreaCustomFieldDefinition IInclude_PracticeAreaCustomFieldDefinition()
   {
      return FlagOptions.DisabledIsNull(new Include_PracticeAreaCustomFieldDefinition
      {
         Include = this.Include_PracticeAreaCustomFieldDefinition
      });
   }

   public Include_PracticeAreaCustomFieldPreset IInclude_PracticeAreaCustomFieldPreset()
   {
      return FlagOptions.DisabledIsNull(new Include_PracticeAreaCustomFieldPreset
      {
         Include = this.Include_PracticeAreaCustomFieldPreset
      });
   }

   public Include_PracticeAreaCustomFieldValue IInclude_PracticeAreaCustomFieldValue()
   {
      return FlagOptions.DisabledIsNull(new Include_PracticeAreaCustomFieldValue
      {
         Include = this.Include_PracticeAreaCustomFieldValue
      });
   }

   /// <summary>
   /// Log flags also default to false, so no activity log is included unless the user opts in.
   /// </summary>
   public virtual bool Include_ContactLog
   {
      // This is a virtual auto-property, so a subclass can override it. The factories read it
      // through this, so they see an override through virtual dispatch.
      get; set;
   }

   public virtual bool Include_MatterLog
   {
      get; set;
   }

   public virtual bool Include_CalendarEntryLog
   {
      get; set;
   }

   public virtual bool Include_DocumentFolderLog
   {
      get; set;
   }

   /// <summary>
   /// Document file and document file version logs are separate flags, so one can be on without the
   /// other.
   /// </summary>
   public virtual bool Include_DocumentFileLog
   {
      get; set;
   }

   public virtual bool Include_DocumentFileVersionLog
   {
      get; set;
   }

   /// <summary>
   /// The log options follow the same pattern as the custom field options. The option takes the
   /// current bool and passes it through FlagOptions.DisabledIsNull.
   /// </summary>
   public Include_ContactLog IInclude_ContactLog()
   {
      // Inside the class, the name Include_ContactLog denotes both this property and the option
      // type. The this. prefix makes the initializer read the bool property.
      return FlagOptions.DisabledIsNull(new Include_ContactLog
      {
         Include = this.Include_ContactLog
      });
   }

   public Include_MatterLog IInclude_MatterLog()
   {
      // This reads only Include_MatterLog, so the contact and matter log options are built
      // independently and either can be on without the other.
      return FlagOptions.DisabledIsNull(new Include_MatterLog
      {
         Include = this.Include_MatterLog
      });
   }
}
