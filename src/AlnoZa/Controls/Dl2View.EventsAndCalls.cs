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
		/// Carries the action, the item and an untyped parameter for one row action. All three are
		/// fixed at construction and read-only afterwards.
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

			private object paramValue;

			public object Param
			{
				get{ return paramValue; }
			}

			/// <summary>
			/// Neither item nor param is checked, so handlers can receive null for either.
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
			/// <summary>
			/// The int index is stored boxed, so Index returns object and handlers must unbox it
			/// with (int)e.Index; casting to any other numeric type throws InvalidCastException.
			/// </summary>
			private object indexValue;

			public object Index
			{
				get{ return indexValue; }
			}

			public IndexChangedEventArgs(int index)
				: base()
			{
				indexValue = index;
			}
		}
		//////////////////////////////////////////////////////////////////////////
		#endregion

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void AddChildControl( object e, object m )
		{
			( (Control.ControlCollection)e ).Add( (Control)( m ));
		}

		/// <summary>
		/// Like every helper here, it takes object and casts inside, so passing the wrong type
		/// fails at run time with InvalidCastException, not at compile time. NoInlining keeps each
		/// helper as its own frame in stack traces.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTabIndex( object e, int m )
		{
			( (Control)e ).TabIndex = m;
		}

		/// <summary>
		/// Where the item ends up is decided by DliItemCollection.Insert, since no position is
		/// passed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void InsertItem( object e, object m )
		{
			( (Dl2View.DliItemCollection)e ).Insert( (DliItem)( m ));
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static int GetItemCount( object e )
		{
			// Casting to ICollection<DliItem> rather than DliItemCollection means any collection
			// of DliItem can be counted here.
			return ( (ICollection<DliItem>)e ).Count;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void InvalidateControl( object e )
		{
			( (Control)e ).Invalidate();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPaintGraphics( object e )
		{
			// This Graphics belongs to the PaintEventArgs and is only valid during that Paint
			// handler; it must not be kept or disposed by the caller.
			return ( (PaintEventArgs)e ).Graphics;
		}

		/// <summary>
		/// The mode affects only later DrawImage calls on this same Graphics; a new Paint call gets
		/// a fresh Graphics with the default mode.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetInterpolationMode( object e, InterpolationMode m )
		{
			( (Graphics)e ).InterpolationMode = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetItemUserData( object e )
		{
			return ( (DliItem)e ).UserData;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static bool GetDownloadDateShouldBePainted( object e )
		{
			return ( (DliItemInfo)e ).DownloadDateShouldBePainted;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static DateTime GetDownloadDate( object e )
		{
			return ( (DliItemInfo)e ).DownloadDate;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color MakeColorFromRgb( int e, int m, int o )
		{
			// The alpha is always 255, and each component must be 0 to 255 or Color.FromArgb
			// throws ArgumentException. For example, (255, 128, 0) gives the ARGB value
			// 0xFFFF8000.
			return Color.FromArgb( e, m, o );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static int GetControlTop( object e )
		{
			return ( (Control)e ).Top;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static PointF ToPointF( Point e )
		{
			// This uses the built-in Point to PointF conversion. Integer coordinates map exactly,
			// so Point(12, 40) becomes PointF(12f, 40f).
			return (PointF)( e );
		}

		/// <summary>
		/// DrawString with a single PointF does not wrap; the text starts at that point as its
		/// top-left corner and runs on past the control edge if it is too long.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void DrawLabelText( object e, object m, object o, object ac, PointF ad )
		{
			( (Graphics)e ).DrawString( (string)( m ),(Font)(object)( o ),(Brush)(object)( ac ), ad );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetExceptionMessage( object e )
		{
			return ( (Exception)e ).Message;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void DisposeContainer( object e, bool m )
		{
			( (Dl2View)e ).DisposeBase( m );
		}

		/// <summary>
		/// base.Dispose is only reachable from an instance member, so this method lets the static
		/// DisposeContainer call the UserControl implementation directly rather than going through
		/// this class's own Dispose.
		/// </summary>
		private void DisposeBase( bool disposing )
		{
			base.Dispose( disposing );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Type GetTypeFromHandle( RuntimeTypeHandle e )
		{
			return Type.GetTypeFromHandle( e );
		}

		/// <summary>
		/// This pairs with ResumeControlLayout. Suspend calls nest, and layout runs again only when
		/// every suspend has been matched by a resume.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SuspendControlLayout( object e )
		{
			( (Control)e ).SuspendLayout();
		}

		/// <summary>
		/// This must be matched by EndInitialize on the same object; components that implement
		/// ISupportInitialize may hold back validation until EndInit.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void BeginInitialize( object e )
		{
			( (ISupportInitialize)e ).BeginInit();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetBackColor( object e, Color m )
		{
			( (Control)e ).BackColor = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetBackgroundImageLayout( object e, ImageLayout m )
		{
			( (Control)e ).BackgroundImageLayout = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetChildControls( object e )
		{
			return ( (Control)e ).Controls;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlName( object e, object m )
		{
			( (Control)e ).Name = (string)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPlaylistNewIcon()
		{
			return Properties.Resources.Playlist_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureImage( object e, object m )
		{
			( (PictureBox)e ).Image = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureTabIndex( object e, int m )
		{
			( (PictureBox)e ).TabIndex = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPictureTabStop( object e, bool m )
		{
			( (PictureBox)e ).TabStop = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetActiveLinkColor( object e, Color m )
		{
			(( LinkLabel )e ).ActiveLinkColor = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAutoSize( object e, bool m )
		{
			( (Control)e ).AutoSize = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetTransparentColor()
		{
			// A control accepts a Transparent BackColor only if it has the
			// SupportsTransparentBackColor style; otherwise setting it throws ArgumentException.
			return Color.Transparent;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlFont( object e, object m )
		{
			( (Control)e ).Font = (Font)( m );
		}

		/// <summary>
		/// LinkLabel derives from Label, so this cast works for both.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLabelImageAlign( object e, ContentAlignment m )
		{
			( (Label)e ).ImageAlign = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLinkColor( object e, Color m )
		{
			( (LinkLabel)e ).LinkColor = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetLabelTabStop( object e, bool m )
		{
			( (Label)e ).TabStop = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlText( object e, object m )
		{
			( (Control)e ).Text = (string)( m );
		}

		/// <summary>
		/// TextBoxBase covers both TextBox and RichTextBox.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextBoxBorderStyle( object e, BorderStyle m )
		{
			( (TextBoxBase)e ).BorderStyle = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetForeColor( object e, Color m )
		{
			( (Control)e ).ForeColor = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetControlDarkColor()
		{
			// SystemColors follow the user's Windows colour scheme, so this value can differ
			// between machines and change while the program runs.
			return SystemColors.ControlDark;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAlternateState( object e, bool value )
		{
			( (IconButton)e ).AlternateState = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetDrawFocusOnPressed( object e, bool value )
		{
			( (IconButton)e ).DrawFocusOnPressed = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHighlighted( object e, bool value )
		{
			( (IconButton)e ).Highlighted = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHoverColor( object e, Color value )
		{
			( (IconButton)e ).HoverColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownIcon()
		{
			return Properties.Resources.Pause_down;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageDown( object e, object m )
		{
			( (IconButton)e ).ImageDown = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownSmallIcon()
		{
			return Properties.Resources.Pause_down_s;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageDownSmall( object e, object m )
		{
			( (IconButton)e ).ImageDownA = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseNormalIcon()
		{
			return Properties.Resources.Pause_norm_new;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageNorm( object e, object m )
		{
			( (IconButton)e ).ImageNorm = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseNormalSmallIcon()
		{
			return Properties.Resources.Pause_norm_s;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageNormSmall( object e, object m )
		{
			( (IconButton)e ).ImageNormA = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseOverIcon()
		{
			return Properties.Resources.Pause_over;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageOver( object e, object m )
		{
			( (IconButton)e ).ImageOver = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseOverSmallIcon()
		{
			return Properties.Resources.Pause_over_s;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageOverSmall( object e, object m )
		{
			( (IconButton)e ).ImageOverA = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetImageSize( object e, Size value )
		{
			( (IconButton)e ).ImageSize = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextHighlightColor( object e, Color value )
		{
			( (IconButton)e ).TextHighlightColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextImageRelation( object e, TextImageRelation value )
		{
			( (IconButton)e ).TextImageRelation = value;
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
		internal static void SetDrawComboButton( object e, bool value )
		{
			( (IconButton)e ).DrawComboButton = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetHighlightColor( object e, Color value )
		{
			( (IconButton)e ).HighlightColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetButtonImageAlign( object e, ContentAlignment value )
		{
			( (IconButton)e ).ImageAlign = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetSingleVideoIcon()
		{
			return Properties.Resources.SingleVideo;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPadding( object e, Padding m )
		{
			( (Control)e ).Padding = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetTextAlign( object e, ContentAlignment value )
		{
			( (IconButton)e ).TextAlign = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWhiteSmokeColor()
		{
			return Color.WhiteSmoke;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbImage( object e, object m )
		{
			(( ThumbPictureBox )e ).Image = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetControlTabStop( object e, bool m )
		{
			( (Control)e ).TabStop = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTimeFont( object e, object m )
		{
			( (ThumbPictureBox)e ).TimeFont = (Font)( m );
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

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetChannelColor( object e, Color value )
		{
			( (Scroller)e ).ChannelColor = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetResourceObject( object e, object m )
		{
			// ResourceManager.GetObject returns null when no resource has that name, and the cast
			// to Image happens only in the setter that receives the result.
			return ( (ResourceManager)e ).GetObject( (string)( m ));
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetDownArrowImage( object e, object m )
		{
			( (Scroller)e ).DownArrowImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetSmallChange( object e, float value )
		{
			( (Scroller)e ).SmallChange = value;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbBottomImage( object e, object m )
		{
			( (Scroller)e ).ThumbBottomImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbBottomSpanImage( object e, object m )
		{
			( (Scroller)e ).ThumbBottomSpanImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbMiddleImage( object e, object m )
		{
			( (Scroller)e ).ThumbMiddleImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTopImage( object e, object m )
		{
			( (Scroller)e ).ThumbTopImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetThumbTopSpanImage( object e, object m )
		{
			( (Scroller)e ).ThumbTopSpanImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetUpArrowImage( object e, object m )
		{
			( (Scroller)e ).UpArrowImage = (Image)( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetPauseDownNewIcon()
		{
			return Properties.Resources.Pause_down_new;
		}

		/// <summary>
		/// AutoScaleMode exists only on ContainerControl, so the target must be a container such as
		/// this UserControl.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetAutoScaleMode( object e, AutoScaleMode m )
		{
			( (ContainerControl)e ).AutoScaleMode = m;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Color GetWindowColor()
		{
			// Like ControlDark, this follows the user's colour scheme.
			return SystemColors.Window;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetComponentName( object e, object m )
		{
			( (Control)e ).Name = (string)( m );
		}

		/// <summary>
		/// Events allow the same delegate to be added twice, and it then runs twice per paint.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void AddPaintHandler( object e, object m )
		{
			( (Control)e ).Paint += (PaintEventHandler)( m );
		}

		/// <summary>
		/// Passing false resumes without forcing pending layout; PerformControlLayout is then
		/// needed to apply it.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void ResumeControlLayout( object e, bool m )
		{
			( (Control)e ).ResumeLayout( m );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void PerformControlLayout( object e )
		{
			( (Control)e ).PerformLayout();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void EndInitialize( object e )
		{
			( (ISupportInitialize)e ).EndInit();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void RefreshLayoutState( object e )
		{
			( (Control)e ).PerformLayout();
		}
	}
}
