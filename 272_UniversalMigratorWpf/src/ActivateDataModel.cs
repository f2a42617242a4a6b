/*
 * Holds the bindable state of a license activation screen, including the request, the entered code
 * and its validation, and the completion flags for four steps; PostSharp's NotifyPropertyChanged
 * aspect raises change notifications for every property, including computed ones.
 */
using Framework;
using Framework.Threading;
using Framework.Windows.Wpf;
using Framework.Windows.Wpf.Controls;
using PostSharp.Patterns.Model;
using System.Windows;
using UniversalMigrator.Licensing;





namespace UniversalMigrator.Wpf
{
    [NotifyPropertyChanged]
    public class ActivateDataModel : DisplayClass
    {
        public ActivateStatus Status { get; set; }
        /// <summary>
        /// Derived from Status, so the aspect re-notifies it whenever Status changes.
        /// </summary>
        public bool IsActivating => Status == ActivateStatus.Activating;
        public bool IsManual { get; set; }





        public string License_Request { get; set; } = "";
        public string License_Code { get; set; } = "";
        public string License_Code_LastClipboardText { get; set; } = "";
        /// <summary>
        /// The attribute lets PostSharp accept a getter that calls an external extension method it
        /// cannot analyse.
        /// </summary>
        [SafeForDependencyAnalysis] public bool License_Code_IsBlank => License_Code.IsBlank();
        public bool License_Code_IsValid { get; set; } = true;
        public string License_Code_Message { get; set; }
        public IconMessageIndicator License_Code_Message_Indicator { get; set; }





        /// <summary>
        /// Blank code yields false even though License_Code_IsValid starts true; otherwise the
        /// validity flag decides.
        /// </summary>
        [SafeForDependencyAnalysis] public bool License_CanActivate => License_Code.IsNotBlank() ? License_Code_IsValid : false;
        public bool Step1_Complete { get; set; } = false;
        public bool Step2_Complete { get; set; } = false;
        public bool Step3_Complete { get; set; } = false;
        public bool Step4_Complete { get; set; } = false;
        public bool HasKeys { get; set; } = false;
    }
}
