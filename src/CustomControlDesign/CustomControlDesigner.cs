/*
 * Limits how the designed control can be moved and resized on the design surface, based on a
 * boolean property of the component that is looked up by name.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace CustomControlDesign
{
    internal class CustomControlDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                SelectionRules rules = base.SelectionRules;
                // The property name comes from a string resource. If the component has no such
                // property, the indexer yields null and the base rules are returned unchanged.
                PropertyDescriptor property = TypeDescriptor.GetProperties(Component)[StringResources.StringResources.GetString(8384)];
                if (property != null)
                {
                    bool value = (bool)property.GetValue(Component);
                    if (value)
                    {
                        // When true, only the top and bottom edges can be dragged, so the width
                        // stays fixed.
                        rules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
                    }
                    else
                    {
                        // When false, all four edges are sizeable.
                        rules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
                    }
                }
                return rules;
            }
        }
    }
}
