/*
 * Builds and refreshes the child controls of one download-list row. InitializeComponents creates a
 * checkbox, a progress bar, three labels, a hidden rename text box and a small percent label, and
 * adds them all to Controls; the three labels also go into Labels. UpdateItemState reads
 * item.State and sets visibility, colours and LayoutMode from it, then recomputes buttons and the
 * icon and relayouts. In rename editing, Return writes the text box into item.Title and notifies
 * owner, while Escape or leaving the box only hides it.
 */
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
    public partial class Dl2View : UserControl, ILoggable
    {
        private sealed partial class ItemRowPanel : Panel
        {
            /// <summary>
            /// Recomputes every state-dependent visual of the row from item.State. LayoutMode is
            /// set before UpdateButtonStates, and PerformLayout and Invalidate run last so layout
            /// and repaint see the settled values.
            /// </summary>
            private void UpdateItemState()
            {
                // The percent text shows only for a non-idle item outside Added, Stopped and
                // Connecting. For example, a non-idle Downloading item shows it, but a Connecting
                // one does not.
                PercentLabel.Visible = !IsItemIdle()
                    && item.State != DliItem.ItemState.Added
                    && item.State != DliItem.ItemState.Stopped
                    && item.State != DliItem.ItemState.Connecting;
                ApplyField(DliItem.FieldType.Progress);
                // Runs after the Progress field is applied, and sets the bar's visibility and fill
                // colour for the current state.
                UpdateProgressColor();
                DetailsButton.Visible = CanShowDetails();
                // The title link and the icon use the same IsTitleVisible test, so they always
                // appear or hide together.
                TitleLink2.Visible = IsTitleVisible();
                IconBox.Visible = IsTitleVisible();

                // Failed and Cancelled titles are greyed to (102, 102, 102); every other state
                // uses i4nVp4CEON. Setting VisitedLinkColor to the same value keeps a clicked link
                // from changing colour.
                Color titleColor = item.State == DliItem.ItemState.Failed || item.State == DliItem.ItemState.Cancelled
                    ? Color.FromArgb(102, 102, 102)
                    : i4nVp4CEON;
                TitleLink2.LinkColor = titleColor;
                TitleLink2.VisitedLinkColor = titleColor;

                RefreshThumbnail();

                // Maps the state to a button mode. A state not listed here leaves the previous
                // LayoutMode in place.
                switch (item.State)
                {
                    case DliItem.ItemState.Ready:
                        LayoutMode = ButtonMode.Download;
                        break;
                    case DliItem.ItemState.Added:
                        // An Added item that is already downloaded offers Play instead of
                        // Download.
                        LayoutMode = item.IsDownloaded ? ButtonMode.Play : ButtonMode.Download;
                        break;
                    case DliItem.ItemState.Connecting:
                        LayoutMode = ButtonMode.Stop;
                        break;
                    case DliItem.ItemState.Queued:
                    case DliItem.ItemState.Converting:
                        LayoutMode = ButtonMode.Stop;
                        break;
                    case DliItem.ItemState.Downloading:
                        LayoutMode = ButtonMode.Pause;
                        break;
                    case DliItem.ItemState.Processing:
                        // Processing offers Play once the file is downloaded and Pause until then.
                        LayoutMode = item.IsDownloaded ? ButtonMode.Play : ButtonMode.Pause;
                        break;
                    case DliItem.ItemState.Completed:
                        LayoutMode = ButtonMode.Play;
                        break;
                    case DliItem.ItemState.Finalizing:
                        LayoutMode = ButtonMode.Play;
                        // Finalizing is the only case that also refreshes the Status field.
                        ApplyField(DliItem.FieldType.Status);
                        break;
                    case DliItem.ItemState.Stopped:
                        LayoutMode = ButtonMode.Download;
                        break;
                    case DliItem.ItemState.Cancelled:
                        LayoutMode = ButtonMode.Download;
                        break;
                    case DliItem.ItemState.Failed:
                        LayoutMode = ButtonMode.Retry;
                        break;
                }

                UpdateButtonStates();
                UpdateIcon();
                PerformLayout();
                Invalidate();
            }

            private void UpdateProgressColor()
            {
                // The bar is visible in exactly five states: Downloading, Completed, Converting,
                // Finalizing and Processing.
                ProgressBar.Visible = item.State == DliItem.ItemState.Downloading
                    || item.State == DliItem.ItemState.Completed
                    || item.State == DliItem.ItemState.Converting
                    || item.State == DliItem.ItemState.Finalizing
                    || item.State == DliItem.ItemState.Processing;

                // Only Completed uses doneBarColor, so a visible bar in Downloading or Converting
                // is drawn with errorBarColor. Start and end colours are equal, which gives a
                // solid fill with no gradient.
                Color barColor = item.State == DliItem.ItemState.Completed ? doneBarColor : errorBarColor;
                ProgressBar.StartColor = barColor;
                ProgressBar.EndColor = barColor;
            }

            private void InitializeComponents()
            {
                // The 13x15 checkbox sits at (offsetX, labelTop), and the percent label is later
                // positioned relative to it.
                nxmiLfDNCE = new CheckBox();
                nxmiLfDNCE.Text = StringTable.GetString(2522);
                nxmiLfDNCE.Location = new Point(offsetX, labelTop);
                nxmiLfDNCE.Size = new Size(13, 15);
                nxmiLfDNCE.Click += new System.EventHandler(OnCheckClicked);
                Controls.Add(nxmiLfDNCE);

                // The bar is 191x8 and vertically centred, so with a row Height of 40 its top is
                // (40 - 8) / 2 = 16. It starts hidden at value 0 until UpdateProgressColor shows
                // it.
                ProgressBar = new AdvancedProgressBar();
                ProgressBar.BackColor = Color.Transparent;
                ProgressBar.BackgroundColor = Color.FromArgb(228, 226, 226);
                ProgressBar.ShowBorder = true;
                ProgressBar.BorderWidth = 1;
                ProgressBar.StartColor = errorBarColor;
                ProgressBar.EndColor = errorBarColor;
                ProgressBar.Filling = AdvancedProgressBar.FillingType.Normal;
                ProgressBar.ForeColor = Color.FromArgb(126, 201, 114);
                ProgressBar.Direction = AdvancedProgressBar.FillDirection.Horizontal;
                ProgressBar.Size = new Size(191, 8);
                ProgressBar.Location = new Point(rtLibffBW8, (Height - ProgressBar.Height) / 2);
                ProgressBar.TabStop = false;
                ProgressBar.Value = 0;
                ProgressBar.BorderColor = Color.FromArgb(228, 226, 226);
                ProgressBar.Shape = AdvancedProgressBar.ProgressBarShape.RoundedRectangle;
                ProgressBar.Visible = false;
                // Clicking the bar, like clicking the three labels, is routed to OnPlayClicked.
                ProgressBar.Click += new System.EventHandler(OnPlayClicked);
                Controls.Add(ProgressBar);

                nameLabel = new Label();
                nameLabel.Font = detailFont;
                nameLabel.Text = StringTable.GetString(2542);
                nameLabel.ForeColor = dimTextColor;
                nameLabel.BackColor = Color.Transparent;
                nameLabel.Visible = AreLabelsVisible();
                // The name label's vertical position is shifted up by minAlpha, and the other two
                // labels use the same offset.
                nameLabel.Location = new Point(99, 12 - minAlpha);
                nameLabel.AutoSize = true;
                nameLabel.Click += new System.EventHandler(OnPlayClicked);
                Controls.Add(nameLabel);
                // Labels collects the text labels, apart from the percent label, so they can be
                // handled as a group.
                Labels.Add(nameLabel);

                TimeLabel = new Label();
                TimeLabel.Font = hintText;
                TimeLabel.Text = StringTable.GetString(2566);
                TimeLabel.ForeColor = Color.Gray;
                TimeLabel.BackColor = Color.Transparent;
                TimeLabel.Visible = AreLabelsVisible();
                // TimeLabel and SpeedLabel are placed at the same point (540, 22 - minAlpha) and
                // overlap.
                TimeLabel.Location = new Point(540, 22 - minAlpha);
                TimeLabel.AutoSize = true;
                TimeLabel.Click += new System.EventHandler(OnPlayClicked);
                Controls.Add(TimeLabel);
                Labels.Add(TimeLabel);

                SpeedLabel = new Label();
                SpeedLabel.Font = hintText;
                SpeedLabel.Text = StringTable.GetString(2592);
                SpeedLabel.ForeColor = Color.Gray;
                SpeedLabel.BackColor = Color.Transparent;
                SpeedLabel.Visible = AreLabelsVisible();
                SpeedLabel.Location = new Point(540, 22 - minAlpha);
                SpeedLabel.AutoSize = true;
                SpeedLabel.Click += new System.EventHandler(OnPlayClicked);
                Controls.Add(SpeedLabel);
                Labels.Add(SpeedLabel);

                // The rename box is laid over nameLabel, one pixel further left and barWidth wide.
                // It stays hidden until editing starts.
                renameTextBox = new TextBox();
                renameTextBox.Visible = false;
                renameTextBox.Location = nameLabel.Location;
                renameTextBox.Left = renameTextBox.Left - 1;
                renameTextBox.Size = new Size(barWidth, renameTextBox.Height);
                // Losing focus ends editing without saving the text.
                renameTextBox.Leave += new System.EventHandler(EndRename);
                renameTextBox.KeyDown += new KeyEventHandler(HandleRenameKey);
                // Ctrl+C and Ctrl+V are intercepted at preview stage.
                renameTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(HandleClipboardKeys);
                Controls.Add(renameTextBox);

                percentLabel = new Label();
                // Placed 25 pixels right of the checkbox and 10 pixels above PercentLabel, in a
                // 6-point font.
                percentLabel.Left = nxmiLfDNCE.Left + 25;
                percentLabel.Top = PercentLabel.Top - 10;
                percentLabel.AutoSize = true;
                percentLabel.Font = new Font(fontFamilyName, 6f, FontStyle.Regular);
                percentLabel.ForeColor = Color.DimGray;
                percentLabel.BackColor = Color.Transparent;
                Controls.Add(percentLabel);
            }

            /// <summary>
            /// Marking Ctrl+V and Ctrl+C as input keys lets the text box receive them as ordinary
            /// keystrokes. Without Ctrl, and for other keys, nothing changes.
            /// </summary>
            private void HandleClipboardKeys(object sender, PreviewKeyDownEventArgs e)
            {
                if (!e.Control)
                    return;

                if (e.KeyCode == Keys.V || e.KeyCode == Keys.C)
                    e.IsInputKey = true;
            }

            private void HandleRenameKey(object sender, KeyEventArgs e)
            {
                // Return commits the rename: it stores the typed text as the title, closes the
                // editor and raises TitleChanged on owner with a null argument.
                if (e.KeyCode == Keys.Return)
                {
                    item.Title = renameTextBox.Text;
                    renameTextBox.Visible = false;
                    isEditing = false;
                    owner.RaiseItemAction(this, ListItemActionType.TitleChanged, null);
                    return;
                }

                // Escape cancels through the same path as Leave.
                if (e.KeyCode == Keys.Escape)
                    EndRename(sender, e);
            }

            /// <summary>
            /// Shared by Leave and Escape. It hides the box and clears isEditing but never writes
            /// item.Title, so the typed text is discarded.
            /// </summary>
            private void EndRename(object sender, System.EventArgs e)
            {
                renameTextBox.Visible = false;
                isEditing = false;
            }
        }
    }
}
