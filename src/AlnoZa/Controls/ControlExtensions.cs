/*
 * Toggles a picture box between a hidden state whose background matches its parent and a visible
 * state with a transparent background, using thin wrappers around Control properties.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlnoZa.Controls
{
    public static class ControlExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustOnBackgroundChange(this PictureBox pictureBox, bool finalStage)
        {
            // Visibility follows finalStage directly: true shows the box and false hides it.
            pictureBox.SetVisible(finalStage);

            // Before the final stage the parent's current back colour is copied, so the box needs
            // a parent here or the lookup throws NullReferenceException.
            if (!finalStage)
                pictureBox.SetBackColor(pictureBox.GetParent().GetBackColor());
            else
                pictureBox.SetBackColor(GetTransparentColor());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(this Control e, bool m) =>
            e.Visible = m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor() =>
            Color.Transparent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(this Control e, Color m) =>
            e.BackColor = m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Control GetParent(this Control e) =>
            e.Parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBackColor(this Control e) =>
            e.BackColor;
    }
}
