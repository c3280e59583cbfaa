/*
 * Works out a row's live status figures (speed, estimated time left, status text) and turns the
 * row's button and link clicks into action callbacks to the owner delegate. Speed and time left
 * both come from the item's start time, its Progress percentage and the current clock. For a
 * waiting playlist, speed comes from the first checked sub-item that is downloading. GetSpeedKbps
 * stores each result in speedKbps and falls back to it when there is no such sub-item. Most click
 * handlers first run HandleMouseDown with a synthetic single left click, then report an action
 * type.
 */
using System;

using System.Windows.Forms;

using AlnoZa.AppFxApi;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
	public partial class Dl2View : UserControl, ILoggable
	{
		private sealed partial class ItemRowPanel : Panel
		{
			/// <summary>
			/// Bytes done (FileSize times Progress/100) divided by elapsed seconds, then by 1024.
			/// For example, FileSize 2,048,000 at Progress 50 after 10 s gives 1,024,000 / 10 /
			/// 1024 = 100. Zero elapsed seconds gives an infinite or NaN double rather than an
			/// exception.
			/// </summary>
			private double GetSpeedKbps()
			{
				double result = 0d;

				DliItem current;

				if (item.IsPlaylist)
					current = FindCheckedSubItem();
				else
					current = item;

				// A waiting playlist with no downloading checked sub-item reports the last
				// computed speed instead.
				if (current == null)
					return speedKbps;

				TimeSpan elapsed = DateTime.Now - (current.ItemInfo as DliItemInfo).StartTime;

				double s = elapsed.TotalSeconds;

				double f = (float)(current.ItemInfo as DliItemInfo).FileSize * current.Progress / 100f;

				result = f / s / 1024.0;

				speedKbps = result;

				return result;
			}

			/// <summary>
			/// Returns null unless the item is a playlist in the Waiting state; otherwise the first
			/// Downloading entry in CheckedSubItems order wins.
			/// </summary>
			private DliItem FindCheckedSubItem()
			{
				DliItem result = null;

				if (!item.IsPlaylist)
					return null;

				if (item.State != DliItem.ItemState.Waiting)
					return null;

				foreach (DliItem subItem in (item.ItemInfo as DliItemInfo).CheckedSubItems)
				{
					if (subItem.State == DliItem.ItemState.Downloading)
					{
						result = subItem;
						break;
					}
				}

				return result;
			}

			#region AppFx

			private string FormatSize(double val)
			{
				// Values above 1000 are divided by 1024 and use a different format string; for
				// example, 1500 is shown as about 1.46.
				if (val > 1000.0)
					return string.Format(StringTable.GetString(3274), val / 1024.0);

				return string.Format(StringTable.GetString(3244), val);
			}

			#endregion

			/// <summary>
			/// Returns estimated seconds remaining, not a percentage. For example, 30 s elapsed at
			/// Progress 25 gives 30*100/25 - 30 = 90. Progress 0 yields infinity.
			/// </summary>
			private double GetProgressPercent()
			{
				double result;

				DliItemInfo inf = item.ItemInfo as DliItemInfo;

				DateTime start;
				// Downloading and waiting items are timed from StartTime, all other states from
				// Date.
				if (item.State == DliItem.ItemState.Downloading || item.State == DliItem.ItemState.Waiting)
					start = inf.StartTime;
				else
					start = inf.Date;

				TimeSpan elapsed = DateTime.Now - start;

				double elapsedSec = elapsed.TotalSeconds;

				double _remain = (elapsedSec * 100.0 / item.Progress) - elapsedSec;

				result = _remain;

				return result;
			}

			#region AppFx

			private string FormatDuration(double _remain)
			{
				TimeSpan remain;

				string result = "";

				try
				{
					// FromSeconds throws on NaN, infinite or out-of-range values, such as the
					// infinity from zero progress; these are logged and produce an empty string.
					remain = TimeSpan.FromSeconds(_remain);
				}
				catch (Exception except)
				{
					_Logger.Log(StringTable.GetString(3304) + except.ToString());
					return "";
				}
				// Any whole day hides the smaller units. Otherwise hours and minutes are joined,
				// and seconds appear only when both are zero. For example, 3725 s gives 1 hour
				// plus 2 minutes, and 45 s gives seconds only.
				if (remain.Days > 0)
					return remain.Days.ToString() + StringTable.GetString(3366);
				if (remain.Hours > 0)
				{
					result += remain.Hours.ToString() + StringTable.GetString(3374);
				}
				if (remain.Minutes > 0)
				{
					if (!string.IsNullOrEmpty(result))
					{
						result += StringTable.GetString(3380) + remain.Minutes.ToString() + StringTable.GetString(3386);
					}
					else
					{
						result += remain.Minutes.ToString() + StringTable.GetString(3392);
					}
				}
				if (string.IsNullOrEmpty(result))
				{
					return remain.Seconds.ToString() + StringTable.GetString(3400);
				}

				return result;
			}

			#endregion

			private bool IsItemIdle()
			{
				if (item.ItemInfo == null)
					return true;

				// True when item info exists, is not empty and the item has not failed; missing
				// info also counts as true.
				return !(item.ItemInfo as DliItemInfo).IsEmpty
					&& item.State != DliItem.ItemState.Failed;
			}

			private string GetStatusText2()
			{
				switch (item.State)
				{
					// These states show no status line; Failed shows only its own text, without a
					// time span.
					case DliItem.ItemState.Ready:
					case DliItem.ItemState.Queued:
					case DliItem.ItemState.Cancelled:
						return "";
					case DliItem.ItemState.Waiting:
						return WaitingStateText() + StringTable.GetString(3408) + callGetTimeSpanFromNow(item);
					case DliItem.ItemState.Completed:
						return CompletedStateText() + StringTable.GetString(3414) + callGetTimeSpanFromNow(item);
					case DliItem.ItemState.Paused:
						return PausedStateText() + StringTable.GetString(3422) + callGetTimeSpanFromNow(item);
					case DliItem.ItemState.Failed:
						return FailedStateText();
					default:
						return callGetTimeSpanFromNow(item);
				}
			}

			private void OnCheckClicked(object sender, EventArgs e)
			{
				owner(this, ListItemActionType.CheckClicked, nxmiLfDNCE.Checked);
			}

			private void OnPlayClicked(object sender, EventArgs e)
			{
				HandleMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}

			private void OnStartPauseClicked(object sender, EventArgs e)
			{
				ListItemActionType action;

				HandleMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				// Stays PauseButtonClicked when LayoutMode matches none of the cases below.
				action = ListItemActionType.PauseButtonClicked;

				switch (LayoutMode)
				{
					case ButtonMode.Convert:
						{
							// Only a Ready item gets a first conversion; any other state asks for
							// reconversion.
							if (item.State == DliItem.ItemState.Ready)
							{
								action = ListItemActionType.ConvertButtonClicked;
							}
							else
							{
								action = ListItemActionType.ReconvertButtonClicked;
							}
						}
						break;
					case ButtonMode.Start:
						{
							action = ListItemActionType.StartButtonClicked;
						}
						break;
					case ButtonMode.Pause:
						{
							action = ListItemActionType.PauseButtonClicked;
						}
						break;
					case ButtonMode.Retry:
						{
							if (item.IsPlaylist)
							{
								action = ListItemActionType.RetryPlaylistClicked;
							}
							else
							{
								action = ListItemActionType.RetryButtonClicked;
							}
						}
						break;
				}
				owner(this, action, null);
			}

			private void OnRemoveClicked(object sender, EventArgs e)
			{
				// The row is hidden before the owner handles the removal.
				PauseWatchersUpdate(false);

				Hide();

				owner(this, ListItemActionType.RemoveButtonClicked, null);
			}

			private void OnFormatClicked(object sender, EventArgs e)
			{
				HandleMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				owner(this, ListItemActionType.FormatButtonClicked, null);
			}

			private void OnOutputFolderClicked(object sender, EventArgs e)
			{
				HandleMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				owner(this, ListItemActionType.OutputFolderButtonClicked, null);

				// Resetting LinkVisited keeps the link from staying styled as visited after the
				// click.
				TitleLink.LinkVisited = false;
			}

			private void OnLearnMoreClicked(object sender, EventArgs e)
			{
				HandleMouseDown(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				owner(this, ListItemActionType.LearnMoreButtonClicked, null);
				DetailLink.LinkVisited = false;
			}

			// update buttons to reflect item state
			private void UpdateButtonStates()
			{
				// Each link may be null, so it is checked first; the detail link shows only for
				// Failed and the title link only for Expired.
				if (DetailLink != null)
				{
					DetailLink.Visible = item.State == DliItem.ItemState.Failed;
				}
				if (TitleLink != null)
				{
					TitleLink.Visible = item.State == DliItem.ItemState.Expired;
				}
			}
		}
	}
}
