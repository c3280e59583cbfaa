/*
 * Lays out and refreshes one row of the Dl2View list for its item, with its state and whether it
 * is in owner.selectedItems deciding what shows. UpdateLayout places and colours the name,
 * failure, queued and status labels. RefreshThumbnail builds the size or status summary for
 * TitleLink2, then FitTextFont shrinks that label's font until its right edge is within
 * titleMaxRight. ConfigureFieldTypes applies every field type in a fixed order before refreshing
 * the state. GetStateImage and UpdateIcon choose selected or plain images, and HandleMouseDown
 * ends any rename and passes the click to the owner's selection logic.
 */
namespace AlnoZa.Controls
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using AlnoZa.Utils;
	using AlnoZa.Resources;

	using AlnoZa.Presets;
	using System.Text;
	public partial class Dl2View : UserControl, ILoggable
	{
		private sealed partial class ItemRowPanel : Panel, IDisposable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void UpdateLayout()
			{
				// Both labels are hidden before the early return, so a row that is not ready for
				// layout, or has no item, shows neither.
				SpeedLabel.Visible = false;
				TimeLabel.Visible = false;
				if (!IsLayoutReady() || item == null)
				{
					return;
				}

				bool selected = owner.selectedItems.Contains(item);
				Color backColor = selected ? Color.Transparent : defaultTextColor;

				// A Queued item with a non-null PercentLabel also passes this test, so the Queued
				// branch below is reached only when PercentLabel is null. A Failed item reaches
				// the error branch unless IsItemIdle reports true.
				bool showTitle = item.State == DliItem.ItemState.Ready ||
					item.State == DliItem.ItemState.Finished ||
					IsItemIdle() ||
					(item.State != DliItem.ItemState.Failed && PercentLabel != null);
				if (showTitle)
				{
					ConfigureLabel(nameLabel, string.IsNullOrEmpty(item.Text) ? Caption : item.Text, Font,
						new Rectangle(titleLeft, labelTop, rightEdge - titleLeft - 21, 20),
						selected ? selectedTextColor : dimTextColor, backColor);
				}
				else if (item.State == DliItem.ItemState.Failed)
				{
					ConfigureLabelAt(TimeLabel, item.ErrorText, Font, new Point(titleLeft, detailTop + 21),
						item.IsError ? errorColor : inactiveColor, Color.Transparent);
				}
				else if (item.State == DliItem.ItemState.Queued)
				{
					string text = Strings.GetString(Strings.Queued, true);
					SizeF size = GetGraphics().MeasureString(text, Icon);
					// Right-aligns the text and centres it vertically. For example, Width 300,
					// text width 50 and rightMargin 10 give x = 240; Height 40 and text height 14
					// give y = 13.
					Point location = new Point(Width - (int)size.Width - rightMargin, (Height - (int)size.Height) / 2);
					ConfigureLabelAt(SpeedLabel, text, Icon, location, pendingTextColor, Color.Transparent);
				}

				// Whenever this is true, showTitle was also true, so nameLabel is configured twice
				// and this second call wins. It moves the name to progressLeft on the detail row.
				bool showProgress = item.State != DliItem.ItemState.Ready &&
					item.State != DliItem.ItemState.Failed &&
					item.State != DliItem.ItemState.Finished &&
					!IsItemIdle() &&
					PercentLabel != null;
				if (showProgress)
				{
					ConfigureLabel(nameLabel, item.Text, Font,
						new Rectangle(progressLeft, detailTop, rightEdge - progressLeft - 23, 20),
						item.State == DliItem.ItemState.Queued ? pendingTextColor : selected ? selectedTextColor : dimTextColor,
						backColor);
				}
				else if (item.State == DliItem.ItemState.Failed)
				{
					ConfigureLabel(nameLabel, Caption, Font,
						new Rectangle(titleLeft, detailTop, rightEdge - titleLeft - 1, 20),
						selected ? selectedTextColor : dimTextColor, Color.Transparent);
				}

				// The status line is drawn only under a visible progress bar, 3 pixels below its
				// bottom edge, and never for empty text.
				if (!ProgressBar.Visible || string.IsNullOrEmpty(GetStatusText()))
				{
					return;
				}
				ConfigureLabelAt(SpeedLabel, GetStatusText(), Icon,
					new Point(ProgressBar.Left, ProgressBar.Top + ProgressBar.Height + 3),
					detailTextColor, Color.Transparent);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsActiveState(DliItem.ItemState state)
			{
				// Paused counts as active here, so a paused item also keeps TitleLink2 disabled
				// unless its size is known.
				return state == DliItem.ItemState.Downloading ||
					state == DliItem.ItemState.Verifying ||
					state == DliItem.ItemState.Converting ||
					state == DliItem.ItemState.Uploading ||
					state == DliItem.ItemState.Paused;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void RefreshThumbnail()
			{
				bool sizeKnown = false;
				StringBuilder sb = new StringBuilder();
				if (item != null)
				{
					sizeKnown = item.IsSizeKnown;
					bool infoReady = item.Info != null && (item.Info as DliItemInfo).IsReady;
					// Because && binds tighter than ||, a known size alone enables the link.
					// Otherwise the info must be ready and the item must not be active, Skipped or
					// Queued.
					TitleLink2.Enabled = sizeKnown ||
						infoReady && !IsActiveState(item.State) &&
						item.State != DliItem.ItemState.Skipped &&
						item.State != DliItem.ItemState.Queued;

					Image img = null;
					// A failure while swapping the icon is logged with both images and the
					// exception, and is not thrown on. The text below is still built.
					try
					{
						img = sizeKnown ? Images.InfoIcon : Images.NoInfoIcon;
						if (IconBox.Image != img)
						{
							IconBox.Image = img;
						}
					}
					catch (Exception ex)
					{
						Log.LogDebugInfo(Dl2View.logSource, string.Format("iconImageTag = {0}", IconBox.Image == null ? "<null>" : IconBox.Image.ToString()));
						Log.LogDebugInfo(Dl2View.logSource, string.Format("img = {0}", img == null ? "<null>" : img.ToString()));
						Log.LogDebugInfo(Dl2View.logSource, string.Format("exception {0}", ex.ToString()));
					}

					if (sizeKnown)
					{
						// A partial transfer shows downloaded and total sizes, while a complete
						// one shows only the total.
						if (item.DownloadedSize != item.TotalSize)
						{
							sb.AppendFormat(StringResources.StringResources.GetString(2976),
								Strings.SizeCaption, item.DownloadedSize, item.TotalSize, Strings.SizeUnit);
						}
						else
						{
							sb.AppendFormat(StringResources.StringResources.GetString(2948),
								Strings.SizeCaption, item.TotalSize, Strings.SizeUnit);
						}
						if (!string.IsNullOrEmpty(item.Details))
						{
							sb.AppendFormat(StringResources.StringResources.GetString(3018), item.Details);
						}
					}
					else
					{
						sb.AppendFormat(StringResources.StringResources.GetString(3032), Strings.StatusCaption, item.StatusMessage);
					}
				}
				// With no item the builder is still empty, so the label is cleared.
				TitleLink2.Text = sb.ToString();
				// Keeps any '&' in sizes, details or status text from being read as a mnemonic
				// prefix.
				TitleLink2.UseMnemonic = false;
				// Runs after the new text is set, since the text decides how far the label
				// reaches.
				FitTextFont();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void FitTextFont()
			{
				int right = TitleLink2.Left + TitleLink2.Width;
				// Shrinks the font one point at a time until the right edge fits within
				// titleMaxRight; the 1-point floor ends the loop even if the text never fits. Each
				// font made here is freed once replaced; the first one is the template's.
				Font templateFont = TitleLink2.Font;
				while (right > titleMaxRight && TitleLink2.Font.Size > 1f)
				{
					Font old = TitleLink2.Font;
					TitleLink2.Font = new Font(TitleLink2.Font.FontFamily, TitleLink2.Font.Size - 1f);
					if (old != templateFont)
						old.Dispose();
					TitleLink2.Refresh();
					right = TitleLink2.Left + TitleLink2.Width;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ConfigureFieldTypes()
			{
				ApplyField(DliItem.FieldType.Title);
				ApplyField(DliItem.FieldType.Thumbnail);
				ApplyField(DliItem.FieldType.Icon);
				ApplyField(DliItem.FieldType.Progress);
				ApplyField(DliItem.FieldType.Percent);
				ApplyField(DliItem.FieldType.Time);
				ApplyField(DliItem.FieldType.Speed);
				ApplyField(DliItem.FieldType.Status);
				ApplyField(DliItem.FieldType.Size);
				ApplyField(DliItem.FieldType.Format);
				ApplyField(DliItem.FieldType.Link);
				// Every field is applied first. The state refresh is skipped while the item is
				// Checking. The item must be non-null here.
				if (item.State != DliItem.ItemState.Checking)
				{
					UpdateItemState();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private Image GetStateImage()
			{
				bool selected;
				switch (item.State)
				{
				// Finished uses the same images as Ready. States other than these three get no
				// image.
				case DliItem.ItemState.Ready:
				case DliItem.ItemState.Finished:
					selected = owner.selectedItems.Contains(item);
					return selected ? Images.ReadySelected : Images.Ready;
				case DliItem.ItemState.Paused:
					selected = owner.selectedItems.Contains(item);
					return selected ? Images.PausedSelected : Images.Paused;
				default:
					return null;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void UpdateIcon()
			{
				// The icon shows only for a Video item in the Ready state. Its image is chosen
				// only when it is visible.
				iconBox.Visible = item.Kind == DliItem.ItemKind.Video && item.State == DliItem.ItemState.Ready;
				if (!iconBox.Visible)
				{
					return;
				}
				bool selected = owner.selectedItems.Contains(item);
				iconBox.Image = selected ? Images.VideoIconSelected : Images.VideoIcon;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void HandleMouseDown(object sender, MouseEventArgs e)
			{
				EndRename(sender, null);
				bool bshift = (ModifierKeys & Keys.Shift) != 0;
				EndRename(sender, null);

				// Right-clicking an item that is already selected sets the shift flag, so the
				// click goes to SelectItem as a shift-click.
				if (e.Button == MouseButtons.Right && owner.selectedItems.Contains(item))
				{
					bshift = true;
				}
				owner.SelectItem(this, bshift, (ModifierKeys & Keys.Control) != 0, e);

				Panel p = sender as Panel;
				// Focus is taken only when the event came from a Panel.
				if (p != null)
				{
					Focus();
				}
			}
		}
	}
}
