/*
 * A WinForms control that shows a GDI bitmap handle at a chosen zoom inside an inner panel, with
 * scroll bars and left-button drag panning. The Image and Hbitmap setters store the handle and its
 * pixel size, then call DrawImage. DrawImage lets the size mode replace the scale, clamps or
 * centers the viewport offset, syncs the scroll bars, and copies the visible part of the bitmap
 * with GDI StretchBlt. Scroll bars, mouse drags, resizes and paints all lead back to DrawImage,
 * mostly through the ImageLocationTop setter. Win32Support holds the gdi32 imports and structs
 * that this drawing uses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Win32PictureBox
{
	public class Win32PictureBox : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		//winAPIで使用する設定値
		private IntPtr _hBitmap=IntPtr.Zero;
		/// <summary>
		/// Pixel size of the current bitmap before scaling; (0,0) when no bitmap is set.
		/// </summary>
		private Size _bmpSize = new Size(0,0);
		/// <summary>
		/// Top-left of the viewport in scaled image pixels; DrawImage makes it negative on an axis
		/// where the scaled image is smaller than the panel, which centers the image.
		/// </summary>
		private Point _imageTop=new Point(0,0);
		/// <summary>
		/// Zoom per axis, so width and height can differ under AutoStretch.
		/// </summary>
		private SizeF _imageScale=new SizeF(1.0f,1.0f);
		
		private bool _enabledScrollbar=true;
		
		private const int ScrollBarInitWidth=16;
		/// <summary>
		/// Screen position of the last drag sample, because Control.MousePosition is in screen
		/// coordinates.
		/// </summary>
		private Point _pastMousePoint;
		/// <summary>
		/// Kept while scroll bars are disabled, so enabling them restores this width.
		/// </summary>
		private int _scrollBarWidth;
		private Win32PictureBoxSizeMode _sizeMode;
		private	Win32Support.StretchMode _stretchMode = Win32Support.StretchMode.COLORONCOLOR;

		#region　カーソル

		private System.Windows.Forms.Cursor _handOpenCursor;
		private System.Windows.Forms.Cursor _handCloseCursor;
	
		#endregion

		#region コントロール

		private System.Windows.Forms.HScrollBar hScrollBar;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.Panel panelImage;
		private System.Windows.Forms.Panel panelhScrollBar;
		private System.Windows.Forms.Panel panelScrollBarSpace;

		#endregion

		#region イベント
        private ImageMovedEventHandler _imageMoved;
		#endregion

//PUBLIC
		#region 初期化・終了化
		public Win32PictureBox()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			// Calls DrawImage, which returns at once because no bitmap exists yet.
			ScrollBarWidth = ScrollBarInitWidth;
			
			// Both cursors load from manifest resources located relative to this type's namespace.
			_handCloseCursor=new System.Windows.Forms.Cursor(this.GetType(),"graphics.HandClose_new.cur");
			_handOpenCursor = new System.Windows.Forms.Cursor(this.GetType(), "graphics.HandOpen_new.cur");
		}
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The control owns the GDI bitmap, so it deletes the handle here along with the
				// cursors.
				if(_hBitmap!=IntPtr.Zero)
					Win32Support.DeleteObject(_hBitmap);
				_handOpenCursor.Dispose();
				_handCloseCursor.Dispose();

			}
			base.Dispose( disposing );
		}
		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.panelImage = new System.Windows.Forms.Panel();
			this.panelhScrollBar = new System.Windows.Forms.Panel();
			this.panelScrollBarSpace = new System.Windows.Forms.Panel();
			this.panelhScrollBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(344, 16);
			this.hScrollBar.TabIndex = 0;
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Location = new System.Drawing.Point(344, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(16, 392);
			this.vScrollBar.TabIndex = 1;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// panelImage
			// 
			this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(344, 392);
			this.panelImage.TabIndex = 2;
			this.panelImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelImage_MouseUp);
			this.panelImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelImage_Paint);
			this.panelImage.MouseEnter += new System.EventHandler(this.panelImage_MouseEnter);
			this.panelImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelImage_MouseMove);
			this.panelImage.MouseLeave += new System.EventHandler(this.panelImage_MouseLeave);
			this.panelImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelImage_MouseDown);
			// 
			// panelhScrollBar
			// 
			this.panelhScrollBar.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.hScrollBar,
			this.panelScrollBarSpace});
			this.panelhScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelhScrollBar.Location = new System.Drawing.Point(0, 392);
			this.panelhScrollBar.Name = "panelhScrollBar";
			this.panelhScrollBar.Size = new System.Drawing.Size(360, 16);
			this.panelhScrollBar.TabIndex = 3;
			// 
			// panelScrollBarSpace
			// 
			this.panelScrollBarSpace.BackColor = System.Drawing.Color.LightGray;
			this.panelScrollBarSpace.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelScrollBarSpace.Location = new System.Drawing.Point(344, 0);
			this.panelScrollBarSpace.Name = "panelScrollBarSpace";
			this.panelScrollBarSpace.Size = new System.Drawing.Size(16, 16);
			this.panelScrollBarSpace.TabIndex = 1;
			// 
			// Win32PictureBox
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.panelImage,
			this.vScrollBar,
			this.panelhScrollBar});
			this.Name = "Win32PictureBox";
			this.Size = new System.Drawing.Size(360, 408);
			this.Resize += new System.EventHandler(this.Win32PictureBox_Resize);
			this.panelhScrollBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region 追加した画像を含むプロパティ

		/// <summary>
		/// 拡大縮小モード。HALFTONEに設定するとスクロール速度が低下します。通常はCOLORONCOLORを設定してください
		/// </summary>
		[
		Description("拡大縮小モード。HALFTONEに設定するとスクロール速度が低下します。通常はCOLORONCOLORを設定してください"),
		Category("Win32PictureBox"),
		DefaultValue(typeof(Win32Support.StretchMode),"COLORONCOLOR"),
		]
		public Win32Support.StretchMode StretchMode{
			get{
				return _stretchMode;
			}
			set{
				_stretchMode=value;
				DrawImage();
			}
		}
		/// <summary>
		/// サイズモード
		/// </summary>
		[
		Description("サイズモード"),
		Category("Win32PictureBox"),
		DefaultValue(typeof(Win32PictureBoxSizeMode),"Normal")
		]
		public Win32PictureBoxSizeMode SizeMode{
			get{
				return _sizeMode;
			}
			set{
				// Assigning the current mode returns early and skips the redraw.
				if(value==_sizeMode)
					return;
				_sizeMode=value;
				DrawImage();
			}
		}
		/// <summary>
		/// 画像をSystem.Drawingから操作するためのプロパティ
		/// </summary>
		[
			Browsable(false)
		]
		public Image Image{
			get{
				Image p=null;
				// Each read builds a new Image from the handle, so the caller owns the result and
				// should dispose it. With no picture it is null.
				if(_hBitmap!=IntPtr.Zero)
					p=Image.FromHbitmap(_hBitmap);
				return p;
			}
			// The old native bitmap is deleted before it is replaced. The control keeps its own
			// GDI copy made from the Bitmap, so the caller still owns and disposes the Image it
			// passed in. null clears the picture.
			set{
				if(_hBitmap!=IntPtr.Zero)
					Win32Support.DeleteObject(_hBitmap);
				if(value==null){
					_hBitmap=IntPtr.Zero;
					_bmpSize=new Size(0,0);
					panelImage.Invalidate();
					return;
				}
				// The cast requires a Bitmap; any other Image subclass throws InvalidCastException
				// here.
				Bitmap p=(Bitmap)value;
				// GetHbitmap makes a new GDI bitmap, which the control deletes on replacement or
				// Dispose.
				_hBitmap=p.GetHbitmap();
				_bmpSize.Width=p.Width;
				_bmpSize.Height=p.Height;
				DrawImage();
			}
		}
		/// <summary>
		/// 画像をWindow32経由で操作するためのプロパティ
		/// </summary>
		public IntPtr Hbitmap{
			get{
				return _hBitmap;
			}
			set{
				// The control takes ownership of the handle: the previous one is deleted, and this
				// one is deleted when it is replaced or disposed.
				if(_hBitmap!=IntPtr.Zero)
					Win32Support.DeleteObject(_hBitmap);
				_hBitmap=value;
				Win32Support.BITMAP bm;
				// GetObject fills the BITMAP struct, which is read only for the width and height.
				Win32Support.GetObject(_hBitmap,Marshal.SizeOf(typeof(Win32Support.BITMAP)),out bm);
				_bmpSize.Width=bm.bmWidth;
				_bmpSize.Height=bm.bmHeight;
				DrawImage();
			}
		}
		/// <summary>
		/// 画像の拡大・縮小率
		/// </summary>
		[
		Description("画像の拡大・縮小率"),
		Category("Win32PictureBox"),
		DefaultValue(typeof(SizeF),"1,1")
		]
		public SizeF ImageScale{
			get{return _imageScale;}
			set{
				// Keeps the panel center on the same image point. Example: panel width 400, X 100,
				// scale 1 to 2; the center is at 100+200=300, which becomes 600, so X = 600-200 =
				// 400.
				_imageTop.X=(int)(value.Width/_imageScale.Width*(_imageTop.X+panelImage.Width/2)-panelImage.Width/2);
				_imageTop.Y=(int)(value.Height/_imageScale.Height*(_imageTop.Y+panelImage.Height/2)-panelImage.Height/2);
				_imageScale=value;
				DrawImage();
			}
		}
		/// <summary>
		/// 表示領域の画像内での位置
		/// </summary>
		[
		Description("表示領域の画像内での位置"),
		Category("Win32PictureBox"),
		DefaultValue(typeof(Point),"0,0")
		]
		public Point ImageLocationTop{
			get{return _imageTop;}
			set{
				// The requested point is saved so it can be compared after DrawImage clamps
				// _imageTop. ImageMoved fires only when clamping left the point unchanged.
				Point tmp=value;
				_imageTop=value;
				DrawImage();
				if(tmp==_imageTop&&_imageMoved!=null)
					_imageMoved(this,new EventArgs());
			}
		}
		/// <summary>
		/// スクロールバーの有効・無効の切り替え
		/// </summary>
		[
		Description("スクロールバーの有効・無効の切り替え"),
		Category("Win32PictureBox"),
		DefaultValue(true)
		]
		public bool EnabledScrollBar{
			get{
				return _enabledScrollbar;
			}
			set{
				_enabledScrollbar=value;
				// DrawImage runs UpdateScrollBar, which can override these sizes whenever a bitmap
				// is present.
				if(!_enabledScrollbar){
					vScrollBar.Width=0;
					panelhScrollBar.Height=0;
				}else{
					vScrollBar.Width=_scrollBarWidth;
					panelhScrollBar.Height=_scrollBarWidth;
				}
				DrawImage();
			}
		}
		/// <summary>
		/// スクロールバーの幅. 0以下を指定すると幅0に設定される。
		/// </summary>
		[
		Description("スクロールバーの幅. 0以下を指定すると幅0に設定される。"),
		Category("Win32PictureBox"),
		DefaultValue(ScrollBarInitWidth)
		]
		public int ScrollBarWidth
		{
			get{
				return _scrollBarWidth;
			}
			set{
				// Negative widths become 0. The new width reaches the bars only when
				// UpdateScrollBar runs through DrawImage, so it needs a bitmap.
				if(value<0)
					_scrollBarWidth=0;
				else
					_scrollBarWidth=value;
				DrawImage();
					
			}
		}
		/// <summary>
		/// 画像の大きさ
		/// </summary>
		public Size BmpSize
		{
			get
			{
				return _bmpSize;
			}
		}

		/// <summary>
		/// 画像のスクロールイベント関連の設定
		/// </summary>
		public event ImageMovedEventHandler ImageMoved{
			add { _imageMoved+=value; }
			remove{ _imageMoved-=value; }
		}
		#endregion
		#region 追加した関数
		/// <summary>
		/// 画像を移動させます。
		/// </summary>
		/// <param name="dist">移動距離ベクトル</param>
		public void MoveImage(Point dist){
			// A zero move returns early, so it raises no ImageMoved event.
			if(dist.X==0&&dist.Y==0)
				return;
			ImageLocationTop=new Point(ImageLocationTop.X+dist.X,ImageLocationTop.Y+dist.Y);
		}
		#endregion
//PRIVATE
//関数
		#region 一時関数
		private void StretchBlt(Graphics destGraphics,Point destTop,Size destSize,IntPtr srcObject,Point srcTop,Size srcSize,Win32Support.TernaryRasterOperations operation)
		{

			// A memory DC compatible with the panel's HDC is needed to hold the source bitmap for
			// the blit.
			IntPtr hDC=destGraphics.GetHdc(), MemDC = Win32Support.CreateCompatibleDC(hDC);
			IntPtr hSrcObject = Win32Support.SelectObject(MemDC,srcObject);
		
			// The stretch mode is set on the destination DC, where StretchBlt applies it.
			Win32Support.SetStretchBltMode(hDC, _stretchMode);
			Win32Support.StretchBlt(hDC,destTop.X, destTop.Y,destSize.Width,destSize.Height,
				MemDC, srcTop.X, srcTop.Y,srcSize.Width, srcSize.Height, operation);

			// The original object is selected back before DeleteDC, so the bitmap is not left
			// selected in a DC that is being deleted.
			Win32Support.SelectObject(MemDC, hSrcObject);
			// The HDC from GetHdc must be released before the Graphics is used again or disposed.
			destGraphics.ReleaseHdc(hDC);
			Win32Support.DeleteDC(MemDC);
		}
		#endregion
		#region 再描画用関数
		/// <summary>
		/// 画像を再描画
		/// </summary>
		private void DrawImage(){
			if(_hBitmap==IntPtr.Zero)
				return;
			
			// The size mode may replace _imageScale, so it must run before any scaled size is
			// computed.
			UpdateImageTopAndScaleWithSizeMode();

			Size imgSize=new Size((int)(_bmpSize.Width*_imageScale.Width),(int)(_bmpSize.Height*_imageScale.Height));
			// MaxTop is the largest offset that still fills the panel. It is negative when the
			// image is smaller than the panel.
			Size MaxTop=imgSize-panelImage.Size;
			// Clamping to 0 comes before clamping to MaxTop. The next two lines then override both
			// for a small image.
			if(_imageTop.X<0) _imageTop.X=0;
			if(_imageTop.Y<0) _imageTop.Y=0;
			if(_imageTop.X>MaxTop.Width) _imageTop.X=MaxTop.Width;
			if(_imageTop.Y>MaxTop.Height) _imageTop.Y=MaxTop.Height;
			// A narrow image is centered. Example: image 200 wide, panel 400, MaxTop -200, so X
			// becomes -100 and the image starts 100 pixels into the panel.
			if(imgSize.Width<panelImage.Width) _imageTop.X=MaxTop.Width/2;
			if(imgSize.Height<panelImage.Height) _imageTop.Y=MaxTop.Height/2;
			// Scroll bar values are set from the clamped offset, so they stay within their
			// Maximum.
			UpdateScrollBar();
			// The panel region is limited to the image rectangle, shifted by the offset, so the
			// panel shows only where the image lies.
			panelImage.Region= new Region(new Rectangle(-_imageTop.X,-_imageTop.Y,imgSize.Width,imgSize.Height));

			// The 2 extra source pixels cover pixels that are only partly visible at the right and
			// bottom edges. Example: panel 400 at scale 2 gives 202 source pixels and 404
			// destination pixels.
			Size srcSize=new Size((int)(panelImage.Width/_imageScale.Width)+2,(int)(panelImage.Height/_imageScale.Height)+2);
			Point srcTop=new Point((int)(_imageTop.X/_imageScale.Width),(int)(_imageTop.Y/_imageScale.Height));
			Size destSize=new Size((int)(srcSize.Width*_imageScale.Width),(int)(srcSize.Height*_imageScale.Height));
			// A sub-pixel offset shifts the destination left or up. Example: scale 3, X 10 gives
			// srcTop.X 3 and destTop.X -(10%3) = -1.
			Point destTop=new Point(-(int)(_imageTop.X%_imageScale.Width),-(int)(_imageTop.Y%_imageScale.Height));
			using(Graphics g=panelImage.CreateGraphics())
				StretchBlt(g,destTop,destSize,_hBitmap,srcTop,srcSize,Win32Support.TernaryRasterOperations.SRCCOPY);
		}
		/// <summary>
		/// sizeModeによって表示画像の位置・拡大率を調整
		/// </summary>
		private void UpdateImageTopAndScaleWithSizeMode(){
			SizeF tmp=new SizeF(0,0);
			switch(_sizeMode){
				case Win32PictureBoxSizeMode.AutoStretch : 
					// This uses the whole control's size, not the panel's size.
					tmp.Width=(float)this.Width/_bmpSize.Width;
					tmp.Height=(float)this.Height/_bmpSize.Height;
					break;
				case Win32PictureBoxSizeMode.AutoStretchAspectSave :
					tmp.Width=(float) this.Width/_bmpSize.Width;
					tmp.Height=(float) this.Height/_bmpSize.Height;
					// The smaller of the two ratios is kept for both axes. Example: control
					// 360x408 with a 720x408 bitmap gives ratios 0.5 and 1, so both become 0.5.
					if(tmp.Width>tmp.Height)
						tmp.Width=tmp.Height;
					else
						tmp.Height=tmp.Width;
					break;
				case Win32PictureBoxSizeMode.Normal : 
					tmp=_imageScale;
					break;
			}
			_imageScale=tmp;
		}
		#region スクロールバー更新
		/// <summary>
		/// スクロールバーを表示状態に応じて更新
		/// </summary>
		private void UpdateScrollBar()
		{
			Size imgSize=new Size((int)(_bmpSize.Width*_imageScale.Width),(int)(_bmpSize.Height*_imageScale.Height));

			// Maximum is the scaled image size and LargeChange is the panel size, so the thumb
			// spans the visible fraction.
			vScrollBar.Maximum=imgSize.Height;
			vScrollBar.LargeChange=panelImage.Height;
			hScrollBar.Maximum=imgSize.Width;
			hScrollBar.LargeChange=(panelImage.Width);

			//高さ・幅の処理 
			if(_imageTop.X<0||(!this._enabledScrollbar)||(this._sizeMode==Win32PictureBoxSizeMode.AutoStretch)||(this._sizeMode==Win32PictureBoxSizeMode.AutoStretchAspectSave))
			{
				hScrollBar.Value=0;	
				panelhScrollBar.Height=0;
			}else{
				hScrollBar.Value=_imageTop.X;	
				panelhScrollBar.Height=_scrollBarWidth;
				panelScrollBarSpace.Width=_scrollBarWidth;
				
			}
			if(_imageTop.Y<0||(!this._enabledScrollbar)||(this._sizeMode==Win32PictureBoxSizeMode.AutoStretch)||(this._sizeMode==Win32PictureBoxSizeMode.AutoStretchAspectSave))
			{
				vScrollBar.Value=0;	
				vScrollBar.Width=0;
			}else{
				vScrollBar.Value=_imageTop.Y;					
				vScrollBar.Width=_scrollBarWidth;
			}
		}
		#endregion
		#endregion
		#region イベント関数
		#region Mouse関連
		private void panelImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_hBitmap==IntPtr.Zero)
				return;
			if((e.Button&System.Windows.Forms.MouseButtons.Left)!=0)
			{
				// Only a left press starts a drag sample. The cursor swap below happens for any
				// button.
				this._pastMousePoint=System.Windows.Forms.Control.MousePosition;
			}
			if(this.Cursor==_handOpenCursor)
				this.Cursor=_handCloseCursor;
			// Forwards the panel's event to this control's own MouseDown listeners. The
			// coordinates stay relative to the panel.
			this.OnMouseDown(e);
		}
		private void panelImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp(e);
			if(this.Cursor==_handCloseCursor)
				this.Cursor=_handOpenCursor;
		}
		
		private void panelImage_MouseEnter(object sender, System.EventArgs e)
		{
			// The hand cursor is shown only when there is a picture to drag.
			if(_hBitmap==IntPtr.Zero)
				return;
			this.Cursor=_handOpenCursor;
		}
		private void panelImage_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor=System.Windows.Forms.Cursors.Default;
		}

		private void panelImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button&System.Windows.Forms.MouseButtons.Left)!=0)
			{
				// The vector is previous minus current, so dragging right lowers X and the image
				// follows the cursor.
				Point vecPast=new Point(_pastMousePoint.X-System.Windows.Forms.Control.MousePosition.X,_pastMousePoint.Y-System.Windows.Forms.Control.MousePosition.Y);
				_pastMousePoint.X = System.Windows.Forms.Control.MousePosition.X;
				_pastMousePoint.Y = System.Windows.Forms.Control.MousePosition.Y;
				// Moves through ImageLocationTop, so clamping and the ImageMoved event apply to
				// drags.
				MoveImage(vecPast);
			}
			this.OnMouseMove(e);
		}
		#endregion
		#region ScrollBar関連
		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Scroll bar values go through the property, so they are clamped the same way as
			// drags.
			ImageLocationTop = new Point(ImageLocationTop.X,e.NewValue);
		}

		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			ImageLocationTop = new Point(e.NewValue,ImageLocationTop.Y);
		}
		#endregion
		#region サイズ変更・再描画
		private void Win32PictureBox_Resize(object sender, System.EventArgs e)
		{
			DrawImage();
		}
		/// <summary>
		/// Repaints by drawing through CreateGraphics with DrawImage. PaintEventArgs.Graphics is
		/// not used.
		/// </summary>
		private void panelImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawImage();
		}
		#endregion
		#endregion
	}
	/// <summary>
	/// Win32Supportクラスは、Win32APIのラップクラスやインポートを管理します。
	/// </summary>
	public class Win32Support{
//API　インポート文
		#region API
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern
			IntPtr CreateCompatibleDC(IntPtr hDC);
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern
			Bool DeleteDC(IntPtr hdc);
		[DllImport("gdi32.dll", ExactSpelling=true)]
		public static extern 
			IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern
			Bool DeleteObject(IntPtr hObject);
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern 
			IntPtr CreateCompatibleBitmap(IntPtr hObject,int width,int height);
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern 
			Bool BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth,int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern 
			Bool StretchBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth,int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, int nWidthSrc,int nHeightSrc, TernaryRasterOperations dwRop);
		[DllImport("gdi32.dll")] 
		public static extern 
			bool SetBrushOrgEx(IntPtr hdc,int nXOrg, int nYOrg, IntPtr lppt); 
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern 
			int SetStretchBltMode(IntPtr hdc,StretchMode iStretchMode);
		[DllImport("gdi32.dll")]
		public static extern 
			int GetObject(IntPtr hgdiobj,int cbBuffer, out BITMAP lpvObject);

		#endregion

//API 構造体、列挙体
		#region API内で使用する構造体・列挙体
		public enum Bool
		{
			/// <summary>
			/// Matches the Win32 BOOL result, with 0 for failure and 1 for success.
			/// </summary>
			False = 0,
			True = 1,
		}
		/// <summary>
		/// The field order and types follow the GDI BITMAP layout that GetObject fills.
		/// </summary>
		public struct BITMAP
		{
			public int bmType;
			public int bmWidth;
			public int bmHeight;
			public int bmWidthBytes;
			public UInt16 bmPlanes;
			public UInt16 bmBitsPixel;
			public IntPtr bmBits;
		}
		public enum TernaryRasterOperations
		{
			SRCCOPY =     0x00CC0020, /* dest = source*/
			SRCPAINT =    0x00EE0086, /* dest = source OR dest*/
			SRCAND =      0x008800C6, /* dest = source AND dest*/
			SRCINVERT =   0x00660046, /* dest = source XOR dest*/
			SRCERASE =    0x00440328, /* dest = source AND (NOT dest )*/
			NOTSRCCOPY =  0x00330008, /* dest = (NOT source)*/
			NOTSRCERASE = 0x001100A6, /* dest = (NOT src) AND (NOT dest) */
			MERGECOPY =   0x00C000CA, /* dest = (source AND pattern)*/
			MERGEPAINT =  0x00BB0226, /* dest = (NOT source) OR dest*/
			PATCOPY =     0x00F00021, /* dest = pattern*/
			PATPAINT =    0x00FB0A09, /* dest = DPSnoo  pattern OR (NOT source) OR dest */
			PATINVERT =   0x005A0049, /* dest = pattern XOR dest*/
			DSTINVERT =   0x00550009, /* dest = (NOT dest)*/
			BLACKNESS =   0x00000042, /* dest = BLACK*/
			WHITENESS =   0x00FF0062  /* dest = WHITE */
		}
		public enum StretchMode
		{
			BLACKONWHITE = 1,
			WHITEONBLACK = 2,
			COLORONCOLOR = 3,
			HALFTONE = 4,
			/// <summary>
			/// Shares the value 4 with HALFTONE, as in the GDI constants.
			/// </summary>
			MAXSTRETCHBLTMODE =4,
		}

		#endregion

	}
	/// <summary>
	/// Signature of the ImageMoved event raised by the ImageLocationTop setter.
	/// </summary>
	public delegate void ImageMovedEventHandler(object sender, System.EventArgs e);
		#region 追加enum
	/// <summary>
	/// Normal keeps ImageScale. AutoStretch fits each axis separately. AutoStretchAspectSave uses
	/// the smaller ratio for both axes.
	/// </summary>
	public enum Win32PictureBoxSizeMode
	{
		Normal=0,
		AutoStretch,
		AutoStretchAspectSave,
	}
	#endregion
}
