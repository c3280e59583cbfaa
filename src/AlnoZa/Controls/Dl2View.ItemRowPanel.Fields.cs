/*
 * Builds and refreshes one download row: two link labels are created hidden, and the row's text,
 * progress bar and image are kept in step with its item. ApplyField takes each changed field of
 * the item and runs the matching update. LoadItemData and UpdateStatus read the item's state to
 * choose the info, the data and the progress. All of these methods share the item field, and most
 * text changes redo the layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AlnoZa.Utils;
using AlnoZa.Presets;
using AlnoZa.AppFxApi;
using AlnoZa.Resources;

namespace AlnoZa.Controls
{
	public partial class Dl2View : UserControl, ILoggable
	{
		private sealed partial class ItemRowPanel : Panel, IDisposable
		{
			/// <summary>
			/// Creates TitleLink, sets it up through helper calls and starts it hidden; a click
			/// runs OnOutputFolderClicked.
			/// </summary>
			private void BuildLayout()
			{
				TitleLink = new LinkLabel();
				ocIeWP9kRl82b36OFch(TitleLink, Icon);
				a7tPVXNlCT1MRtCBMBg(TitleLink, AccentColor);
				IVKWRxN0J4xcU3mWYrt(TitleLink, AccentColor);
				zY5EkX83GDIXKAd45TL(TitleLink, f0Nxe5Nbpke6OjqBhpc());
				nSaOnDNVC5QHf5qHmfx(TitleLink, StringResources.fvQf8nhkYW(2616));
				i5EMqcNQKYQ1fOEgJBo(TitleLink, true);
				q7HtcI8mmUmY8XjLHty(TitleLink, qlDDlLNDL9UfwvnYIWF());
				SetVisible(TitleLink, false);
				TC1xxHNYSm9pY2W1WsJ(TitleLink, false);
				DaVO3nkvKd();
				// The position is half the gap between the panel's measure and the link's measure,
				// plus 4, so 40 and 16 give 16; the link's measure is read after the settings
				// above are applied.
				PhIUJtQqkE7qvGfg3ma(TitleLink, (KRJfhdQ9yfpoTs2Iio2(this) - weZRyp8QhQvWLcmOwMZ(TitleLink)) / 2 + 4);
				AsPbZ38P6g2sAjuo3fN(TitleLink, OnOutputFolderClicked);
				n3rBVENyjohCkkrBrP1(tpRLEXNUd7OaXGUEFW0(this), TitleLink);
			}

			/// <summary>
			/// Follows BuildLayout for DetailLink, with a different resource string, an offset of 2
			/// instead of 4, and OnLearnMoreClicked as the click handler.
			/// </summary>
			private void BuildDetails()
			{
				DetailLink = new LinkLabel();
				ocIeWP9kRl82b36OFch(DetailLink, Icon);
				a7tPVXNlCT1MRtCBMBg(DetailLink, AccentColor);
				IVKWRxN0J4xcU3mWYrt(DetailLink, AccentColor);
				zY5EkX83GDIXKAd45TL(DetailLink, f0Nxe5Nbpke6OjqBhpc());
				nSaOnDNVC5QHf5qHmfx(DetailLink, StringResources.fvQf8nhkYW(2652));
				i5EMqcNQKYQ1fOEgJBo(DetailLink, true);
				TC1xxHNYSm9pY2W1WsJ(DetailLink, false);
				q7HtcI8mmUmY8XjLHty(DetailLink, s9F24cNh3HomynDiUSS());
				PhIUJtQqkE7qvGfg3ma(DetailLink, (KRJfhdQ9yfpoTs2Iio2(this) - weZRyp8QhQvWLcmOwMZ(DetailLink)) / 2 + 2);
				SetVisible(DetailLink, false);
				AsPbZ38P6g2sAjuo3fN(DetailLink, OnLearnMoreClicked);
				n3rBVENyjohCkkrBrP1(tpRLEXNUd7OaXGUEFW0(this), DetailLink);
			}

			/// <summary>
			/// Picks the ItemInfo and ItemData pair for the item's current state; only Failed also
			/// switches LayoutMode to Retry.
			/// </summary>
			private void LoadItemData()
			{
				switch (GetItemState(item))
				{
					case DliItem.ItemState.Waiting:
						ItemInfo = PDOohnQU5UcrWhksZ4A();
						ItemData = TscWOpQypeVELhV8j3o();
						break;
					case DliItem.ItemState.Converting:
						ItemInfo = JHH5BXQrWKLnhsSrhs6();
						ItemData = P2vJZjQmBI07oN3Ti7k();
						break;
					case DliItem.ItemState.Finished:
						ItemInfo = HQDaT4QCoFZa1E2A5dj();
						ItemData = P5syYWQXjIU0OJASh5Y();
						break;
					case DliItem.ItemState.Failed:
						LayoutMode = ButtonMode.Retry;
						ItemInfo = KD79MvQJLWVtGAXUm17();
						ItemData = WRVawjQZ2UTnpdjtwOj();
						break;
					case DliItem.ItemState.Skipped:
						ItemInfo = rfKD15QntGC8mQOOUGM();
						ItemData = PXUduGQLIPDuBUMQD7u();
						break;
					// Any other state, such as Downloading, clears ItemInfo but leaves ItemData as
					// it was.
					default:
						ItemInfo = null;
						break;
				}
			}

			/// <summary>
			/// A value of zero or below shows an empty string instead of a converted number.
			/// </summary>
			private void UpdatePercentText()
			{ yDb5QGQv0L2O7bbeMTZ(PercentLabel, j6lmtCQeMUGdf6yFWKD(item) > 0 ? KDp0gnQWKsNt5JM6Tvb(j6lmtCQeMUGdf6yFWKD(item)).ToString() : ""); }

			/// <summary>
			/// Downloading takes the item's progress before the idle check, and the idle check runs
			/// before the state list below, so an idle item shows 0 even if its state is in that
			/// list.
			/// </summary>
			private void UpdateStatus()
			{
				if (GetItemState(item) == DliItem.ItemState.Downloading || GetItemState(item) == DliItem.ItemState.Preparing)
				{
					InvalidateControl(this);
				}
				if (GetItemState(item) == DliItem.ItemState.Downloading)
				{
					SetProgress(tOciQNQafsdqSCh0AFs(item));
					return;
				}
				if (IsItemIdle())
				{
					SetProgress(0F);
					return;
				}
				// Converting, Stopping, Paused and Failed keep the item's progress; any other
				// state resets the bar to 0.
				if (GetItemState(item) == DliItem.ItemState.Converting
					|| GetItemState(item) == DliItem.ItemState.Stopping
					|| GetItemState(item) == DliItem.ItemState.Paused
					|| GetItemState(item) == DliItem.ItemState.Failed)
				{
					SetProgress(tOciQNQafsdqSCh0AFs(item));
				}
				else
				{
					SetProgress(0F);
				}
			}

			/// <summary>
			/// Values outside 0 to 100 are ignored, so neither the bar nor the panel changes.
			/// </summary>
			private void SetProgress(float value)
			{
				if (value >= 0F && value <= 100F)
				{
					// Values strictly between 0 and 2 are raised to 2, and other values are
					// truncated, so 0.5 gives 2 and 37.9 gives 37.
					lBj0gtQNEvl2t5gwjO8(ProgressBar, value > 0F && value < 2F ? 2 : (int)value);
					n0DIMINfXcEXmjiRVAE(this);
				}
			}

			/// <summary>
			/// p6eIUwQcknGjOQpyGU8 runs first for every field; fields not listed below get nothing
			/// more.
			/// </summary>
			private void ApplyField(DliItem.FieldType field)
			{
				p6eIUwQcknGjOQpyGU8(item);
				switch (field)
				{
					case DliItem.FieldType.Source:
					case DliItem.FieldType.Size:
						kkwOVPZFpj();
						break;
					case DliItem.FieldType.Format:
					case DliItem.FieldType.Quality:
					case DliItem.FieldType.Duration:
					case DliItem.FieldType.OutputFolder:
					case DliItem.FieldType.Preset:
					case DliItem.FieldType.Error:
						RefreshThumbnail();
						break;
					case DliItem.FieldType.Percent:
						UpdatePercentText();
						break;
					case DliItem.FieldType.Image:
						// When there is no image, the label gets the value from
						// JUmhroQ2hmusp41ZpqB instead.
						if (BPh0uFQ4msZMm7f06Rb(item) == null)
						{
							K8VLOvQfhoNpkutB4YM(PercentLabel, JUmhroQ2hmusp41ZpqB());
							break;
						}
						try
						{
							K8VLOvQfhoNpkutB4YM(PercentLabel, gUXgE2Q5ev5BIDW7Od8(BPh0uFQ4msZMm7f06Rb(item), nCMyF48Nc57wWjA4KyI(PercentLabel), weZRyp8QhQvWLcmOwMZ(PercentLabel)));
						}
						catch (Exception ex)
						{
							// A failure here is only logged, so the label keeps what it had.
							Wn2aAIQ1rBumkaWjJ7n(D7900rMDuV, BrkV5HQtAukBudgC89s(StringResources.fvQf8nhkYW(2682), ex.ToString()));
						}
						break;
					case DliItem.FieldType.ImagePath:
						// If the path check fails, the label is left unchanged.
						if (!GownuoQsqJfEimNof29(jQhcJEQOjHCmY3uk2hI(item)))
						{
							break;
						}
						try
						{
							Bitmap bitmap = new Bitmap((string)jQhcJEQOjHCmY3uk2hI(item));
							K8VLOvQfhoNpkutB4YM(PercentLabel, gUXgE2Q5ev5BIDW7Od8(bitmap, nCMyF48Nc57wWjA4KyI(PercentLabel), weZRyp8QhQvWLcmOwMZ(PercentLabel)));
							nYBC7uQj55SWuCZbEa6(bitmap);
						}
						catch (Exception ex)
						{
							// Unlike the Image case, a failure here also resets the label to the
							// JUmhroQ2hmusp41ZpqB value before logging.
							K8VLOvQfhoNpkutB4YM(PercentLabel, JUmhroQ2hmusp41ZpqB());
							Wn2aAIQ1rBumkaWjJ7n(D7900rMDuV, BrkV5HQtAukBudgC89s(StringResources.fvQf8nhkYW(2748), ex.ToString()));
						}
						break;
					case DliItem.FieldType.Speed:
						q7HtcI8mmUmY8XjLHty(SpeedLabel, GetStatusText2());
						UpdateLayout();
						UpdateItemState();
						break;
					case DliItem.FieldType.State:
						UpdateStatus();
						UpdateLayout();
						break;
					case DliItem.FieldType.Time:
						// Time and Name change a label's text, so the layout is redone and the
						// panel is repainted.
						q7HtcI8mmUmY8XjLHty(TimeLabel, XCPl9OQghdwHgS9nfLO(item));
						UpdateLayout();
						InvalidateControl(this);
						break;
					case DliItem.FieldType.Name:
						q7HtcI8mmUmY8XjLHty(nameLabel, Eo0FE3QGl5sLN03R0co(item));
						UpdateLayout();
						InvalidateControl(this);
						break;
				}
			}
		}
	}
}
