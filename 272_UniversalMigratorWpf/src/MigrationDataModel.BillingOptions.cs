/*
 * Turns the model's per-entity include settings into option objects from UniversalMigrator.Agents,
 * with one builder method per entity kind. Each method reads one or two properties of this model
 * at call time and copies them into a freshly built option object. It then returns whatever
 * FlagOptions.DisabledIsNull gives back for that object. The Time, Expense and Fee activity
 * builders nest an unbilled half and a billed half: the plain builders fill these from the
 * separate unbilled and billed builders, while the _Both builders fill both halves from one
 * property. Nothing is cached, so no call order is needed and each call reflects the current
 * property values.
 */
using UniversalMigrator.Agents;
#pragma warning disable CS1591
namespace UniversalMigrator.Wpf
{
  public partial class MigrationDataModel
  {
    /// <summary>
    /// Wraps only the unbilled-expense setting; IInclude_ExpenseActivity uses this result as its
    /// Unbilled part, so a change here also changes what that composite carries.
    /// </summary>
    public UniversalMigrator.Agents.Include_ExpenseActivity_Unbilled IInclude_ExpenseActivity_Unbilled()
    {
      
      // The object handed to DisabledIsNull is new on every call, so a later change to the
      // property is picked up by the next call rather than by results already returned.
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ExpenseActivity_Unbilled>(new Include_ExpenseActivity_Unbilled
      {
        Include = this.Include_ExpenseActivity_Unbilled
      });
      
    }

    /// <summary>
    /// Same pattern as the expense version; IInclude_FeeActivity takes this result as its Unbilled
    /// part.
    /// </summary>
    public UniversalMigrator.Agents.Include_FeeActivity_Unbilled IInclude_FeeActivity_Unbilled()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_FeeActivity_Unbilled>(new Include_FeeActivity_Unbilled
      {
        Include = this.Include_FeeActivity_Unbilled
      });
      
    }

    /// <summary>
    /// The tag builders here and below each copy their own property, so enabling tag categories or
    /// tag links does not by itself turn on IInclude_ActivityTag.
    /// </summary>
    public UniversalMigrator.Agents.Include_ActivityTag IInclude_ActivityTag()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ActivityTag>(new Include_ActivityTag
      {
        Include = this.Include_ActivityTag
      });
      
    }

    public UniversalMigrator.Agents.Include_ActivityTagCategory IInclude_ActivityTagCategory()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ActivityTagCategory>(new Include_ActivityTagCategory
      {
        Include = this.Include_ActivityTagCategory
      });
      
    }

    public UniversalMigrator.Agents.Include_ActivityTagRelatedTimeActivity IInclude_ActivityTagRelatedTimeActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ActivityTagRelatedTimeActivity>(new Include_ActivityTagRelatedTimeActivity
      {
        Include = this.Include_ActivityTagRelatedTimeActivity
      });
      
    }

    public UniversalMigrator.Agents.Include_ActivityTagRelatedExpenseActivity IInclude_ActivityTagRelatedExpenseActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ActivityTagRelatedExpenseActivity>(new Include_ActivityTagRelatedExpenseActivity
      {
        Include = this.Include_ActivityTagRelatedExpenseActivity
      });
      
    }

    public UniversalMigrator.Agents.Include_ActivityTagRelatedFeeActivity IInclude_ActivityTagRelatedFeeActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ActivityTagRelatedFeeActivity>(new Include_ActivityTagRelatedFeeActivity
      {
        Include = this.Include_ActivityTagRelatedFeeActivity
      });
      
    }

    /// <summary>
    /// Each half comes from its own builder, so unbilled and billed time can be set apart; the
    /// outer object holding both halves then goes through DisabledIsNull as a whole.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivity IInclude_TimeActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_TimeActivity>(new Include_TimeActivity
      {
        Unbilled = this.IInclude_TimeActivity_Unbilled(),
        Billed = this.IInclude_TimeActivity_Billed()
      });
      
    }

    /// <summary>
    /// Used when one setting governs both halves: Include_TimeActivity is copied into Unbilled and
    /// Billed alike. The halves are built directly rather than through their builders, so only the
    /// outer object passes through DisabledIsNull. For example, whatever the separate unbilled and
    /// billed properties hold, both halves carry the value of Include_TimeActivity.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivity IInclude_TimeActivity_Both()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_TimeActivity>(new Include_TimeActivity
      {
        Unbilled = new Include_TimeActivity_Unbilled {Include = this.Include_TimeActivity},
        Billed = new Include_TimeActivity_Billed {Include = this.Include_TimeActivity}
      });
      
    }

    /// <summary>
    /// Unbilled comes from IInclude_ExpenseActivity_Unbilled above, which has already run
    /// DisabledIsNull, so the value placed there is what that call returned, not the raw object it
    /// built.
    /// </summary>
    public UniversalMigrator.Agents.Include_ExpenseActivity IInclude_ExpenseActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ExpenseActivity>(new Include_ExpenseActivity
      {
        Unbilled = this.IInclude_ExpenseActivity_Unbilled(),
        Billed = this.IInclude_ExpenseActivity_Billed()
      });
      
    }

    /// <summary>
    /// Like IInclude_TimeActivity_Both: Include_ExpenseActivity fills both halves, and the separate
    /// unbilled and billed properties are not read.
    /// </summary>
    public UniversalMigrator.Agents.Include_ExpenseActivity IInclude_ExpenseActivity_Both()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ExpenseActivity>(new Include_ExpenseActivity
      {
        Unbilled = new Include_ExpenseActivity_Unbilled {Include = this.Include_ExpenseActivity},
        Billed = new Include_ExpenseActivity_Billed {Include = this.Include_ExpenseActivity}
      });
      
    }

    /// <summary>
    /// Mirrors IInclude_ExpenseActivity; the Unbilled half comes from IInclude_FeeActivity_Unbilled
    /// in this file.
    /// </summary>
    public UniversalMigrator.Agents.Include_FeeActivity IInclude_FeeActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_FeeActivity>(new Include_FeeActivity
      {
        Unbilled = this.IInclude_FeeActivity_Unbilled(),
        Billed = this.IInclude_FeeActivity_Billed()
      });
      
    }

    /// <summary>
    /// Both halves take Include_FeeActivity; this and IInclude_FeeActivity read different
    /// properties for the same halves, so their results can differ.
    /// </summary>
    public UniversalMigrator.Agents.Include_FeeActivity IInclude_FeeActivity_Both()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_FeeActivity>(new Include_FeeActivity
      {
        Unbilled = new Include_FeeActivity_Unbilled {Include = this.Include_FeeActivity},
        Billed = new Include_FeeActivity_Billed {Include = this.Include_FeeActivity}
      });
      
    }

    /// <summary>
    /// The three template builders each read their own property and do not depend on the activity
    /// builders above.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivityTemplate IInclude_TimeActivityTemplate()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_TimeActivityTemplate>(new Include_TimeActivityTemplate
      {
        Include = this.Include_TimeActivityTemplate
      });
      
    }

    public UniversalMigrator.Agents.Include_ExpenseActivityTemplate IInclude_ExpenseActivityTemplate()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ExpenseActivityTemplate>(new Include_ExpenseActivityTemplate
      {
        Include = this.Include_ExpenseActivityTemplate
      });
      
    }

    public UniversalMigrator.Agents.Include_FeeActivityTemplate IInclude_FeeActivityTemplate()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_FeeActivityTemplate>(new Include_FeeActivityTemplate
      {
        Include = this.Include_FeeActivityTemplate
      });
      
    }

    /// <summary>
    /// Each AR invoice builder, including the custom field, as-activity and related contact or
    /// matter variants, copies a separate property, so each one is switched on its own.
    /// </summary>
    public UniversalMigrator.Agents.Include_ArInvoice IInclude_ArInvoice()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoice>(new Include_ArInvoice
      {
        Include = this.Include_ArInvoice
      });
      
    }

    public UniversalMigrator.Agents.Include_ArInvoiceCustomFieldValue IInclude_ArInvoiceCustomFieldValue()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoiceCustomFieldValue>(new Include_ArInvoiceCustomFieldValue
      {
        Include = this.Include_ArInvoiceCustomFieldValue
      });
      
    }

    public UniversalMigrator.Agents.Include_ArInvoiceAsTimeActivity IInclude_ArInvoiceAsTimeActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoiceAsTimeActivity>(new Include_ArInvoiceAsTimeActivity
      {
        Include = this.Include_ArInvoiceAsTimeActivity
      });
      
    }

    public UniversalMigrator.Agents.Include_ArInvoiceAsExpenseActivity IInclude_ArInvoiceAsExpenseActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoiceAsExpenseActivity>(new Include_ArInvoiceAsExpenseActivity
      {
        Include = this.Include_ArInvoiceAsExpenseActivity
      });
      
    }

    public UniversalMigrator.Agents.Include_ArInvoiceRelatedContact IInclude_ArInvoiceRelatedContact()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoiceRelatedContact>(new Include_ArInvoiceRelatedContact
      {
        Include = this.Include_ArInvoiceRelatedContact
      });
      
    }

    public UniversalMigrator.Agents.Include_ArInvoiceRelatedMatter IInclude_ArInvoiceRelatedMatter()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArInvoiceRelatedMatter>(new Include_ArInvoiceRelatedMatter
      {
        Include = this.Include_ArInvoiceRelatedMatter
      });
      
    }

    /// <summary>
    /// Payment and allocation settings are read separately; turning on allocations does not set
    /// Include_ArPayment.
    /// </summary>
    public UniversalMigrator.Agents.Include_ArPayment IInclude_ArPayment()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArPayment>(new Include_ArPayment
      {
        Include = this.Include_ArPayment
      });
      
    }

    public UniversalMigrator.Agents.Include_ArPaymentAllocation IInclude_ArPaymentAllocation()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ArPaymentAllocation>(new Include_ArPaymentAllocation
      {
        Include = this.Include_ArPaymentAllocation
      });
      
    }

    /// <summary>
    /// Participating contacts and participating users are two independent settings on the matter
    /// side.
    /// </summary>
    public UniversalMigrator.Agents.Include_MatterParticipatingContact IInclude_MatterParticipatingContact()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_MatterParticipatingContact>(new Include_MatterParticipatingContact
      {
        Include = this.Include_MatterParticipatingContact
      });
      
    }

    public UniversalMigrator.Agents.Include_MatterParticipatingUser IInclude_MatterParticipatingUser()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_MatterParticipatingUser>(new Include_MatterParticipatingUser
      {
        Include = this.Include_MatterParticipatingUser
      });
      
    }

    /// <summary>
    /// The four GL builders follow the same one-property pattern, each reading its own Include_Gl
    /// property.
    /// </summary>
    public UniversalMigrator.Agents.Include_GlBankAccount IInclude_GlBankAccount()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_GlBankAccount>(new Include_GlBankAccount
      {
        Include = this.Include_GlBankAccount
      });
      
    }

    public UniversalMigrator.Agents.Include_GlActivity IInclude_GlActivity()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_GlActivity>(new Include_GlActivity
      {
        Include = this.Include_GlActivity
      });
      
    }

    public UniversalMigrator.Agents.Include_GlCategory IInclude_GlCategory()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_GlCategory>(new Include_GlCategory
      {
        Include = this.Include_GlCategory
      });
      
    }

    public UniversalMigrator.Agents.Include_GlTransaction IInclude_GlTransaction()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_GlTransaction>(new Include_GlTransaction
      {
        Include = this.Include_GlTransaction
      });
      
    }

    /// <summary>
    /// AP invoices and AP payments are separate settings, read the same way as the AR ones above.
    /// </summary>
    public UniversalMigrator.Agents.Include_ApInvoice IInclude_ApInvoice()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ApInvoice>(new Include_ApInvoice
      {
        Include = this.Include_ApInvoice
      });
      
    }

    public UniversalMigrator.Agents.Include_ApPayment IInclude_ApPayment()
    {
      
      return   FlagOptions.DisabledIsNull<UniversalMigrator.Agents.Include_ApPayment>(new Include_ApPayment
      {
        Include = this.Include_ApPayment
      });
      
    }
  }
}
