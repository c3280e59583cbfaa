/*
 * This code is the part of the row panel inside Dl2View that binds one DliItem to the row and
 * draws it. PaintItem moves the field-update and refresh subscriptions from the previous item to
 * the new one. It then shows the item's text either through the row's labels or by drawing onto a
 * Graphics, and finally reapplies field types and invalidates the row. OnFieldUpdated sends each
 * later field change to ApplyField, and LayoutMode restyles DetailsButton for each button mode. A
 * static constructor builds the shared fonts and colors, and small static helpers cast an object
 * argument and call one Control member on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
	public partial class Dl2View : UserControl, ILoggable
	{
		private sealed partial class ItemRowPanel : Panel, IDisposable
		{
			/// <summary>
			/// Binds newItem to the row and redraws it; a null newItem unbinds the previous item
			/// and stops after that. The previous item must be read before `item` is overwritten,
			/// so that its handlers can be removed. If the same item is passed again, it is
			/// unsubscribed and then subscribed again, which leaves it with exactly one handler of
			/// each kind.
			/// </summary>
			private void PaintItem(DliItem newItem)
			{
				// Nothing in this method sets highlighted, so every `highlighted ? ... :
				// defaultTextColor` below picks defaultTextColor.
				bool highlighted = false;
				MMUhiN8oXGOZWQyGpZN(this, newItem != null);
				if (newItem != null)
					Caption = K16iyt9x0BadnqQjsBw(GhaTTn9Sqyk6JyWam8f(newItem)) ? "" : mDdBFI97Xfh6f1EPaVm(GhaTTn9Sqyk6JyWam8f(newItem));

				DliItem previous = (DliItem)item;
				if (previous != null)
				{
					previous.FieldUpdatedEventHandler -= new EventHandler<FieldUpdatedEventArgs>(OnFieldUpdated);
					mbaa0aEpJiiZ70tuwag(previous, new EventHandler(HandleRefresh));
					GetItemState(previous);
				}

				Graphics graphics = DaVO3nkvKd();
				item = newItem;
				if (newItem == null)
					return;

				((DliItem)item).FieldUpdatedEventHandler += new EventHandler<FieldUpdatedEventArgs>(OnFieldUpdated);
				aeZq7q8dZBvN8NfYPBR(item, new EventHandler(HandleRefresh));

				// This choice selects between configuring the nameLabel and SpeedLabel controls
				// and drawing the same text directly with EndEllipsis truncation.
				if (SFaOkBk3vH())
				{
					// The text color falls through three cases: Broken gives pendingTextColor,
					// otherwise a selected item gives selectedTextColor, and anything else gives
					// dimTextColor. For example, with rightEdge 400 and detailLeft 50, the label
					// width is 400 - 50 - 23 = 327.
					ConfigureLabel((Label)nameLabel, (string)Eo0FE3QGl5sLN03R0co(newItem), (Font)krnHat9I7xTkfld45dY(this), new Rectangle(detailLeft, detailTop, rightEdge - detailLeft - 23, 20), GetItemState(item) == DliItem.ItemState.Broken ? pendingTextColor : (((Dl2View)owner).SelectedItems.Contains((DliItem)item) ? selectedTextColor : dimTextColor), EofIYfEFwsuVEoCFFZb());
					if (GetItemState(item) == DliItem.ItemState.Running)
						ConfigureLabel((Label)nameLabel, (string)Caption, (Font)krnHat9I7xTkfld45dY(this), new Rectangle(titleLeft, labelTop, rightEdge - titleLeft - 21, 20), ((Dl2View)owner).SelectedItems.Contains((DliItem)item) ? selectedTextColor : dimTextColor, highlighted ? f0Nxe5Nbpke6OjqBhpc() : defaultTextColor);
					XlvbT2ETfg9DF97TD1G(graphics, E5anvhEuVmZuOGPhXNd(), 0, 0, xeIvGEERTN2Q8KinqkF(InfoButton) + 7, KRJfhdQ9yfpoTs2Iio2(this) - 2);

					DliItem.ItemState state = GetItemState(item);
					// Reconnect and InQueue show status text only for items of kind Downloader;
					// the other listed states show it for any kind.
					if (state == DliItem.ItemState.UserAction
						|| state == DliItem.ItemState.Download
						|| state == DliItem.ItemState.PreDownload
						|| state == DliItem.ItemState.Running
						|| state == DliItem.ItemState.Prepare
						|| ((state == DliItem.ItemState.Reconnect || state == DliItem.ItemState.InQueue) && p6eIUwQcknGjOQpyGU8(item) == DliItem.ItemKind.Downloader))
					{
						ConfigureLabelAt((Label)SpeedLabel, GetStatusText2(), (Font)Icon, new Point(iconLeft, labelTop), ((Dl2View)owner).SelectedItems.Contains((DliItem)item) ? selectedTextColor : dimTextColor, highlighted ? f0Nxe5Nbpke6OjqBhpc() : defaultTextColor);
					}
				}
				else
				{
					// The widths in this branch are measured from the value taken from ProgressBar
					// rather than from rightEdge.
					a9Dts7EXsNGGpSjkbJC(graphics, Eo0FE3QGl5sLN03R0co(newItem), detailFont, new Rectangle(detailLeft, detailTop, EVm36rNW3NZmDIr7JWW(ProgressBar) - detailLeft - 23, 20), GetItemState(item) == DliItem.ItemState.Broken ? pendingTextColor : disabledColor, EofIYfEFwsuVEoCFFZb(), TextFormatFlags.EndEllipsis);
					if (GetItemState(item) == DliItem.ItemState.Running)
						a9Dts7EXsNGGpSjkbJC(graphics, Caption, selectedFont, new Rectangle(titleLeft, labelTop, EVm36rNW3NZmDIr7JWW(ProgressBar) - titleLeft - 21, 20), disabledColor, highlighted ? f0Nxe5Nbpke6OjqBhpc() : defaultTextColor, TextFormatFlags.EndEllipsis);
					XlvbT2ETfg9DF97TD1G(graphics, E5anvhEuVmZuOGPhXNd(), 0, 0, xeIvGEERTN2Q8KinqkF(InfoButton) + 7, KRJfhdQ9yfpoTs2Iio2(this) - 2);
					if (GetItemState(item) == DliItem.ItemState.Running)
						KF8WAIEJNTiBSL9MKoi(graphics, GetStatusText2(), Icon, new Point(iconLeft, labelTop), ((Dl2View)owner).SelectedItems.Contains((DliItem)item) ? selectedTextColor : dimTextColor, highlighted ? f0Nxe5Nbpke6OjqBhpc() : defaultTextColor, TextFormatFlags.Default);
				}

				aeQHlkESAXMiJMLhgEH(this);
				ConfigureFieldTypes();
				// Field state is reapplied only when the bound item's state differs from the
				// previous item's. A rebind of the same item therefore never triggers it.
				if (item != null && previous != null && GetItemState(item) != GetItemState(previous))
					ApplyField(DliItem.FieldType.state);
				HSKS2sExNJFGE3k9fqk(this);
				InvalidateControl(this);
			}

			/// <summary>
			/// Returns a localized caption for the two known kinds and an empty string for any
			/// other kind.
			/// </summary>
			private string GetKindLabel(DliItem.ItemKind kind)
			{
				switch (kind)
				{
					case DliItem.ItemKind.Downloader:
						return StringResources.StringResources.fvQf8nhkYW(3428);
					case DliItem.ItemKind.OverallDownload:
						return StringResources.StringResources.fvQf8nhkYW(3448);
					default:
						return "";
				}
			}

			/// <summary>
			/// Forwards the field type carried by the event arguments to ApplyField, so that only
			/// that field is refreshed.
			/// </summary>
			private void OnFieldUpdated(object sender, FieldUpdatedEventArgs args)
			{
				ApplyField(WwVabQE7DvC6NkmIlPp(args));
			}

			/// <summary>
			/// The setter restyles DetailsButton before storing the mode. In each case, one value
			/// goes to the first and fourth setter and a second value goes to the other four. A
			/// mode outside the four cases leaves the button unchanged but is still stored.
			/// </summary>
			private ButtonMode LayoutMode
			{
				get
				{
					return layoutMode;
				}
				set
				{
					switch (value)
					{
						case ButtonMode.PRG:
							iWOaLL8LFaesbrm53Vt(DetailsButton, NuXA0aEHa6qUfTjRgTh());
							jc7Ove8WUshWjEwsC6W(DetailsButton, abdBk6EI6wN6AbgcVvc());
							zFqeM98aBGPlgkJNhG0(DetailsButton, abdBk6EI6wN6AbgcVvc());
							nhmO2o84OEMH3A6ogZ3(DetailsButton, NuXA0aEHa6qUfTjRgTh());
							nXsoHP8fAGal95h9sCT(DetailsButton, abdBk6EI6wN6AbgcVvc());
							zjgjhC81b7jfOUrZTmL(DetailsButton, abdBk6EI6wN6AbgcVvc());
							break;
						case ButtonMode.CNL:
							iWOaLL8LFaesbrm53Vt(DetailsButton, I5vWcCEk8aqgxlx6RC5());
							jc7Ove8WUshWjEwsC6W(DetailsButton, Rjses9EzVfRtdDIo9Ir());
							zFqeM98aBGPlgkJNhG0(DetailsButton, Rjses9EzVfRtdDIo9Ir());
							nhmO2o84OEMH3A6ogZ3(DetailsButton, I5vWcCEk8aqgxlx6RC5());
							nXsoHP8fAGal95h9sCT(DetailsButton, Rjses9EzVfRtdDIo9Ir());
							zjgjhC81b7jfOUrZTmL(DetailsButton, Rjses9EzVfRtdDIo9Ir());
							break;
						case ButtonMode.FNS:
							// FNS has two styles, and this condition on the bound item decides
							// which one the button gets.
							if (NblslGNxFf4p8ViSACq(item))
							{
								iWOaLL8LFaesbrm53Vt(DetailsButton, eZ8Dvqd3S8p0JkVFxeP());
								jc7Ove8WUshWjEwsC6W(DetailsButton, rNP9FTdwoZ9f5wRGUGE());
								zFqeM98aBGPlgkJNhG0(DetailsButton, rNP9FTdwoZ9f5wRGUGE());
								nhmO2o84OEMH3A6ogZ3(DetailsButton, eZ8Dvqd3S8p0JkVFxeP());
								nXsoHP8fAGal95h9sCT(DetailsButton, rNP9FTdwoZ9f5wRGUGE());
								zjgjhC81b7jfOUrZTmL(DetailsButton, rNP9FTdwoZ9f5wRGUGE());
							}
							else
							{
								iWOaLL8LFaesbrm53Vt(DetailsButton, LwaDTndASex1iQBS4YG());
								jc7Ove8WUshWjEwsC6W(DetailsButton, pcIag6d9Zjytk2wk2yy());
								zFqeM98aBGPlgkJNhG0(DetailsButton, pcIag6d9Zjytk2wk2yy());
								nhmO2o84OEMH3A6ogZ3(DetailsButton, LwaDTndASex1iQBS4YG());
								nXsoHP8fAGal95h9sCT(DetailsButton, pcIag6d9Zjytk2wk2yy());
								zjgjhC81b7jfOUrZTmL(DetailsButton, pcIag6d9Zjytk2wk2yy());
							}
							break;
						case ButtonMode.RPL:
							iWOaLL8LFaesbrm53Vt(DetailsButton, fbUJQHdMFTtk5qK1JAu());
							jc7Ove8WUshWjEwsC6W(DetailsButton, aDyYUDdKwpBPlGDfhWB());
							zFqeM98aBGPlgkJNhG0(DetailsButton, aDyYUDdKwpBPlGDfhWB());
							nhmO2o84OEMH3A6ogZ3(DetailsButton, fbUJQHdMFTtk5qK1JAu());
							nXsoHP8fAGal95h9sCT(DetailsButton, aDyYUDdKwpBPlGDfhWB());
							zjgjhC81b7jfOUrZTmL(DetailsButton, aDyYUDdKwpBPlGDfhWB());
							break;
					}
					layoutMode = value;
				}
			}

			/// <summary>
			/// Runs once before any panel is used. All four fonts share one family name: Icon is 8
			/// pt and the other three are 9 pt. detailTextColor reuses pendingTextColor and
			/// disabledColor reuses dimTextColor, so each pair holds the same color.
			/// </summary>
			static ItemRowPanel()
			{
				EedN6Y9R625C4iaP1ft();
				fontFamilyName = StringResources.StringResources.fvQf8nhkYW(3466);
				Icon = new Font((string)fontFamilyName, 8f, FontStyle.Regular);
				detailFont = new Font((string)fontFamilyName, 9f, FontStyle.Regular);
				selectedFont = new Font((string)fontFamilyName, 9f, FontStyle.Regular);
				hintText = new Font((string)fontFamilyName, 9f, FontStyle.Regular);
				defaultTextColor = EofIYfEFwsuVEoCFFZb();
				lightBorderColor = Lxj0ZGNIbTcdlXnYSWV(214, 232, 254);
				dimTextColor = Lxj0ZGNIbTcdlXnYSWV(42, 42, 42);
				selectedTextColor = Lxj0ZGNIbTcdlXnYSWV(70, 70, 70);
				pendingTextColor = Lxj0ZGNIbTcdlXnYSWV(96, 96, 96);
				detailTextColor = pendingTextColor;
				neutralColor = Lxj0ZGNIbTcdlXnYSWV(128, 130, 133);
				errorColor = Lxj0ZGNIbTcdlXnYSWV(190, 30, 45);
				inactiveColor = Lxj0ZGNIbTcdlXnYSWV(227, 196, 89);
				disabledColor = dimTextColor;
				AccentColor = Lxj0ZGNIbTcdlXnYSWV(17, 88, 206);
				doneBarColor = Lxj0ZGNIbTcdlXnYSWV(255, 167, 43);
				errorBarColor = Lxj0ZGNIbTcdlXnYSWV(30, 186, 127);
				infoColor = Lxj0ZGNIbTcdlXnYSWV(0, 182, 255);
				barWidth = 200;
				minAlpha = 0;
			}

			/// <summary>
			/// Each helper below casts its argument to the needed type. The wrong type throws
			/// InvalidCastException, and null fails when the member is accessed.
			/// </summary>
			internal static void SetVisible(object control, bool visible)
			{
				((Control)control).Visible = visible;
			}

			internal static bool AdvanceEnumerator(object enumerator)
			{
				return ((System.Collections.IEnumerator)enumerator).MoveNext();
			}

			internal static void DisposeObject(object disposable)
			{
				((IDisposable)disposable).Dispose();
			}

			internal static void InvalidateControl(object control)
			{
				((Control)control).Invalidate();
			}

			/// <summary>
			/// SetStyle is protected, and this static member of the class can call it on an
			/// ItemRowPanel instance that another caller passes in.
			/// </summary>
			internal static void SetControlStyle(object control, ControlStyles style, bool value)
			{
				((ItemRowPanel)control).SetStyle(style, value);
			}

			internal static void SetTabStop(object panel, bool value)
			{
				((Panel)panel).TabStop = value;
			}

			internal static void UpdateControlStyles(object control)
			{
				((ItemRowPanel)control).UpdateStyles();
			}

			/// <summary>
			/// OnHandleCreated is protected, so this static member is what lets callers raise it on
			/// a given panel.
			/// </summary>
			internal static void RaiseHandleCreated(object control, object args)
			{
				((ItemRowPanel)control).OnHandleCreated((EventArgs)args);
			}

			/// <summary>
			/// Calls the protected Dispose overload directly, passing on the disposing flag
			/// unchanged.
			/// </summary>
			internal static void DisposeComponent(object component, bool disposing)
			{
				((ItemRowPanel)component).Dispose(disposing);
			}
		}
	}
}
