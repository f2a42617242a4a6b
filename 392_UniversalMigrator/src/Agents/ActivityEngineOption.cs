/*
 * Activity options decide whether an engine covers invoiced or uninvoiced activity. The generic
 * record holds optional billed and unbilled sub-options, and it is enabled, or includes an
 * invoice, when either sub-option is. The base record turns ids and flags into string invoice
 * checks: true is sent as "*" and false as an empty string.
 */
namespace UniversalMigrator.Agents;

public abstract record ActivityEngineOption<TBilled, TUnbilled>
   : ActivityEngineOption
   where TBilled : Include_BilledActivityEngineOption
   where TUnbilled : Include_UnbilledActivityEngineOption
{
   public TBilled?   Billed   { get; init; }
   public TUnbilled? Unbilled { get; init; }

   protected ActivityEngineOption() { }

   protected ActivityEngineOption(TBilled? Billed = null, TUnbilled? Unbilled = null)
   {
      this.Billed = Billed;
      this.Unbilled = Unbilled;
   }

#region IsEnabled

   protected override bool IsEnabled() => FlagOptions.IsEnabled(Billed, false) || FlagOptions.IsEnabled(Unbilled, false);

#endregion


#region Includes_Invoice

   /// <summary>
   /// A null sub-option counts as not including the invoice, and either side including it is
   /// enough.
   /// </summary>
   public override bool Includes_Invoice(String InvoiceId)
      => (Billed ?.Includes_Invoice(InvoiceId) ?? false)
      || (Unbilled?.Includes_Invoice(InvoiceId) ?? false)
      ;

#endregion
}

public abstract record ActivityEngineOption
   : EngineOption
     , IActivateEngineOption
{

#region IsEnabled

   protected abstract Boolean IsEnabled();

   Boolean IFlagOption.IsEnabled() => IsEnabled();

#endregion


#region Includes_Invoice

   public abstract Boolean Includes_Invoice(String InvoiceId);

   /// <summary>
   /// A null id formats as an empty string, so it is checked the same way as the unbilled case.
   /// </summary>
   public Boolean Includes_Invoice(Int64? InvoiceId)
      => Includes_Invoice($"{InvoiceId}");

   public Boolean Includes_Invoice(Boolean IsInvoiced)
      => Includes_Invoice(IsInvoiced
                             ? "*"
                             : "");

   public Boolean Includes_Billed()
      => Includes_Invoice(true);

   public Boolean Includes_Unbilled()
      => Includes_Invoice(false);

#endregion
}
