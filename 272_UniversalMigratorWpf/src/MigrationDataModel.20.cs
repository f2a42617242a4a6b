using PostSharp.Aspects;
using PostSharp.Reflection;


namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Every export option starts off, so a new model exports none of these kinds of data until
        /// each one is switched on.
        /// </summary>
        private bool isCommentExportEnabled = false;
        private bool isLinkExportEnabled = false;
        private bool isLabelExportEnabled = false;
        private bool isWatcherExportEnabled = false;
        private bool isVoteExportEnabled = false;
        private bool isAssetExportEnabled = false;
        private bool isTagExportEnabled = false;
        /// <summary>
        /// Null means no tag filter pattern is set; the field stays null until a value is assigned.
        /// </summary>
        private string? tagFilterPattern = null;
        /// <summary>
        /// The tag filter starts off and is kept in its own flag, apart from the pattern, so a
        /// pattern can be held while filtering stays off.
        /// </summary>
        private bool isTagFilterEnabled = false;
        private bool isAttributeExportEnabled = false;
        private bool isFieldExportEnabled = false;
        private bool isFormExportEnabled = false;
        private bool isWorkflowExportEnabled = false;
        private bool isStatusExportEnabled = false;
        private bool isResolutionExportEnabled = false;
        private bool isPriorityExportEnabled = false;
        private bool isVersionExportEnabled = false;
        private bool isComponentExportEnabled = false;
        private bool isSprintExportEnabled = false;
        private bool isBoardExportEnabled = false;
        private bool isFilterExportEnabled = false;
        private bool isDashboardExportEnabled = false;
        private bool isReportExportEnabled = false;
        private bool isTemplateExportEnabled = false;
        private bool isScreenExportEnabled = false;
        private bool isNotificationExportEnabled = false;
        private bool isSchemeExportEnabled = false;
        private bool isContextExportEnabled = false;
        private bool isCustomFieldExportEnabled = false;
        private bool isIssueTypeExportEnabled = false;
        private bool isSecurityExportEnabled = false;
        private bool isAuditExportEnabled = false;
        private bool isTimeTrackingExportEnabled = false;
        private bool isWorklogExportEnabled = false;
        /// <summary>
        /// Attachment storage starts off like the export flags, though its name speaks of storage
        /// rather than export.
        /// </summary>
        private bool isAttachmentStorageEnabled = false;
        private bool isEmailExportEnabled = false;
    }
}
