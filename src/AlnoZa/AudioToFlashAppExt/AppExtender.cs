/*
 * Adds to the app extender a DoAction that takes the action's name, turns it into a Defs.ACT value
 * and passes it to the DoAction that takes that value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.FlashHtmlGenerator;
using AlnoZa.HtmlSWFGenerator;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.AudioToFlashAppExt
{
    public partial class AppExtender : IAppExtender
    {
        #region Static fields

        private static readonly string FLVHeightPropName = "FLV_HEIGHT";

        #endregion

        #region IAppExtender Members

        public object DoAction(string action, Form form, object obj1, object obj2)
        {
            // Enum.Parse matches names case-sensitively and throws ArgumentException for a name
            // that is not an ACT member.
            return DoAction(Defs.StringToAction(action), form, obj1, obj2);
        }

        #endregion
    }
}
