/*
 * Holds the event-argument types the list view raises, along with many static one-line helpers.
 * Each helper takes its targets typed as object, casts them to the concrete WinForms, graphics or
 * control type, and does exactly one thing: a property assignment, a method call or a resource
 * lookup. Setup and paint code can therefore build and style child controls, icon buttons and the
 * scroller through these calls. The attribute on each static helper makes it stay a real call
 * instead of being inlined by the JIT. A wrong argument type throws InvalidCastException at the
 * cast inside the helper, and a null target throws NullReferenceException there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.CompilerServices;
using AlnoZa.Utils;
using AlnoZa.Resources;

namespace AlnoZa.Controls
{
    public partial class Dl2View : UserControl, ILoggable
	{
		/// <summary>
		/// Carries one row action to subscribers: the kind of action, the item it applies to and an
		/// extra argument. All three are fixed by the constructor and exposed read-only, so
		/// handlers cannot alter them.
		/// </summary>
		public class RowActionEventArgs : EventArgs
		{
			private ListItemActionType actionTypeValue;

			public ListItemActionType ActionType
			{
				get{ return actionTypeValue; }
			}

			private DliItem dliItem;

			public DliItem Item
			{
				get{ return dliItem; }
			}

			/// <summary>
			/// Untyped and unchecked; whatever the caller passed, null included, is handed to
			/// handlers, which must test and cast it themselves.
			/// </summary>
			private object paramValue;

			public object Param
			{
				get{ return paramValue; }
			}

			/// <summary>
			/// Stores the arguments exactly as passed without validation, so a null item or param
			/// reaches handlers unchanged.
			/// </summary>
			public RowActionEventArgs( ListItemActionType actionType, DliItem item, object param )
				: base()
			{
				actionTypeValue	= actionType;
				dliItem			= item;
				paramValue		= param;
			}
		}

		#region IndexChangedEventArgs
		///////////////////////////////////////////////////////////////////////
		public partial class IndexChangedEventArgs : EventArgs
		{
			private object indexValue;

			public object Index
			{
				get{ return indexValue; }
			}

			public IndexChangedEventArgs(int index)
				: base()
			{
				// The int is boxed into an object here, so Index yields a boxed int. A reader must
				// unbox it with (int)e.Index; unboxing it as long or any other type throws
				// InvalidCastException.
				indexValue = index;
			}
		}
		//////////////////////////////////////////////////////////////////////////
		#endregion

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void AddChildControl( object controls, object control )
		{
			( (Control.ControlCollection)controls ).Add( (Control)control);
		}

		/// <summary>
		/// TabIndex only orders keyboard focus among controls that share the same parent.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTabIndex( object control, int value )
		{
			( (Control)control ).TabIndex = value;
		}

		/// <summary>
		/// Forwards only the item to the collection's Insert, so where the item lands is decided by
		/// DliItemCollection, not here.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void InsertItem( object items, object item )
		{
			( (Dl2View.DliItemCollection)items ).Insert( (DliItem)item);
		}

		/// <summary>
		/// Accepts any object implementing ICollection&lt;DliItem&gt;, not only the view's own
		/// collection; an empty collection gives 0.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static int GetItemCount( object items )
		{
			return ( (ICollection<DliItem>)items ).Count;
		}

		/// <summary>
		/// Invalidate only marks the whole client area for repaint. Drawing happens later, when the
		/// paint message is processed, so several calls in a row still produce one repaint.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void InvalidateControl( object control )
		{
			( (Control)control ).Invalidate();
		}

		/// <summary>
		/// The returned Graphics belongs to that single Paint event and must not be kept or used
		/// after the handler returns.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPaintGraphics( object paintArgs )
		{
			return ( (PaintEventArgs)paintArgs ).Graphics;
		}

		/// <summary>
		/// The mode applies only to this Graphics object, so it has to be set again on each paint
		/// pass before images are drawn.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetInterpolationMode( object graphics, InterpolationMode value )
		{
			( (Graphics)graphics ).InterpolationMode = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetItemUserData( object item )
		{
			return ( (DliItem)item ).UserData;
		}

		/// <summary>
		/// Reads only the flag; the date itself is read separately by GetDownloadDate below.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static bool GetDownloadDateShouldBePainted( object info )
		{
			return ( (DliItemInfo)info ).DownloadDateShouldBePainted;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static DateTime GetDownloadDate( object info )
		{
			return ( (DliItemInfo)info ).DownloadDate;
		}

		/// <summary>
		/// The result is fully opaque, with alpha 255. Each component must lie in 0 to 255 or
		/// Color.FromArgb throws ArgumentException, so (255, 0, 0) gives opaque red while (256, 0,
		/// 0) throws.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color MakeColorFromRgb( int red, int green, int blue )
		{
			return Color.FromArgb( red, green, blue );
		}

		/// <summary>
		/// Top is measured in pixels from the top of the parent's client area.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static int GetControlTop( object control )
		{
			return ( (Control)control ).Top;
		}

		/// <summary>
		/// Each int coordinate converts exactly to float, so Point(10, 20) becomes PointF(10f,
		/// 20f).
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static PointF ToPointF( Point point )
		{
			return (PointF)point;
		}

		/// <summary>
		/// Draws the text with its top-left corner at location, using the given font and brush; the
		/// helper does not dispose them, so they stay owned by the caller.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void DrawLabelText( object graphics, object text, object font, object brush, PointF location )
		{
			( (Graphics)graphics ).DrawString( (string)text,(Font)font,(Brush)brush, location );
		}

		/// <summary>
		/// Returned as object, so callers cast it back to string before using it as text.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetExceptionMessage( object exception )
		{
			return ( (Exception)exception ).Message;
		}

		/// <summary>
		/// Lets static code dispose a view through its inherited UserControl path; the object must
		/// be a Dl2View or the cast throws.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void DisposeContainer( object view, bool disposing )
		{
			( (Dl2View)view ).DisposeBase( disposing );
		}

		/// <summary>
		/// base.Dispose is a non-virtual call to the UserControl implementation, so calling it from
		/// inside an override of Dispose(bool) does not re-enter that override.
		/// </summary>
		private void DisposeBase( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Turns a runtime type handle back into its Type object, the same lookup a typeof
		/// expression performs.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Type GetTypeFromHandle( RuntimeTypeHandle handle )
		{
			return Type.GetTypeFromHandle( handle );
		}

		/// <summary>
		/// Layout suspension nests. Every call here must be matched by ResumeControlLayout on the
		/// same control before that control lays out again.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SuspendControlLayout( object control )
		{
			( (Control)control ).SuspendLayout();
		}

		/// <summary>
		/// Pairs with EndInitialize on the same component; the component may hold back applying
		/// values set between the two calls until EndInit.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void BeginInitialize( object component )
		{
			( (ISupportInitialize)component ).BeginInit();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		/// <summary>
		/// Color.Transparent is accepted only by controls whose style supports a transparent back
		/// color; other controls throw ArgumentException from this setter.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetBackColor( object control, Color value )
		{
			( (Control)control ).BackColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetBackgroundImageLayout( object control, ImageLayout value )
		{
			( (Control)control ).BackgroundImageLayout = value;
		}

		/// <summary>
		/// Returns the live collection, so passing the result to AddChildControl changes the parent
		/// immediately.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetChildControls( object control )
		{
			return ( (Control)control ).Controls;
		}

		/// <summary>
		/// Name is the key used by lookups such as Controls[name] and Controls.Find.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlName( object control, object name )
		{
			( (Control)control ).Name = (string)name;
		}

		/// <summary>
		/// Each resource getter here reads an image from the project's generated resources and
		/// returns it as object; the setter helpers cast it back to Image.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPlaylistNewIcon()
		{
			return Properties.Resources.Playlist_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureImage( object pictureBox, object image )
		{
			( (PictureBox)pictureBox ).Image = (Image)image;
		}

		/// <summary>
		/// Casts to PictureBox, so passing any other control throws, even though TabIndex exists on
		/// every Control.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureTabIndex( object pictureBox, int value )
		{
			( (PictureBox)pictureBox ).TabIndex = value;
		}

		/// <summary>
		/// A PictureBox is created with TabStop off; setting true puts it into the tab order.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureTabStop( object pictureBox, bool value )
		{
			( (PictureBox)pictureBox ).TabStop = value;
		}

		/// <summary>
		/// ActiveLinkColor shows while the link is being clicked; LinkColor, set by SetLinkColor,
		/// is the resting color.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetActiveLinkColor( object linkLabel, Color value )
		{
			(( LinkLabel )linkLabel ).ActiveLinkColor = value;
		}

		/// <summary>
		/// With AutoSize true the control sizes itself to its content, so a Size assigned later can
		/// be replaced by the computed one.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAutoSize( object control, bool value )
		{
			( (Control)control ).AutoSize = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetTransparentColor()
		{
			return Color.Transparent;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlFont( object control, object font )
		{
			( (Control)control ).Font = (Font)font;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLabelImageAlign( object label, ContentAlignment value )
		{
			( (Label)label ).ImageAlign = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLinkColor( object linkLabel, Color value )
		{
			( (LinkLabel)linkLabel ).LinkColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLabelTabStop( object label, bool value )
		{
			( (Label)label ).TabStop = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlText( object control, object text )
		{
			( (Control)control ).Text = (string)text;
		}

		/// <summary>
		/// Casting to TextBoxBase accepts both TextBox and RichTextBox.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextBoxBorderStyle( object textBox, BorderStyle value )
		{
			( (TextBoxBase)textBox ).BorderStyle = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetForeColor( object control, Color value )
		{
			( (Control)control ).ForeColor = value;
		}

		/// <summary>
		/// SystemColors values follow the user's current system colors rather than a fixed RGB
		/// value.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetControlDarkColor()
		{
			return SystemColors.ControlDark;
		}

		/// <summary>
		/// This and the following IconButton setters require an IconButton; any other control
		/// throws InvalidCastException at the cast.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAlternateState( object button, bool value )
		{
			( (IconButton)button ).AlternateState = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetDrawFocusOnPressed( object button, bool value )
		{
			( (IconButton)button ).DrawFocusOnPressed = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHighlighted( object button, bool value )
		{
			( (IconButton)button ).Highlighted = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHoverColor( object button, Color value )
		{
			( (IconButton)button ).HoverColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownIcon()
		{
			return Properties.Resources.Pause_down;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageDown( object button, object image )
		{
			( (IconButton)button ).ImageDown = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownSmallIcon()
		{
			return Properties.Resources.Pause_down_s;
		}

		/// <summary>
		/// The image passed here goes to ImageDownA, not ImageDown. The Norm and Over setters below
		/// split the same way between their plain and A properties.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageDownSmall( object button, object image )
		{
			( (IconButton)button ).ImageDownA = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseNormalIcon()
		{
			return Properties.Resources.Pause_norm_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageNorm( object button, object image )
		{
			( (IconButton)button ).ImageNorm = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseNormalSmallIcon()
		{
			return Properties.Resources.Pause_norm_s;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageNormSmall( object button, object image )
		{
			( (IconButton)button ).ImageNormA = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseOverIcon()
		{
			return Properties.Resources.Pause_over;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageOver( object button, object image )
		{
			( (IconButton)button ).ImageOver = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseOverSmallIcon()
		{
			return Properties.Resources.Pause_over_s;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageOverSmall( object button, object image )
		{
			( (IconButton)button ).ImageOverA = (Image)image;
		}

		/// <summary>
		/// Size is a struct, so the caller's value is copied into the button and later changes to
		/// the caller's variable do not affect it.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageSize( object button, Size value )
		{
			( (IconButton)button ).ImageSize = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextHighlightColor( object button, Color value )
		{
			( (IconButton)button ).TextHighlightColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextImageRelation( object button, TextImageRelation value )
		{
			( (IconButton)button ).TextImageRelation = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveOverIcon()
		{
			return Properties.Resources.Remove_over_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveOverSmallIcon()
		{
			return Properties.Resources.Remove_over_s_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveNormalIcon()
		{
			return Properties.Resources.Remove_norm_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveNormalSmallIcon()
		{
			return Properties.Resources.Remove_norm_s_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetDrawComboButton( object button, bool value )
		{
			( (IconButton)button ).DrawComboButton = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHighlightColor( object button, Color value )
		{
			( (IconButton)button ).HighlightColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetButtonImageAlign( object button, ContentAlignment value )
		{
			( (IconButton)button ).ImageAlign = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetSingleVideoIcon()
		{
			return Properties.Resources.SingleVideo;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPadding( object control, Padding value )
		{
			( (Control)control ).Padding = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextAlign( object button, ContentAlignment value )
		{
			( (IconButton)button ).TextAlign = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWhiteSmokeColor()
		{
			return Color.WhiteSmoke;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbImage( object thumbnail, object image )
		{
			(( ThumbPictureBox )thumbnail ).Image = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlTabStop( object control, bool value )
		{
			( (Control)control ).TabStop = value;
		}

		/// <summary>
		/// TimeFont exists only on ThumbPictureBox, which is why this helper casts to that type.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTimeFont( object thumbnail, object font )
		{
			( (ThumbPictureBox)thumbnail ).TimeFont = (Font)font;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveDownIcon()
		{
			return Properties.Resources.Remove_down_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetRemoveDownSmallIcon()
		{
			return Properties.Resources.Remove_down_s_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseNormIcon()
		{
			return Properties.Resources.Pause_norm;
		}

		/// <summary>
		/// This and the following scroller setters require a Scroller. The six image setters fill
		/// its up and down arrows and the top, middle and bottom thumb parts one by one.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetChannelColor( object scroller, Color value )
		{
			( (Scroller)scroller ).ChannelColor = value;
		}

		/// <summary>
		/// ResourceManager.GetObject looks the name up for the current UI culture and returns null
		/// when no resource has that name. A later cast of that null to Image succeeds, so a
		/// missing name ends up as an empty image rather than an error.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetResourceObject( object resources, object name )
		{
			return ( (ResourceManager)resources ).GetObject( (string)name);
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetDownArrowImage( object scroller, object image )
		{
			( (Scroller)scroller ).DownArrowImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetSmallChange( object scroller, float value )
		{
			( (Scroller)scroller ).SmallChange = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbBottomImage( object scroller, object image )
		{
			( (Scroller)scroller ).ThumbBottomImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbBottomSpanImage( object scroller, object image )
		{
			( (Scroller)scroller ).ThumbBottomSpanImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbMiddleImage( object scroller, object image )
		{
			( (Scroller)scroller ).ThumbMiddleImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTopImage( object scroller, object image )
		{
			( (Scroller)scroller ).ThumbTopImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTopSpanImage( object scroller, object image )
		{
			( (Scroller)scroller ).ThumbTopSpanImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetUpArrowImage( object scroller, object image )
		{
			( (Scroller)scroller ).UpArrowImage = (Image)image;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownNewIcon()
		{
			return Properties.Resources.Pause_down_new;
		}

		/// <summary>
		/// UserControl derives from ContainerControl, so a Dl2View is accepted here; a plain
		/// Control throws at the cast.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAutoScaleMode( object control, AutoScaleMode value )
		{
			( (ContainerControl)control ).AutoScaleMode = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWindowColor()
		{
			return SystemColors.Window;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetComponentName( object control, object name )
		{
			( (Control)control ).Name = (string)name;
		}

		/// <summary>
		/// Adds the handler rather than replacing one, so calling this twice with the same handler
		/// makes it run twice per paint.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void AddPaintHandler( object control, object handler )
		{
			( (Control)control ).Paint += (PaintEventHandler)handler;
		}

		/// <summary>
		/// With performLayout false, layout requests made while suspended are not run now;
		/// PerformControlLayout or RefreshLayoutState runs them afterwards.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void ResumeControlLayout( object control, bool performLayout )
		{
			( (Control)control ).ResumeLayout( performLayout );
		}

		/// <summary>
		/// Runs a layout pass at once, unless layout is still suspended on the control, in which
		/// case it is only recorded as pending.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void PerformControlLayout( object control )
		{
			( (Control)control ).PerformLayout();
		}

		/// <summary>
		/// Completes the BeginInitialize pair on the same component, after which its held-back
		/// values can take effect.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void EndInitialize( object component )
		{
			( (ISupportInitialize)component ).EndInit();
		}

		/// <summary>
		/// Makes the same PerformLayout call as PerformControlLayout: an immediate layout of the
		/// control and its children.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void RefreshLayoutState( object control )
		{
			( (Control)control ).PerformLayout();
		}
	}
}
