/*
 * Defines a set of public string constants whose values equal their own names without the _PN
 * suffix, letting other code refer to these names without repeating literal strings.
 */
namespace AlnoZa.AppFxApi
{
    public class AppFxHelpers
    {
        /// <summary>
        /// Being const, each value is copied into calling assemblies when they compile, so renaming
        /// a value needs those callers rebuilt to match.
        /// </summary>
        public const string ModifyForm_PN = "ModifyForm";
        public const string ModifyOptionsForm_PN = "ModifyOptionsForm";
        public const string OnCultureChanged_PN = "OnCultureChanged";
        public const string SaveState_PN = "SaveState";
        public const string ConfigurationChanged_PN = "ConfigurationChanged";
        public const string CheckButtonsState_PN = "CheckButtonsState";
        public const string OnMainAction_PN = "OnMainAction";
        public const string OnItemComplete_PN = "OnItemComplete";
        public const string OnAllItemsComplete_PN = "OnAllItemsComplete";
        public const string PostConvert_PN = "PostConvert";
        public const string PreConvert_PN = "PreConvert";
        public const string OnProcessingCancelled_PN = "OnProcessingCancelled";
        public const string LastOutputFolder_PN = "LastOutputFolder";
        public const string AsmName_PN = "AsmName";
        public const string AppPath_PN = "AppPath";
        /// <summary>
        /// Empty public constructor; the class holds no instance state.
        /// </summary>
        public AppFxHelpers()
        {
        }
    }
}
