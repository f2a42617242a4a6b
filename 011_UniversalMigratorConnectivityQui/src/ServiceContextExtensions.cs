/*
 * Extension helpers on an Intuit ServiceContext. Clone builds a new context from an existing one's
 * realm, service type and security. The Report overloads run a named report through a
 * ReportService created for the context; the single-argument form uses the type name of T as the
 * report name.
 */
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using Intuit.Ipp.ReportService;

namespace UniversalMigrator.Connectivity.Quickbooks;
#pragma warning disable IDE0130 // Namespace does not match folder structure
public static class ServiceContextExtensions
{

    public static ServiceContext Clone(this ServiceContext This)
    {
        // The new context is built from the source's realm, service type and security; its
        // IppConfiguration is then set to the source's configuration object.
        return new(This.RealmId, This.ServiceType, This.IppConfiguration.Security, null)
        {
            IppConfiguration = This.IppConfiguration
        };
    }

    public static Report Report<T>(this ServiceContext This) where T : ReportQueryBase
    {
        // For example, a T named ProfitAndLoss requests the report "ProfitAndLoss".
        string ReportName = typeof(T).Name ?? nameof(Report);

        return Report<T>(This, ReportName);
    }

    public static Report Report<T>(this ServiceContext This, string ReportName)
    {
        ReportService RS = new(This);

        return RS.ExecuteReport(ReportName);
    }

}
