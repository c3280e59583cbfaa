/*
 * Tests library parts used outside the main window: a download list's row buttons, a dialog that
 * picks an entry by index, and the mapping between download formats and extensions. Find searches
 * a control tree depth-first and returns the first control with the given name, or null.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlnoZa.BRARENIAVideoDownloader_TYPES;
using AlnoZa.Controls;
using AlnoZa.MediaDownloaderEngine;
using AlnoZa.Utils;
using FreeYouTubeToDVDConverter;
using Xunit;

namespace FreeVideoToApp.Tests
{
	public class LibraryTests
	{
		private static Control Find(Control parent, string name)
		{
			// Each child is either the match or the result of searching its own children, and
			// FirstOrDefault keeps the first non-null in child order.
			return parent.Controls.Cast<Control>().Select(c => c.Name == name ? c : Find(c, name)).FirstOrDefault(c => c != null);
		}

		[Fact]
		public void DownloadListRowsRaiseTheirButtonsActionsAndFollowTheirItems()
		{
			Ui.Run(() =>
			{
				using (Form host = new Form())
				{
					DownloadList list = new DownloadList { ItemHeight = 60, RowHeight = 60 };
					host.Controls.Add(list);
					host.Show();
					DownloadList.RowActionEventArgs action = null;
					list.RowAction += (s, e) => action = e;
					DownloadListItem item = new DownloadListItem { Kind = DownloadListItem.ItemKind.Multiple, Title = "Playlist", VideoCount = 5, CheckedVideoCount = 3 };
					list.Items.Add(item);
					Assert.Equal(1, list.Items.Count);

					Control remove = Find(list, "removeButton");
					// Control.OnClick is protected, so it is invoked by reflection to raise the
					// click on a control of any type.
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(remove, new object[] { EventArgs.Empty });
					Assert.Equal(ListItemActionType.RemoveButtonClicked, action.ActionType);
					Assert.Same(item, action.Item);

					IconButton format = (IconButton)Find(list, "formatButton");
					// With 3 of 5 videos checked, the text gives both counts; once all 5 are
					// checked, it gives only the total. The text follows the item's changes with
					// no refresh call.
					Assert.Equal("Playlist: 3 of 5 videos", format.ButtonText);
					item.CheckedVideoCount = 5;
					Assert.Equal("Playlist: 5 videos", format.ButtonText);
					item.State = DownloadListItem.ItemState.Completed;
					Assert.Equal(System.Drawing.Color.Gray, format.ForeColor);
				}
			});
		}

		[Fact]
		public void LaunchBurnerStartsAtItsIndexAndReturnsTheChosenOne()
		{
			Ui.Run(() =>
			{
				using (LaunchBurner dialog = new LaunchBurner { Index = 1 })
				{
					bool preselected = false;
					Ui.OnModal(form =>
					{
						preselected = ((RadioButton)form.Controls["radioButton2"]).Checked;
						((RadioButton)form.Controls["radioButton3"]).Checked = true;
						((Button)Find(form, "button2")).PerformClick();
					});
					// ShowDialog blocks until the armed handler clicks button2, which must close
					// with OK. Index 1 selects radioButton2, and choosing radioButton3 returns
					// Index 2.
					Assert.Equal(DialogResult.OK, dialog.ShowDialog());
					Assert.True(preselected);
					Assert.Equal(2, dialog.Index);
				}
			});
		}

		[Fact]
		public void DownloadFormatsMapToExtensionsBothWays()
		{
			Assert.Equal(".flv", Helpers.GetExtByFormat(WebMediaFormatType.FLV));
			Assert.Equal(WebMediaFormatType.MP4_H264, Helpers.GetFormatByExt(".mp4"));
			Assert.Equal(WebMediaFormatType.Unknown, Helpers.GuessFormatByExt(".xyz"));
		}
	}
}
