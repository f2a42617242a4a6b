/*
 * Adds cache-file settings for three CSV sources or targets and a login-mode selector to the
 * authentication model. Each cache setting pairs an enabled flag with an optional file name. Its
 * _Actual property joins a subdirectory, captured from CacheWriter.Current when the model is
 * built, with that name or a fixed default when the name is null. The I… methods copy the flag and
 * raw name into new agent objects. LoginMode holds one enum value, and the LoginMode_Is* booleans
 * act as a radio group over it.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Collections;
using PostSharp.Patterns.Model;
using System.IO;

namespace UniversalMigrator.Wpf
{
    public partial class AuthenticationDataModel
    {

        #region [Authorization_ServiceTokenCsv_LoadFrom_CachePath] : bool

        /// <summary>
        /// Off by default; both agent objects built below take their Enabled value from this one
        /// flag.
        /// </summary>
        public bool Authorization_ServiceTokenCsv_LoadFrom_CachePath_Enabled { get; set; } = false;

        /// <summary>
        /// Left null unless set, in which case the _Actual path falls back to the default file
        /// name.
        /// </summary>
        public string Authorization_ServiceTokenCsv_LoadFrom_CachePath { get; set; }


        /// <summary>
        /// Computed from the name and subdirectory only, so it changes whenever either does.
        /// </summary>
        [SafeForDependencyAnalysis]
        public string Authorization_ServiceTokenCsv_LoadFrom_CachePath_Actual
        {
            get
            {
                // For example, subdirectory "cache" and a null name give "cache" joined with the
                // default .db name. A rooted name makes Path.Combine return that name alone,
                // ignoring the subdirectory.
                return Path.Combine(Authorization_ServiceTokenCsv_LoadFrom_CachePath_SubDirectory, Authorization_ServiceTokenCsv_LoadFrom_CachePath ?? "TPA.Resources.Authorization.ServiceTokenCsv.Rows.db");
            }
        }

        /// <summary>
        /// Read once at construction and get-only, so later changes to CacheWriter.Current do not
        /// reach this instance.
        /// </summary>
        public string Authorization_ServiceTokenCsv_LoadFrom_CachePath_SubDirectory { get; } = CacheWriter.Current.Authorization_ServiceTokenCsv_LoadFrom_CachePath_SubDirectory;

        /// <summary>
        /// Carries only the enabled flag; no path goes with this agent.
        /// </summary>
        public UniversalMigrator.Agents.Authorization_ServiceTokenCsv IAuthorization_ServiceTokenCsv_LoadFrom()
        {
            return new UniversalMigrator.Agents.Authorization_ServiceTokenCsv()
            {
                Enabled = this.Authorization_ServiceTokenCsv_LoadFrom_CachePath_Enabled
            };
        }

        /// <summary>
        /// Passes the stored name, not the _Actual path, so Value can be null when no name was set.
        /// </summary>
        public UniversalMigrator.Agents.Authorization_ServiceTokenCsv_CachePath IAuthorization_ServiceTokenCsv_LoadFrom_CachePath()
        {
            return new UniversalMigrator.Agents.Authorization_ServiceTokenCsv_CachePath()
            {
                Enabled = this.Authorization_ServiceTokenCsv_LoadFrom_CachePath_Enabled,
                Value = this.Authorization_ServiceTokenCsv_LoadFrom_CachePath
            };
        }

        #endregion


        #region [Authorization_UserCsv_SaveTo_CachePath] : bool

        /// <summary>
        /// The save setting keeps its own flag and name, separate from the load setting further
        /// down.
        /// </summary>
        public bool Authorization_UserCsv_SaveTo_CachePath_Enabled { get; set; } = false;

        public string Authorization_UserCsv_SaveTo_CachePath { get; set; }


        [SafeForDependencyAnalysis]
        public string Authorization_UserCsv_SaveTo_CachePath_Actual
        {
            get
            {
                return Path.Combine(Authorization_UserCsv_SaveTo_CachePath_SubDirectory, Authorization_UserCsv_SaveTo_CachePath ?? "TPA.Resources.Authorization.UserCsv.Rows.csv");
            }
        }

        /// <summary>
        /// Taken from its own CacheWriter.Current member, so it can differ from the load
        /// subdirectory.
        /// </summary>
        public string Authorization_UserCsv_SaveTo_CachePath_SubDirectory { get; } = CacheWriter.Current.Authorization_UserCsv_SaveTo_CachePath_SubDirectory;

        /// <summary>
        /// Returns the same agent type as the load method below; only the source fields differ.
        /// </summary>
        public UniversalMigrator.Agents.Authorization_UserCsv_CachePath IAuthorization_UserCsv_SaveTo_CachePath()
        {
            return new UniversalMigrator.Agents.Authorization_UserCsv_CachePath()
            {
                Enabled = this.Authorization_UserCsv_SaveTo_CachePath_Enabled,
                Value = this.Authorization_UserCsv_SaveTo_CachePath
            };
        }

        #endregion


        #region [Authorization_UserCsv_LoadFrom_CachePath] : bool

        /// <summary>
        /// Independent of the save flag, so loading and saving can be switched on separately.
        /// </summary>
        public bool Authorization_UserCsv_LoadFrom_CachePath_Enabled { get; set; } = false;

        public string Authorization_UserCsv_LoadFrom_CachePath { get; set; }


        [SafeForDependencyAnalysis]
        public string Authorization_UserCsv_LoadFrom_CachePath_Actual
        {
            get
            {
                return Path.Combine(Authorization_UserCsv_LoadFrom_CachePath_SubDirectory, Authorization_UserCsv_LoadFrom_CachePath ?? "TPA.Resources.Authorization.UserCsv.Rows.csv");
            }
        }

        /// <summary>
        /// Captured once at construction, like the other subdirectories.
        /// </summary>
        public string Authorization_UserCsv_LoadFrom_CachePath_SubDirectory { get; } = CacheWriter.Current.Authorization_UserCsv_LoadFrom_CachePath_SubDirectory;

        /// <summary>
        /// Like the save variant, this hands over the raw name, which may be null.
        /// </summary>
        public UniversalMigrator.Agents.Authorization_UserCsv_CachePath IAuthorization_UserCsv_LoadFrom_CachePath()
        {
            return new UniversalMigrator.Agents.Authorization_UserCsv_CachePath()
            {
                Enabled = this.Authorization_UserCsv_LoadFrom_CachePath_Enabled,
                Value = this.Authorization_UserCsv_LoadFrom_CachePath
            };
        }

        #endregion


        #region [LoginMode] : bool

        /// <summary>
        /// Starts in Browser mode, so LoginMode_IsBrowser reads true on a new model.
        /// </summary>
        public AuthenticationDataModelMode LoginMode { get; set; } = AuthenticationDataModelMode.Browser;

        /// <summary>
        /// The getter compares against LoginMode. Setting true selects Browser, while setting false
        /// leaves LoginMode unchanged. For example, from Custom, writing false keeps Custom.
        /// Writing true switches to Browser, and LoginMode_IsCustom then reads false.
        /// </summary>
        [IgnoreValues(false)]
        public bool LoginMode_IsBrowser { get => this.LoginMode == AuthenticationDataModelMode.Browser; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.Browser : this.LoginMode); }

        /// <summary>
        /// Same pattern as above; only the mode compared and assigned differs.
        /// </summary>
        [IgnoreValues(false)]
        public bool LoginMode_IsBotClicker { get => this.LoginMode == AuthenticationDataModelMode.BotClicker; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.BotClicker : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsSessionToken { get => this.LoginMode == AuthenticationDataModelMode.SessionToken; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.SessionToken : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsAccessToken { get => this.LoginMode == AuthenticationDataModelMode.AccessToken; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.AccessToken : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsRefreshToken { get => this.LoginMode == AuthenticationDataModelMode.RefreshToken; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.RefreshToken : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsServiceToken { get => this.LoginMode == AuthenticationDataModelMode.ServiceToken; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.ServiceToken : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsUser { get => this.LoginMode == AuthenticationDataModelMode.User; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.User : this.LoginMode); }

        /// <summary>
        /// The Csv-suffixed modes are separate enum values from their non-CSV counterparts, so at
        /// most one of each pair reads true.
        /// </summary>
        [IgnoreValues(false)]
        public bool LoginMode_IsSessionTokenCsv { get => this.LoginMode == AuthenticationDataModelMode.SessionTokenCsv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.SessionTokenCsv : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsAccessTokenCsv { get => this.LoginMode == AuthenticationDataModelMode.AccessTokenCsv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.AccessTokenCsv : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsRefreshTokenCsv { get => this.LoginMode == AuthenticationDataModelMode.RefreshTokenCsv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.RefreshTokenCsv : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsServiceTokenCsv { get => this.LoginMode == AuthenticationDataModelMode.ServiceTokenCsv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.ServiceTokenCsv : this.LoginMode); }

        [IgnoreValues(false)]
        public bool LoginMode_IsUserCsv { get => this.LoginMode == AuthenticationDataModelMode.UserCsv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.UserCsv : this.LoginMode); }

        /// <summary>
        /// The Csv mode is distinct from every suffixed CSV mode above.
        /// </summary>
        [IgnoreValues(false)]
        public bool LoginMode_IsCsv { get => this.LoginMode == AuthenticationDataModelMode.Csv; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.Csv : this.LoginMode); }

        /// <summary>
        /// Custom is the last mode in this group; selecting it clears every other flag in the
        /// group.
        /// </summary>
        [IgnoreValues(false)]
        public bool LoginMode_IsCustom { get => this.LoginMode == AuthenticationDataModelMode.Custom; set => this.LoginMode = (value == true ? AuthenticationDataModelMode.Custom : this.LoginMode); }

        #endregion


    }
}
