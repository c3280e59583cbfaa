/*
 * Builds display items for presets and loads them into a combo box, looking up each preset's name
 * and description in the CommonData resources and falling back to the raw text when no entry
 * exists. CreateCustomItemsList produces two-row items, and FillCustomCombo takes that list type
 * and puts the items into a combo.
 */
using System.Collections.Generic;
using System.Resources;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace AlnoZa.Controls
{
    public class GuiLib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<CustomListItem<CustomListItemRow>> CreateCustomItemsList(IList<Preset> objects)
        {
            IList<CustomListItem<CustomListItemRow>> customItems = new List<CustomListItem<CustomListItemRow>>();

            IList<CustomListItemRow> itemRows;

            ResourceManager resourceManager = new ResourceManager("AlnoZa.Resources.CommonData", typeof(CommonData).Assembly);

            string tempString;

            foreach (Preset preset in objects)
            {
                itemRows = new List<CustomListItemRow>();

                // The preset's Name is itself the resource key; a missing or empty entry leaves
                // the untranslated name as row 0.
                tempString = resourceManager.GetString(preset.Name);

                itemRows.Add(new CustomListItemRow(string.IsNullOrEmpty(tempString) ? preset.Name : tempString));

                // Row 1 repeats the same lookup-with-fallback, keyed by Description.
                tempString = resourceManager.GetString(preset.Description);

                if (string.IsNullOrEmpty(tempString)) tempString = preset.Description;

                itemRows.Add(new CustomListItemRow(tempString));

                // Each item keeps the preset alongside its rows, in input order.
                customItems.Add(new CustomListItem<CustomListItemRow>(preset, itemRows));
            }

            return customItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillCustomCombo(ComboBox combo, IList<CustomListItem<CustomListItemRow>> items)
        {
            // Clearing first makes repeated calls replace the combo's items rather than append to
            // them.
            combo.Items.Clear();
            foreach (CustomListItem<CustomListItemRow> item in items)
            {
                combo.Items.Add(item);
            }
        }
    }
}
