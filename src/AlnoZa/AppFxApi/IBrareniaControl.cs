/*
 * Declares what a control must accept: a background bitmap and system theme-change notifications.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.AppFxApi
{
    public interface IBrareniaControl
    {
        void SetBackground(Bitmap bitmap);
        void OnSystemThemeChanged(bool visualStylesEnabled);
    }
}
