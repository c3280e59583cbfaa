/*
 * Paints one item row of the owning list and handles clicks on it. Clicks on the name start an
 * inline rename, and other clicks change the owner's selection. DrawItem reads the owner's
 * selection, busy flag and item order on every paint. It then draws text chosen by the item's
 * state, with status lines built by GetStatusText. The isEditing flag, set by HandleItemClick,
 * stops the painted name from being drawn under the rename box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.NET;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
  public partial class Dl2View : UserControl, ILoggable
  {
    #region Class Impl.
    private sealed partial class ItemRowPanel : Panel, IDisposable
    {
      #region Methods

      /// <summary>
      /// Sizes the rename box to the name label's current width and fills both with the item's
      /// name. It then sets isEditing, so DrawItem stops drawing the detail name. Focus comes last,
      /// after the box has been made visible.
      /// </summary>
      private void HandleItemClick()
      {
          var dli = (DliItem)item;
          var name = (Control)nameLabel;
          var edit = (Control)renameTextBox;

          name.Text = dli.Name;
          edit.Width = name.Width;
          edit.Text = dli.Name;
          edit.Visible = true;
          isEditing = true;
          edit.Focus();
      }

      /// <summary>
      /// Rename starts only when the owner is not busy, the item is NONSTARTED and the press falls
      /// inside a rectangle at detailLeft/detailTop with the name label's size. Any other press
      /// goes to the owner's selection, along with whether Ctrl is held.
      /// </summary>
      private void OnItemMouseDown(object sender, MouseEventArgs m)
      {
          var view = (Dl2View)owner;
          var name = (Control)nameLabel;
          Rectangle nameRect = new Rectangle(detailLeft, detailTop, name.Width, name.Height);

          if (!view.IsBusy && ((DliItem)item).State == DliItem.ItemState.NONSTARTED
              && nameRect.Contains(m.Location))
          {
              HandleItemClick();
              return;
          }

          view.SelectItemPanel(this, (ModifierKeys & Keys.Control) != 0);
      }

      /// <summary>
      /// Label properties are assigned only while SFaOkBk3vH() returns true. Visibility follows the
      /// same result, so when it is false the label is hidden and keeps its earlier values.
      /// DrawItem paints text itself only in that false case.
      /// </summary>
      private void ConfigureLabel(System.Windows.Forms.Label lbl, string t, Font f, Rectangle r,
          Color c1, Color c2)
      {
          if (SFaOkBk3vH())
          {
              lbl.Font = f;
              lbl.Text = t;
              lbl.Location = new Point(r.X, r.Y);
              lbl.ForeColor = c1;
              lbl.BackColor = c2;
          }
          lbl.Visible = SFaOkBk3vH();
      }

      /// <summary>
      /// Behaves like ConfigureLabel, but takes the location as a point instead of a rectangle's
      /// corner.
      /// </summary>
      private void ConfigureLabelAt(System.Windows.Forms.Label lbl, string t, Font f, Point p,
          Color c1, Color c2)
      {
          if (SFaOkBk3vH())
          {
              lbl.Font = f;
              lbl.Text = t;
              lbl.Location = p;
              lbl.ForeColor = c1;
              lbl.BackColor = c2;
          }
          lbl.Visible = SFaOkBk3vH();
      }

      /// <summary>
      /// The busy and normal check images are loaded lazily into separate fields and reused on
      /// later paints. A false argument always yields null.
      /// </summary>
      Image GetCheckImage(bool isPrimary)
      {
        if (((Dl2View)owner).IsBusy)
        {
          if (cachedImage == null)
            cachedImage = Images.ItemCheckBusy;
          return isPrimary ? (Image)cachedImage : null;
        }

        if (checkImage == null)
          checkImage = Images.ItemCheck;
        return isPrimary ? (Image)checkImage : null;
      }

      private void DrawItem(object Sender, PaintEventArgs paintArgs)
      {
          Graphics g;

          #region paint
          g = paintArgs.Graphics;
          // Nearest-neighbour interpolation applies to the images drawn below.
          g.InterpolationMode = InterpolationMode.NearestNeighbor;

          var view = (Dl2View)owner;
          var dli = (DliItem)item;
          ((Control)percentLabel).Text = (dli.Info as DliItemInfo).Percent.ToString();

          try
          {
              // The owner's selection is read on every paint, so the row reflects the current
              // selection each time it is drawn.
              bool selected = view.SelectedItems.Contains(dli);
              // The row's position in the owner's Items list decides which separators are drawn.
              int idx = view.Items.IndexOf(dli);
              // A bottom separator is drawn only for an unselected row while the owner is idle,
              // and not when the row just below is selected. For example, with this row at index 3
              // and a selected item at index 4, 4 - 1 equals 3, so the line is dropped.
              bool bottomLine = !selected && !view.IsBusy;
              if (bottomLine)
              {
                  foreach (DliItem selItem in view.SelectedItems)
                  {
                      int selIdx = view.Items.IndexOf(selItem);
                      if (idx == selIdx - 1)
                      {
                          bottomLine = false;
                          break;
                      }
                  }
              }

              if (selected)
                  g.DrawImage(GetCheckImage(true), 0, 0);

              if (ItemInfo != null)
              {
                  // The selected row shows ItemData and others show ItemInfo, placed at rightEdge
                  // - 4. The vertical position is always centred on ItemInfo's height: with Height
                  // 40 and a 16 px image, y is (40 - 16) / 2 = 12.
                  g.DrawImage((Image)(selected ? ItemData : ItemInfo), rightEdge - 4,
                      (Height - ((Image)ItemInfo).Height) / 2);
              }

              g.TextRenderingHint = TextRenderingHint.SystemDefault;

              bool showDetail = false;
              // Text is painted here only when SFaOkBk3vH() is false, the case in which
              // ConfigureLabel hides its labels.
              if (!SFaOkBk3vH())
              {
                  var progress = (System.Windows.Forms.ProgressBar)ProgressBar;

                  // name
                  if (dli.State == DliItem.ItemState.COMPLETE || dli.State == DliItem.ItemState.STOPPED || IsItemIdle())
                  {
                      // An empty name falls back to Caption, drawn in selectedFont and
                      // dimTextColor. The rectangle stops 21 px before the progress bar, and
                      // EndEllipsis trims longer text.
                      TextRenderer.DrawText(g, String.IsNullOrEmpty(dli.Name) ? (string)Caption : dli.Name,
                          String.IsNullOrEmpty(dli.Name) ? (Font)selectedFont : (Font)detailFont,
                          new Rectangle(titleLeft, labelTop, progress.Left - titleLeft - 21, 20),
                          String.IsNullOrEmpty(dli.Name) ? dimTextColor : disabledColor, Color.Transparent,
                          TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                  }
                  else if (dli.State == DliItem.ItemState.ERROR)
                  {
                      // The error message sits 21 px below detailTop, in errorColor only when
                      // HasError is set.
                      TextRenderer.DrawText(g, dli.ErrorMessage, Font, new Point(titleLeft, detailTop + 21),
                          dli.HasError ? errorColor : inactiveColor, Color.Transparent, TextFormatFlags.NoPrefix);
                  }
                  else if (dli.State == DliItem.ItemState.PENDING)
                  {
                      string pendingText = Links.GetText(Links.PENDING, true);
                      SizeF textSize = g.MeasureString(pendingText, (Font)Icon);
                      // Right-aligns the pending text against rightMargin and centres it
                      // vertically. With Width 400, a measured width of 60.4 cast to 60 and
                      // rightMargin 10, x is 330.
                      Point textPos = new Point(Width - (int)textSize.Width - rightMargin, (Height - (int)textSize.Height) / 2);
                      TextRenderer.DrawText(g, pendingText, (Font)Icon, textPos, pendingTextColor, Color.Transparent,
                          TextFormatFlags.NoPrefix);
                  }

                  // The detail name applies to active states only, and only when PercentLabel
                  // exists. While the rename box is open, it is skipped so the box covers the row
                  // alone.
                  showDetail = dli.State != DliItem.ItemState.COMPLETE && dli.State != DliItem.ItemState.ERROR &&
                      dli.State != DliItem.ItemState.STOPPED && !IsItemIdle() && PercentLabel != null;
                  if (showDetail && !isEditing)
                  {
                      TextRenderer.DrawText(g, dli.Name, (Font)detailFont,
                          new Rectangle(detailLeft, detailTop, progress.Left - detailLeft - 23, 20),
                          dli.State == DliItem.ItemState.PENDING ? pendingTextColor : disabledColor, Color.Transparent,
                          TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                  }
                  else if (dli.State == DliItem.ItemState.ERROR)
                  {
                      TextRenderer.DrawText(g, (string)Caption, Font,
                          new Rectangle(titleLeft, detailTop, rightEdge - titleLeft - 1, 20),
                          selected ? selectedTextColor : dimTextColor, Color.Transparent,
                          TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                  }

                  // GetStatusText is rebuilt on each call. Here it is drawn 3 px below the
                  // progress bar's bottom edge.
                  if (progress.Visible && !String.IsNullOrEmpty(GetStatusText()))
                  {
                      TextRenderer.DrawText(g, GetStatusText(), (Font)Icon,
                          new Point(progress.Left, progress.Top + progress.Height + 3),
                          detailTextColor, Color.Transparent, TextFormatFlags.NoPrefix);
                  }

                  if (dli.State == DliItem.ItemState.COMPLETE && dli.HasStatus && !String.IsNullOrEmpty(GetStatusText()))
                  {
                      // Completed items with a status get the text centred vertically. VIDEO items
                      // shift right by the icon box width plus 10 px.
                      int myPosY = (Height - (int)g.MeasureString(GetStatusText(), (Font)Icon).Height) / 2;
                      TextRenderer.DrawText(g, GetStatusText(), (Font)Icon,
                          new Point(dli.Kind == DliItem.ItemKind.VIDEO ? rtLibffBW8 + ((Control)iconBox).Width + 10 : rtLibffBW8, myPosY),
                          detailTextColor, Color.Transparent, TextFormatFlags.NoPrefix);
                  }

                  if (dli.State == DliItem.ItemState.COMPLETE || dli.State == DliItem.ItemState.STOPPED)
                  {
                      TextRenderer.DrawText(g, GetStatusText2(), (Font)Icon, new Point(rtLibffBW8, labelLocation.Y),
                          selected ? selectedTextColor : dimTextColor, Color.Transparent, TextFormatFlags.NoPrefix);
                  }
              }

              if (bottomLine)
              {
                  // Separators use Height - 1 for the bottom edge. Only the first row (idx 0) also
                  // gets a top line.
                  g.DrawLine(SystemPens.ControlLight, 0, Height - 1, Width, Height - 1);
              }

              if (idx == 0 && !selected && !view.IsBusy)
              {
                  g.DrawLine(SystemPens.ControlLight, 0, 0, Width, 0);
              }

              if (F5COOAwklP() && AxJinFhEkk())
              {
                  // The focus rectangle starts 4 px in from the left and 1 px down from the top.
                  ControlPaint.DrawFocusRectangle(g, new Rectangle(new Point(4, 1), new Size(Width - 4, Height - 1)));
              }
          }
          catch { }
        #endregion paint
      }

      private string GetStatusText()
      {
          var dli = (DliItem)item;
          var progress = (System.Windows.Forms.ProgressBar)ProgressBar;
          String res = "";

          // Picks the base phrase from the state. STOPPED, NONSTARTED and unlisted states give an
          // empty string, which is returned unchanged just below.
          switch (dli.State)
          {
            case DliItem.ItemState.STOPPED:
            case DliItem.ItemState.NONSTARTED:
              res = "";
              break;

            case DliItem.ItemState.COMPLETE:
              res = Links.COMPLETE;
              break;

            case DliItem.ItemState.UPLOAD:
              res = Links.UPLOADING;
              break;

            case DliItem.ItemState.INITIALIZING:
              res = Links.INITIALIZING;
              break;

            case DliItem.ItemState.TRANSFORM:
              res = Links.CONVERTING;
              break;

            case DliItem.ItemState.UPDATING:
              res = Links.UPDATING;
              break;

            case DliItem.ItemState.DOWNLOAD:
              res = Links.DOWNLOADING;
              break;

            default:
              res = "";
              break;
          }

          if (String.IsNullOrEmpty(res))
            return res;

          // The upload format runs only for progress strictly between 0 and 100. It passes
          // progress, duration and speed but not the base phrase.
          if (dli.State == DliItem.ItemState.UPLOAD && dli.Progress > 0f && dli.Progress < 100f)
          {
            res = String.Format(StringResources.StringResources.fvQf8nhkYW(3052), dli.Progress,
              FormatDuration(GetProgressPercent()), FormatSize(GetSpeedKbps()));
          }
          else if (dli.State == DliItem.ItemState.TRANSFORM)
          {
            // TRANSFORM includes a duration only for progress in [1, 100). Otherwise it shows the
            // phrase with the raw progress.
            if (dli.Progress < 100f && dli.Progress >= 1f)
              res = String.Format(StringResources.StringResources.fvQf8nhkYW(3122), res, dli.Progress,
                FormatDuration(GetProgressPercent()));
            else
              res = String.Format(StringResources.StringResources.fvQf8nhkYW(3094), res, dli.Progress);
          }
          else if (dli.State == DliItem.ItemState.DOWNLOAD)
          {
            // DOWNLOAD uses the detailed format only for progress strictly between 1 and 100, with
            // the value truncated, so 42.7 shows as 42. Exactly 1.0 or 100 falls to the shorter
            // format.
            if (dli.Progress < 100f && dli.Progress > 1f)
              res = String.Format(StringResources.StringResources.fvQf8nhkYW(3186),
                dli.Progress > 0f && dli.Progress < 1f ? 1 : (int)dli.Progress,
                FormatDuration(GetProgressPercent()), FormatSize(GetSpeedKbps()));
            else
              res = String.Format(StringResources.StringResources.fvQf8nhkYW(3164), res, (int)dli.Progress);
          }
          else if (dli.State == DliItem.ItemState.COMPLETE && progress.Value > 0)
          {
            // COMPLETE appends the progress bar's value only when that value is above zero.
            res = String.Format(StringResources.StringResources.fvQf8nhkYW(3222), res, progress.Value);
          }

          return res;
      }

      #endregion
    }

    #endregion
  }
}
