/*
 * Builds option objects from the UniversalMigrator.Agents namespace out of the global data model's
 * own settings, with a factory method for each custom-field kind of time, expense and fee
 * activities, users, calendar entries, task entries and document folders. Every method takes the
 * same two steps: it creates a new option object whose Include property is copied from the model
 * member that shares the type's name, then hands back whatever FlagOptions.DisabledIsNull returns
 * for it. The methods share no state beyond those model members and need no call order. The alias
 * list lets each short type name stand for its Agents type.
 */
using FlagOptions = UniversalMigrator.Agents.FlagOptions;
using Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_TimeActivityCustomFieldDefinition = UniversalMigrator.Agents.Include_TimeActivityCustomFieldDefinition;
using Include_TimeActivityCustomFieldPreset = UniversalMigrator.Agents.Include_TimeActivityCustomFieldPreset;
using Include_TimeActivityCustomFieldValue = UniversalMigrator.Agents.Include_TimeActivityCustomFieldValue;
using Include_ExpenseActivityCustomFieldCategory = UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldCategory;
using Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_ExpenseActivityCustomFieldDefinition = UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldDefinition;
using Include_ExpenseActivityCustomFieldPreset = UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldPreset;
using Include_ExpenseActivityCustomFieldValue = UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldValue;
using Include_FeeActivityCustomFieldCategory = UniversalMigrator.Agents.Include_FeeActivityCustomFieldCategory;
using Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_FeeActivityCustomFieldDefinition = UniversalMigrator.Agents.Include_FeeActivityCustomFieldDefinition;
using Include_FeeActivityCustomFieldPreset = UniversalMigrator.Agents.Include_FeeActivityCustomFieldPreset;
using Include_FeeActivityCustomFieldValue = UniversalMigrator.Agents.Include_FeeActivityCustomFieldValue;
using Include_UserCustomFieldCategory = UniversalMigrator.Agents.Include_UserCustomFieldCategory;
using Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_UserCustomFieldDefinition = UniversalMigrator.Agents.Include_UserCustomFieldDefinition;
using Include_UserCustomFieldPreset = UniversalMigrator.Agents.Include_UserCustomFieldPreset;
using Include_UserCustomFieldValue = UniversalMigrator.Agents.Include_UserCustomFieldValue;
using Include_CalendarEntryCustomFieldCategory = UniversalMigrator.Agents.Include_CalendarEntryCustomFieldCategory;
using Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_CalendarEntryCustomFieldDefinition = UniversalMigrator.Agents.Include_CalendarEntryCustomFieldDefinition;
using Include_CalendarEntryCustomFieldPreset = UniversalMigrator.Agents.Include_CalendarEntryCustomFieldPreset;
using Include_CalendarEntryCustomFieldValue = UniversalMigrator.Agents.Include_CalendarEntryCustomFieldValue;
using Include_TaskEntryCustomFieldCategory = UniversalMigrator.Agents.Include_TaskEntryCustomFieldCategory;
using Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition;
using Include_TaskEntryCustomFieldDefinition = UniversalMigrator.Agents.Include_TaskEntryCustomFieldDefinition;
using Include_TaskEntryCustomFieldPreset = UniversalMigrator.Agents.Include_TaskEntryCustomFieldPreset;
using Include_TaskEntryCustomFieldValue = UniversalMigrator.Agents.Include_TaskEntryCustomFieldValue;
using Include_DocumentFolderCustomFieldCategory = UniversalMigrator.Agents.Include_DocumentFolderCustomFieldCategory;
using Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition = UniversalMigrator.Agents.Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition;

// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart

namespace UniversalMigrator.Wpf
{
	/// <summary>
	/// Global data model
	/// </summary>
    public partial class MigrationDataModel
	{
		
	    /// <summary>
	    /// Pattern for every method below: inside this class the bare name
	    /// Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition is read two
	    /// ways. After new it is a type name and resolves to the alias above. On the right of
	    /// Include = it is an expression, and C# member lookup finds the class's own member of that
	    /// name before any using alias is considered. Renaming the member without the alias turns
	    /// that right-hand side into a bare type name and the file no longer compiles.
	    /// </summary>
	    public Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        // A fresh object is created on each call, so nothing is cached here and every call
	        // reads the model member's value as it stands at that moment.
	        var result = new Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition };
	        // Callers get the value returned by DisabledIsNull rather than result itself, so code
	        // using these methods should rely on that helper's contract and not assume it receives
	        // the object built on the line above.
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Reads a different model member from the participating-definition method above, so the
	    /// two time-activity options can be set independently of each other.
	    /// </summary>
	    public Include_TimeActivityCustomFieldDefinition IInclude_TimeActivityCustomFieldDefinition()
	    {
	        var result = new Include_TimeActivityCustomFieldDefinition { Include = Include_TimeActivityCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Preset inclusion for time-activity custom fields follows the same copy-then-filter steps
	    /// and reads only its own same-named member.
	    /// </summary>
	    public Include_TimeActivityCustomFieldPreset IInclude_TimeActivityCustomFieldPreset()
	    {
	        var result = new Include_TimeActivityCustomFieldPreset { Include = Include_TimeActivityCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Value inclusion is a separate option from definition inclusion, and this method reads
	    /// only the member named for values.
	    /// </summary>
	    public Include_TimeActivityCustomFieldValue IInclude_TimeActivityCustomFieldValue()
	    {
	        var result = new Include_TimeActivityCustomFieldValue { Include = Include_TimeActivityCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// The expense-activity group starts here, with a category kind alongside the same four
	    /// kinds seen for time activities; each method still reads only its own matching member.
	    /// </summary>
	    public Include_ExpenseActivityCustomFieldCategory IInclude_ExpenseActivityCustomFieldCategory()
	    {
	        var result = new Include_ExpenseActivityCustomFieldCategory { Include = Include_ExpenseActivityCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Participating definitions for expense categories read a member distinct from the plain
	    /// expense definition member used just below.
	    /// </summary>
	    public Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Same construction as the time-activity definition method, but with the Expense type and
	    /// the Expense member, so the two activity types never share a setting.
	    /// </summary>
	    public Include_ExpenseActivityCustomFieldDefinition IInclude_ExpenseActivityCustomFieldDefinition()
	    {
	        var result = new Include_ExpenseActivityCustomFieldDefinition { Include = Include_ExpenseActivityCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Expense presets are copied from their own member; changing the expense value setting has
	    /// no effect on this result.
	    /// </summary>
	    public Include_ExpenseActivityCustomFieldPreset IInclude_ExpenseActivityCustomFieldPreset()
	    {
	        var result = new Include_ExpenseActivityCustomFieldPreset { Include = Include_ExpenseActivityCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Ends the expense group; as elsewhere, the returned object reflects the member only at
	    /// the moment of the call.
	    /// </summary>
	    public Include_ExpenseActivityCustomFieldValue IInclude_ExpenseActivityCustomFieldValue()
	    {
	        var result = new Include_ExpenseActivityCustomFieldValue { Include = Include_ExpenseActivityCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Fee-activity group, with the same five kinds as the expense group and the same
	    /// copy-then-filter steps.
	    /// </summary>
	    public Include_FeeActivityCustomFieldCategory IInclude_FeeActivityCustomFieldCategory()
	    {
	        var result = new Include_FeeActivityCustomFieldCategory { Include = Include_FeeActivityCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Category-participating definitions for fee activities read their own member, separate
	    /// from the fee category member above.
	    /// </summary>
	    public Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Fee definitions are built from the Fee member, so a fee setting is never taken from the
	    /// expense or time member of similar name.
	    /// </summary>
	    public Include_FeeActivityCustomFieldDefinition IInclude_FeeActivityCustomFieldDefinition()
	    {
	        var result = new Include_FeeActivityCustomFieldDefinition { Include = Include_FeeActivityCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Fee presets, built and filtered like the other preset methods.
	    /// </summary>
	    public Include_FeeActivityCustomFieldPreset IInclude_FeeActivityCustomFieldPreset()
	    {
	        var result = new Include_FeeActivityCustomFieldPreset { Include = Include_FeeActivityCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Closes the fee group; each call allocates a new Include_FeeActivityCustomFieldValue.
	    /// </summary>
	    public Include_FeeActivityCustomFieldValue IInclude_FeeActivityCustomFieldValue()
	    {
	        var result = new Include_FeeActivityCustomFieldValue { Include = Include_FeeActivityCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// User custom fields start here and use the same five kinds as the activity groups, though
	    /// their types carry no Activity in the name.
	    /// </summary>
	    public Include_UserCustomFieldCategory IInclude_UserCustomFieldCategory()
	    {
	        var result = new Include_UserCustomFieldCategory { Include = Include_UserCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Participating definitions for user categories, read from the member whose name matches
	    /// this type exactly.
	    /// </summary>
	    public Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_UserCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// User definitions, built from their own member like the activity definition methods.
	    /// </summary>
	    public Include_UserCustomFieldDefinition IInclude_UserCustomFieldDefinition()
	    {
	        var result = new Include_UserCustomFieldDefinition { Include = Include_UserCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// User presets; the pairing between type and member rests on the shared name, as described
	    /// for the first method.
	    /// </summary>
	    public Include_UserCustomFieldPreset IInclude_UserCustomFieldPreset()
	    {
	        var result = new Include_UserCustomFieldPreset { Include = Include_UserCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Closes the user group with the value kind.
	    /// </summary>
	    public Include_UserCustomFieldValue IInclude_UserCustomFieldValue()
	    {
	        var result = new Include_UserCustomFieldValue { Include = Include_UserCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Calendar-entry group, with the same five kinds as the user group.
	    /// </summary>
	    public Include_CalendarEntryCustomFieldCategory IInclude_CalendarEntryCustomFieldCategory()
	    {
	        var result = new Include_CalendarEntryCustomFieldCategory { Include = Include_CalendarEntryCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Participating definitions for calendar-entry categories read their own member only.
	    /// </summary>
	    public Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Calendar-entry definitions follow the same two steps as every other definition method.
	    /// </summary>
	    public Include_CalendarEntryCustomFieldDefinition IInclude_CalendarEntryCustomFieldDefinition()
	    {
	        var result = new Include_CalendarEntryCustomFieldDefinition { Include = Include_CalendarEntryCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Calendar-entry presets, built fresh on each call.
	    /// </summary>
	    public Include_CalendarEntryCustomFieldPreset IInclude_CalendarEntryCustomFieldPreset()
	    {
	        var result = new Include_CalendarEntryCustomFieldPreset { Include = Include_CalendarEntryCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Closes the calendar-entry group with the value kind.
	    /// </summary>
	    public Include_CalendarEntryCustomFieldValue IInclude_CalendarEntryCustomFieldValue()
	    {
	        var result = new Include_CalendarEntryCustomFieldValue { Include = Include_CalendarEntryCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Task-entry group, with the same five kinds as the calendar-entry group.
	    /// </summary>
	    public Include_TaskEntryCustomFieldCategory IInclude_TaskEntryCustomFieldCategory()
	    {
	        var result = new Include_TaskEntryCustomFieldCategory { Include = Include_TaskEntryCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Participating definitions for task-entry categories, read from their own same-named
	    /// member.
	    /// </summary>
	    public Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Task-entry definitions, independent of the task-entry category setting above.
	    /// </summary>
	    public Include_TaskEntryCustomFieldDefinition IInclude_TaskEntryCustomFieldDefinition()
	    {
	        var result = new Include_TaskEntryCustomFieldDefinition { Include = Include_TaskEntryCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Task-entry presets, copied and then passed through DisabledIsNull like the rest.
	    /// </summary>
	    public Include_TaskEntryCustomFieldPreset IInclude_TaskEntryCustomFieldPreset()
	    {
	        var result = new Include_TaskEntryCustomFieldPreset { Include = Include_TaskEntryCustomFieldPreset };
	        return FlagOptions.DisabledIsNull(result);
	    }
	    
	    /// <summary>
	    /// Closes the task-entry group with the value kind.
	    /// </summary>
	    public Include_TaskEntryCustomFieldValue IInclude_TaskEntryCustomFieldValue()
	    {
	        var result = new Include_TaskEntryCustomFieldValue { Include = Include_TaskEntryCustomFieldValue };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Document-folder custom fields have two kinds here, category and participating
	    /// definition, each built in the same way.
	    /// </summary>
	    public Include_DocumentFolderCustomFieldCategory IInclude_DocumentFolderCustomFieldCategory()
	    {
	        var result = new Include_DocumentFolderCustomFieldCategory { Include = Include_DocumentFolderCustomFieldCategory };
	        return FlagOptions.DisabledIsNull(result);
	    }

	    /// <summary>
	    /// Final method: like every other one, it reads a single model member and returns the
	    /// result of DisabledIsNull.
	    /// </summary>
	    public Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition()
	    {
	        var result = new Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { Include = Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition };
	        return FlagOptions.DisabledIsNull(result);
	    }
	}
}
