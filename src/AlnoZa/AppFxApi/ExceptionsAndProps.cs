using System;

namespace AlnoZa.AppFxApi
{
    /// <summary>
    /// Separates failures raised inside third-party libraries from the application's own errors, so
    /// callers can catch them as a distinct type.
    /// </summary>
    public class ThirdPartyLibException : ApplicationException
    {
        public ThirdPartyLibException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Property names that extensions use to hook into the application; the strings are matched by
    /// name, so renaming a value breaks that lookup.
    /// </summary>
    public static class AppExtenderProps
    {
        /// <summary>
        /// Gets or sets modify form object
        /// </summary>
        public const string ModifyForm_PN = "ModifyForm";
        
        /// <summary>
        /// Processes one item during conversion
        /// </summary>
        public const string OnItemProcessed_PN = "OnItemProcessed";

        /// <summary>
        /// The value must stay spelled exactly as it is, since it is the name that gets looked up.
        /// </summary>
        public const string OnAllItemsCompete_PN = "OnAllItemsCompete";

        /// <summary>
        /// Handles culture change and applies new culture to all controls
        /// </summary>
        public const string OnCultureChanged_PN = "OnCultureChanged";

        /// <summary>
        /// Post conversion action
        /// </summary>
        public const string PostConvert_PN = "PostConvert";

        /// <summary>
        /// Set of buttons state, see Set in Extenders
        /// </summary>
        public const string CheckButtonsState_PN = "CheckButtonsState";

        /// <summary>
        /// SaveState
        /// </summary>
        public const string SaveState_PN = "SaveState";
    }
}
