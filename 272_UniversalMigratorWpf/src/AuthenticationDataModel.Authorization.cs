    /*
     * Holds authorization settings with property-change notification and turns them into objects
     * for signing in. Flags and paths for a private cache folder feed derived properties that
     * enable pickers and name subdirectories. They also feed cache-path objects that are built
     * fresh on each call. GetUrlInvoker_Browser passes the combined browser path into
     * GetUrlInvoker, which picks a Playwright, private or shared invoker. Credentials are stored
     * as single values and exposed as immutable arrays of the non-blank entries, and a
     * cancellation source tracks busy work until Cancel disposes it.
     */
    using System.Collections.Immutable;
    using System.Linq;
    using System.Net.Http;
    using UniversalMigrator.Agents;

    namespace UniversalMigrator.Wpf;

    [PostSharp.Patterns.Model.NotifyPropertyChangedAttribute()]
    public partial class AuthenticationDataModel : System.DisplayClass
    {


        protected virtual void This_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }


        public bool Authorization_Dialog_IsOpen { get; set; } = false;

        /// <summary>
        /// Defaults to true, so the browser runs in private mode unless the user turns it off; this
        /// flag also gates the browser cache path and the fallback choice in GetUrlInvoker.
        /// </summary>
        public bool Authorization_Mode_IsBrowser_IsPrivate { get; set; } = true;


        /// <summary>
        /// Uses the field keyword with a plain getter and setter, so reads and writes go straight
        /// to the backing field.
        /// </summary>
        public string? Authorization_IsPrivate_CachePath_Path
        {
            get => field;
            set => field = value;
        } = default;

        public bool Authorization_IsPrivate_CachePath { get; set; } = true;

        /// <summary>
        /// Reads both the enabled flag and the path through ExternalDependency.For. The attribute
        /// lets PostSharp's dependency analysis accept this expression.
        /// </summary>
        [PostSharp.Patterns.Model.SafeForDependencyAnalysis()]
        public string? Authorization_IsPrivate_CachePath_Actual => PostSharp.Patterns.Model.ExternalDependency.For
            (
                this.Authorization_IsPrivate_CachePath,
                this.Authorization_IsPrivate_CachePath_Path
            );

        /// <summary>
        /// Yields "Authentication" while the cache path is enabled and null otherwise.
        /// </summary>
        public string? Authorization_IsPrivate_CachePath_SubDirectory => this
            .Authorization_IsPrivate_CachePath ? "Authentication" : default;

        /// <summary>
        /// The bot-clicker picker depends only on the cache-path flag, while the browser picker
        /// below also needs private browser mode.
        /// </summary>
        public bool Authorization_Mode_IsBotClicker_IsPrivate_CachePathPicker_IsEnabled =>
            this.Authorization_IsPrivate_CachePath;

        public bool Authorization_Mode_IsBrowser_IsPrivate_CachePathPicker_IsEnabled => this.Authorization_IsPrivate_CachePath && this.Authorization_Mode_IsBrowser_IsPrivate;

        /// <summary>
        /// Unlike GetUrlInvoker_Browser, this ignores the private browser mode and is enabled by
        /// the cache-path flag alone.
        /// </summary>
        public Authorization_UrlInvoker_CachePath? IAuthorization_UrlInvoker_CachePath_BotClicker() => new Authorization_UrlInvoker_CachePath
        {
            Enabled = this.Authorization_IsPrivate_CachePath,
            Value = this.Authorization_IsPrivate_CachePath_Path,
        }.DisabledIsNull();

        public UrlInvoker? GetUrlInvoker_Browser()
        {

            // Enabled only when both the cache-path flag and private browser mode are on. The
            // null-conditional JoinPath call lets a null from DisabledIsNull flow through as a
            // null path.
            var ContainerPath = new Authorization_UrlInvoker_CachePath
            {
                Enabled = this.Authorization_IsPrivate_CachePath && this.Authorization_Mode_IsBrowser_IsPrivate,
                Value = this.Authorization_IsPrivate_CachePath_Path,
            }.DisabledIsNull()?.JoinPath();

            var i = this.GetUrlInvoker(ContainerPath);

            return i;
        }

        /// <summary>
        /// A non-blank path takes precedence; otherwise the private-mode flag picks between the two
        /// fixed invokers. For example, with private mode off and no usable path, Shared is
        /// returned.
        /// </summary>
        UrlInvoker? GetUrlInvoker(string? ContainerPath)
        {


            // Each branch below assigns i, so this default is never what gets returned.
            UrlInvoker? i = default;

            if (ContainerPath.IsNotBlank())
            {
                i = PlaywrightUrlInvokers.Create(ContainerPath);
            }
            else if (this.Authorization_Mode_IsBrowser_IsPrivate)
            {
                i = UrlInvokers.Private;
            }
            else
            {
                i = UrlInvokers.Shared;
            }

            return i;

        }

        /// <summary>
        /// The credential setters go through SetProperty rather than a plain auto setter.
        /// </summary>
        public string? LoginMode_IsTenant_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsKey_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsSecret_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsSessionToken_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsAccessToken_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsRefreshToken_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsServiceToken_Value
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsUser_Login
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsUser_Password
        {
            get;
            set => SetProperty(ref field, value);
        }

        public string? LoginMode_IsCsv_FilePath
        {
            get;
            set => SetProperty(ref field, value);
        }

        public bool LoginMode_IsBotClicker_HasApproval_FromVendor { get; set; } = false;
        public bool LoginMode_IsBotClicker_HasApproval_FromMigrator { get; set; } = false;
        /// <summary>
        /// Virtual so a subclass can override it; here bot clicking is always allowed.
        /// </summary>
        public virtual bool LoginMode_IsBotClicker_IsAllowed => true;

        /// <summary>
        /// Wraps the single stored value in an array and drops it if blank, so the result has zero
        /// or one element; the other token and CSV methods follow the same pattern.
        /// </summary>
        public System.Collections.Immutable.ImmutableArray<string?> LoginMode_IsSessionToken_Values() => new[]
            {
                this.LoginMode_IsSessionToken_Value
            }
            .WhereIsNotBlank()
            .ToImmutableArray();

        public System.Collections.Immutable.ImmutableArray<string?> LoginMode_IsAccessToken_Values() => new[]
            {
                this.LoginMode_IsAccessToken_Value
            }
            .WhereIsNotBlank()
            .ToImmutableArray();

        public System.Collections.Immutable.ImmutableArray<string?> LoginMode_IsRefreshToken_Values() => new[]
            {
                this.LoginMode_IsRefreshToken_Value
            }
            .WhereIsNotBlank()
            .ToImmutableArray();

        public System.Collections.Immutable.ImmutableArray<string?> LoginMode_IsServiceToken_Values() => new[]
            {
                this.LoginMode_IsServiceToken_Value
            }
            .WhereIsNotBlank()
            .ToImmutableArray();

        /// <summary>
        /// An account is kept only when both user name and password are non-blank; if either is
        /// missing the array is empty.
        /// </summary>
        public System.Collections.Immutable.ImmutableArray<Authorization_UserAccount> LoginMode_IsUser_Values() => new[]
            {
                new Authorization_UserAccount
                {
                    UserName = this.LoginMode_IsUser_Login,
                    Password = this.LoginMode_IsUser_Password
                }
            }
            .Where(x => x.UserName.IsNotBlank() && x.Password.IsNotBlank())
            .ToImmutableArray();

        public System.Collections.Immutable.ImmutableArray<string?> LoginMode_IsCsv_Values() => new[]
            {
                this.LoginMode_IsCsv_FilePath,
            }
            .WhereIsNotBlank()
            .ToImmutableArray();



        public bool IsBusy { get; set; } = false;

        public System.Threading.SafeCancellationTokenSource? IsBusyController
        {
            get;
            set => SetProperty(ref field, value);
        }

        /// <summary>
        /// Disposes the current source before dropping the reference, so the source is released
        /// rather than just forgotten; calling it with no controller set only assigns null.
        /// </summary>
        public void Cancel()
        {
            this.IsBusyController?.Dispose();
            this.IsBusyController = null;
        }

        public bool Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled { get; set; } = false;

        public string? Authorization_ServiceTokenCsv_SaveTo_CachePath
        {
            get => field;
            set => field = value;
        } = default;

        [PostSharp.Patterns.Model.SafeForDependencyAnalysis()]
        public string? Authorization_ServiceTokenCsv_SaveTo_CachePath_Actual => PostSharp.Patterns.Model.ExternalDependency.For
            (
                this.Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled,
                this.Authorization_ServiceTokenCsv_SaveTo_CachePath
            );


        /// <summary>
        /// Yields "Authorization_CsvDto" while saving to the cache path is enabled and null
        /// otherwise.
        /// </summary>
        public string? Authorization_ServiceTokenCsv_SaveTo_CachePath_SubDirectory => this.Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled ? "Authorization_CsvDto" : default;

        /// <summary>
        /// Carries only the enabled flag and no path, and since it always builds a new object it
        /// returns an instance on every call.
        /// </summary>
        public Authorization_ServiceTokenCsv? IAuthorization_ServiceTokenCsv_SaveTo() => new Authorization_ServiceTokenCsv
        {
            Enabled = this.Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled,
        };

        /// <summary>
        /// Copies the flag and raw path as they are, without the DisabledIsNull step used by the
        /// authorization cache path.
        /// </summary>
        public Authorization_ServiceTokenCsv_CachePath? IAuthorization_ServiceTokenCsv_SaveTo_CachePath() => new Authorization_ServiceTokenCsv_CachePath
        {
            Enabled = this.Authorization_ServiceTokenCsv_SaveTo_CachePath_Enabled,
            Value = this.Authorization_ServiceTokenCsv_SaveTo_CachePath,
        };

    }
