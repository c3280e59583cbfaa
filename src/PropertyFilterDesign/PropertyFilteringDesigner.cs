/*
 * A Windows Forms control designer that hides ten properties at design time by deleting their keys
 * from the property dictionary. Each key name comes from StringResources by a numeric argument.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms.Design;

namespace PropertyFilterDesign
{
    class PropertyFilteringDesigner : ControlDesigner
    {
        /// <summary>
        /// Runs after the base designer fills the dictionary, so removals here drop those
        /// properties from the designer's list.
        /// </summary>
        protected override void PostFilterProperties(IDictionary e)
        {
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(22));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(44));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(78));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(104));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(126));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(140));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(164));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(188));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(210));
            RemoveProperty(e, StringResources.StringResources.fvQf8nhkYW(222));
        }

        /// <summary>
        /// Casts the untyped argument back to IDictionary; anything else throws
        /// InvalidCastException.
        /// </summary>
        internal static void RemoveProperty(object e, object m)
        {
            ((IDictionary)e).Remove(m);
        }
    }
}
