/*
 * Builds the agent option objects for a migration run from the current values of the wizard's
 * bound properties, such as checkboxes, cache paths, dates and rate limits. Each factory method
 * creates a new object on every call, so it captures the settings at that moment. The two
 * authentication methods share a token source field and a busy flag: Start creates the source and
 * sets the flag, and CancelAsync cancels that source and clears both. A single date-range helper
 * supplies the bounds for the activity, calendar-entry and invoice filters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using PostSharp.Patterns.Model;
using System.Reflection.Metadata;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel : INotifyPropertyChanged
    {
        //authentication wizard
        public void Wizard_Page_Authorization_IsAuthenticating_Start(out System.Threading.CancellationToken Token)
        {
            // Calling Start again overwrites the stored source, so CancelAsync can only reach the
            // token from the most recent call.
            Wizard_Page_Authorization_IsAuthenticating = true;
            var TknSource = new SafeCancellationTokenSource();
            Wizard_Page_Authorization_IsAuthenticating_TokenSource = TknSource;
            // The caller's token comes from the same source stored in the field, so a later
            // CancelAsync signals that token.
            Token = TknSource.Token;
        }

        public async Task Wizard_Page_Authorization_IsAuthenticating_TokenSource_CancelAsync()
        {
            // With no stored source, such as before any Start or after a cancel has already run,
            // this returns at once and leaves the busy flag unchanged.
            if (Wizard_Page_Authorization_IsAuthenticating_TokenSource == null) return;
            // The cancel is awaited before the field and flag are cleared, so the busy flag stays
            // true until cancellation has been requested.
            await Wizard_Page_Authorization_IsAuthenticating_TokenSource.CancelAsync();
            Wizard_Page_Authorization_IsAuthenticating_TokenSource = null;
            Wizard_Page_Authorization_IsAuthenticating = false;
        }

        //supporting agents
        public bool Create_Users { get; set; }
        public bool Create_Contacts { get; set; }
        public bool Create_Matters { get; set; }
        public bool Create_PracticeAreas { get; set; }
        public bool Create_DocumentCategories { get; set; }

        /// <summary>
        /// Each call makes a new agent with Include copied from the current Create_Users value, so
        /// later checkbox changes do not alter an agent that was already returned.
        /// </summary>
        public UniversalMigrator.Agents.Create_Users ICreate_Users()
        {
            var output = new UniversalMigrator.Agents.Create_Users() { Include = Create_Users };

            return output;
        }

        public UniversalMigrator.Agents.Create_Contacts ICreate_Contacts()
        {
            var output = new UniversalMigrator.Agents.Create_Contacts() { Include = Create_Contacts };

            return output;
        }

        public UniversalMigrator.Agents.Create_Matters ICreate_Matters()
        {
            var output = new UniversalMigrator.Agents.Create_Matters() { Include = Create_Matters };

            return output;
        }

        public UniversalMigrator.Agents.Create_PracticeAreas ICreate_PracticeAreas()
        {
            var output = new UniversalMigrator.Agents.Create_PracticeAreas() { Include = Create_PracticeAreas };

            return output;
        }

        public UniversalMigrator.Agents.Create_DocumentCategories ICreate_DocumentCategories()
        {
            var output = new UniversalMigrator.Agents.Create_DocumentCategories() { Include = Create_DocumentCategories };

            return output;
        }
        //select ids from csv
        public virtual bool Filter_Ids_FromCsv_CachePath { get; set; }

        [SafeForDependencyAnalysis]
        public string Filter_Ids_FromCsv_CachePath_Actual
        {
            get
            {   
                // GetType gives the runtime type, so the value follows that type's namespace. For
                // a type in UniversalMigrator.Wpf this yields "UniversalMigrator.Wpf.FilterIds",
                // and a subclass in another namespace would yield a different value.
                return GetType().Namespace + ".FilterIds";
            }
        }
        public string Filter_Ids_FromCsv_CachePath_SubDirectory
        {
            get { return "Filter"; }
        }

        public bool Filter_MatterIds_FromCsv { get; set; }
        /// <summary>
        /// The matter filter is the generic filter instantiated for MatterPacket, and the
        /// Filter_MatterIds_FromCsv checkbox is its per-entity switch.
        /// </summary>
        public UniversalMigrator.Agents.Filter_Ids_FromCsv_CachePath<MatterPacket> IFilter_MatterIds_FromCsv()
        {
            return IFilter_Ids_FromCsv<MatterPacket>(Filter_MatterIds_FromCsv);
        }

        public UniversalMigrator.Agents.Filter_Ids_FromCsv_CachePath<TPacket> IFilter_Ids_FromCsv<TPacket>(bool Enabled) where TPacket : Packet, new()
        {
            // Enabled is true only when both the shared CSV cache-path switch and the per-entity
            // flag are true. For example, a shared switch of true with Enabled false gives false.
            // The object then goes through DisabledIsNull before it is returned.
            return new Agents.Filter_Ids_FromCsv_CachePath<TPacket>
            {
                Enabled = Filter_Ids_FromCsv_CachePath && Enabled,
                Value = Filter_Ids_FromCsv_CachePath_Path,
            }.DisabledIsNull();
        }

        //merge options
        public bool Merge_Users { get; set; }
        public bool Merge_Contacts { get; set; }
        public bool Merge_Matters { get; set; }
        public bool Merge_PracticeAreas { get; set; }
        public bool Merge_DocumentCategories { get; set; }

        /// <summary>
        /// The merge factories follow the same pattern as the create factories, each copying one
        /// Merge_ checkbox into Include on a new agent.
        /// </summary>
        public UniversalMigrator.Agents.Merge_Users IMerge_Users()
        {
            var output = new UniversalMigrator.Agents.Merge_Users() { Include = Merge_Users };

            return output;
        }

        public UniversalMigrator.Agents.Merge_Contacts IMerge_Contacts()
        {
            var output = new UniversalMigrator.Agents.Merge_Contacts() { Include = Merge_Contacts };

            return output;
        }

        public UniversalMigrator.Agents.Merge_Matters IMerge_Matters()
        {
            var output = new UniversalMigrator.Agents.Merge_Matters() { Include = Merge_Matters };

            return output;
        }

        public UniversalMigrator.Agents.Merge_PracticeAreas IMerge_PracticeAreas()
        {
            var output = new UniversalMigrator.Agents.Merge_PracticeAreas() { Include = Merge_PracticeAreas };

            return output;
        }

        public UniversalMigrator.Agents.Merge_DocumentCategories IMerge_DocumentCategories()
        {
            var output = new UniversalMigrator.Agents.Merge_DocumentCategories() { Include = Merge_DocumentCategories };

            return output;
        }


        //rate limiter
        public Http_Requests_Per_Window IHttp_Requests_Per_Window()
        {
            // Copies the current window limit and window size into a new rate-limiter option for
            // each request.
            return new Http_Requests_Per_Window
            {
                Limit = Http_Requests_Window_Limit,
                Window = Http_Requests_Window_Size,
            };
        }


        public UniversalMigrator.Agents.Include_OutputLog_CachePath IInclude_OutputLog_CachePath()
        {
            // The enabled flag and its path are set together, then passed through DisabledIsNull,
            // as the other cache-path options are.
            return new Agents.Include_OutputLog_CachePath
            {
                Enabled = Include_OutputLog_CachePath,
                Value = Include_OutputLog_CachePath_Path
            }.DisabledIsNull();
        }

        public UniversalMigrator.Agents.Include_DiagnosticContent_CachePath IInclude_DiagnosticContent_CachePath()
        {
            return new Agents.Include_DiagnosticContent_CachePath
            {
                Enabled = Include_DiagnosticContent_CachePath,
                Value = Include_DiagnosticContent_CachePath_Path
            }.DisabledIsNull();
        }
        public Agents.Include_UnmappedEntity IInclude_UnmappedEntity()
        {
            // Unlike the path-based options, this one sets Include and is returned without going
            // through DisabledIsNull.
            return new Agents.Include_UnmappedEntity()
            {
                Include = Include_UnmappedEntity
            };
        }


        //extract
        public DateRange IFilter_DateRange_Generic()
        {
            DateRange output = null;
            // A range is built only when both ends are set; From set with Till unset returns null.
            // The order of From and Till is not checked here.
            if (Filter_Date_From != null && Filter_Date_Till != null) output = new DateRange { From = Filter_Date_From.Value, Till = Filter_Date_Till.Value };

            return output;
        }
        public UniversalMigrator.Agents.Include_Activities_DateRange IInclude_DateRange_Activities_Generic()
        {
            // Each wrapper calls the helper separately, so the three filters get distinct
            // DateRange instances with the same bounds, or a null Value when either date is unset.
            return new Agents.Include_Activities_DateRange
            {
                Value = IFilter_DateRange_Generic()
            };
        }
        public UniversalMigrator.Agents.Include_CalendarEntry_DateRange IInclude_DateRange_CalendarEntries_Generic()
        {
            return new Agents.Include_CalendarEntry_DateRange
            {
                Value = IFilter_DateRange_Generic()
            };
        }
        public UniversalMigrator.Agents.Include_ArInvoice_DateRange IInclude_DateRange_Invoices_Generic()
        {
            return new Agents.Include_ArInvoice_DateRange
            {
                Value = IFilter_DateRange_Generic()
            };
        }

        //local
        public UniversalMigrator.Agents.Data_Insert IData_Insert()
        {
            // The local insert and update options carry only Enabled, with no Value, and go
            // through DisabledIsNull like the other switchable options.
            return new UniversalMigrator.Agents.Data_Insert
            {
                Enabled = Data_Insert
            }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Data_Update IData_Update()
        {
            return new Agents.Data_Update
            {
                Enabled = Data_Update
            }.DisabledIsNull();
        }
    }
}
