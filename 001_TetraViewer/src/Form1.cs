/*
 * Main MDI window of an image viewer, which loads Susie plug-ins through a native bridge DLL at
 * startup and opens each file named on the command line, by drag and drop or from the open dialog
 * in its own ChildForm. Menu, tool bar and child mouse, wheel and key events all go through
 * GetTargetChildForms, so a command reaches every child when linking is on and only the active
 * child otherwise. Zoom, file stepping and window layout are pushed into the children this way.
 * After each change the status bar and zoom box are refreshed from the active child's ImageSize,
 * FileName, ActiveImagePos, ImageFileListNum, SizeMode and ImageScale.
 */
using System.IO;
using System.Text.RegularExpressions;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TetraViewer
{
	/// <summary>
	/// Form1 の概略の説明です。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Entry points of the plug-in bridge DLL. The constructor calls Spi_Init before any
		/// Spi_LoadPlugin call.
		/// </summary>
		[DllImport("Susie_PlugIn_DLL.DLL")]
		static extern void Spi_FreeAllPlugin();
        [DllImport("Susie_PlugIn_DLL.DLL")]
        static extern int Spi_LoadPlugin(string plugin);
        [DllImport("Susie_PlugIn_DLL.DLL")]
        static extern IntPtr Spi_GetPicture(int handle, string filename);
        [DllImport("Susie_PlugIn_DLL.DLL")]
        static extern IntPtr Spi_GetPictureAuto(string filename, out int handle);
        [DllImport("Susie_PlugIn_DLL.DLL")]
        static extern int Spi_GetPluginInfo(int handle, int n, System.Text.StringBuilder buf, int buf_size);
        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern bool Spi_Init();

        /// <summary>
        /// Backing field for the link mode. Writing it directly, as NewChildForm does, changes the
        /// mode without touching the two check marks.
        /// </summary>
        private bool _imageLinkEnable = false;
        /// <summary>
        /// Link mode: when true, zoom, stepping, stretching and dragging act on all child windows
        /// instead of only the active one.
        /// </summary>
        private bool ImageLinkEnable
        {
            get
            {
                return _imageLinkEnable;
            }
            set
            {
                // Keeps the tool bar button and the Image menu item checked in step with the mode,
                // so each way of toggling shows the same state.
                _imageLinkEnable = toolStripButtonLink.Checked = toolStripMenuItemLink.Checked = value;
            }
        }


		/// <summary>
		/// Screen position of the cursor at the last mouse-down or drag step, used to work out how
		/// far the images move.
		/// </summary>
		private System.Drawing.Point _oldMousePos = new Point();
		/// <summary>
		/// Link mode saved at a right-button press, put back when the button is released.
		/// </summary>
		private bool _oldImageLinkEnable;

        /// <summary>
        /// Number of files moved per next/previous step. Kept at 1 or more by the step combo box
        /// handler.
        /// </summary>
        private int _imageNextNum = 1;


		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // Sets the menu strip's position again after the designer code has placed both strips
            // in the tool strip panel.
            menuStrip1.Location = new Point(0, 0);

            // The zoom box events are wired here. Enter in the box reuses the selection handler,
            // so a typed value is applied like a picked one.
            this.toolStripComboBoxZoom.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            this.toolStripComboBoxZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            
            //プラグイン
            string startupDir = System.Windows.Forms.Application.StartupPath;
            DirectoryInfo startupDirInfo = new DirectoryInfo(startupDir);
            // Initializes the bridge before the loop below loads plug-ins into it.
            Spi_Init();
            if (Directory.Exists(startupDir))
            {
                // Every *.spi file in the program folder is loaded, in the order GetFiles returns
                // them.
                foreach (FileInfo fileInfo in startupDirInfo.GetFiles("*.spi"))
                {
                    Spi_LoadPlugin(fileInfo.FullName);
                }
            }

			// Index 0 is the program path, so only the arguments after it are opened. These files
			// are opened after the plug-ins above are loaded, so the plug-ins can read them.
			String[] args = System.Environment.GetCommandLineArgs();
			// Index 0 is skipped. Each remaining argument opens its own child window at scale 1.0
			// in Normal mode.
			for (int i=1;i<args.Length ;i++ )
			{
				NewChildForm(args[i]);
			}

            //OpenFileDialog 初期設定
            string[] extList = new Misc().GetExtList();
            // Builds the dialog filter as a description part and a pattern part split by '|'. With
            // two entries a and b the result is "画像ファイル(a, b)|a;b;".
            string tmpStr = "画像ファイル(";
            for (int i = 0; i < extList.Length; ++i)
            {
                tmpStr += extList[i];
                // The last entry closes the parenthesis; the others are followed by a comma.
                if (i == extList.Length - 1)
                    tmpStr += ")";
                else
                    tmpStr += ", ";
            }
            tmpStr += "|";
            foreach (string extStr in extList)
            {
                tmpStr += extStr + ";";
            }
            this.openFileDialog1.Filter = tmpStr;
        }



		///////////////////////////
		//ここから独自コードです///
		/////////////////////////

        /// <summary>
        /// File open時のイベント処理
        /// </summary>
        private void Form1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            IDataObject d = e.Data;

            //ファイル以外には無視
            bool isFileObj = false;
            // Scans every format offered by the drop and only continues if a file list is among
            // them.
            foreach (string format in d.GetFormats())
            {
                if (format == DataFormats.FileDrop)
                {
                    isFileObj = true;
                }
            }
            if (!isFileObj) return;

            // Each dropped path opens a separate child window, in the order given by the drop
            // data.
            string[] dropFiles = (string[])d.GetData(DataFormats.FileDrop);
            foreach (string fname in dropFiles)
            {
                NewChildForm(fname);
            }
        }

		// 新規子ウィンドウ作成
		private void NewChildForm(String fname)
		{
			// Opens at scale 1.0 in Normal mode.
			NewChildForm(fname,Win32PictureBox.Win32PictureBoxSizeMode.Normal,(float)1.0);
		}
		/// <summary>
		/// Creates one child window, hooks the parent's handlers to its events, applies the size
		/// mode and scale, and shows it. The window copy command also uses this overload, so the
		/// copy takes the source's mode and scale.
		/// </summary>
		private void NewChildForm(String fname,Win32PictureBox.Win32PictureBoxSizeMode sizeMode,float scale)
		{
			ChildForm childForm = new ChildForm(fname,this);
			// A new window takes the current halftone setting from the menu check mark.
			childForm.EnabledStretchHalfTone = this.toolStripMenuItemStretchHalfTone.Checked;
            childForm.MdiParent = this;

			// Wheel, mouse and key events of the child are all routed to this form, so they can be
			// applied to one or all windows.
			childForm.MouseWheel += new MouseEventHandler(MouseWheelMove);
			childForm.KeyDown += new KeyEventHandler(this.Child_KeyDown);
			childForm.MouseDown += new MouseEventHandler(this.formChild_MouseDown);
			childForm.MouseUp += new MouseEventHandler(this.formChild_MouseUp);
			childForm.MouseMove += new MouseEventHandler(this.formChild_MouseMove);
			childForm.KeyDown += new KeyEventHandler(this.formChild_KeyDown);
			childForm.KeyUp += new KeyEventHandler(this.formChild_KeyUp);

            // The child raises this when its scale changes, and the zoom box and stretch check
            // mark are then refreshed.
            childForm.ImageScaleChangeEvent += new EventHandler(this.formChild_ImageScaleChangeEvent);

			// While size mode and scale are set and the window is shown, the backing field is
			// false. Any code that reads ImageLinkEnable during those steps sees linking off, and
			// the check marks are left unchanged. The field is set back to true afterwards.
			if (this.ImageLinkEnable) 
			{
				//処理中にイベントを発生させない
				this._imageLinkEnable=false;

                childForm.SizeMode = sizeMode;
                childForm.ImageScale = scale;
				childForm.Show();

				this._imageLinkEnable=true;
			}
			else 
			{
				childForm.SizeMode = sizeMode;
                childForm.ImageScale = scale;
				childForm.Show();
			}

            // Updates the status bar and position box from whichever child is active after Show.
            RefreshActiveWindowImageInfo();

            this.Refresh();
		}

		/// <summary>
		/// Steps n files (negative goes back) in each target window. Nothing happens when no child
		/// window is open.
		/// </summary>
		private void NextFileOpen(int n)
		{
			if (this.MdiChildren.Length==0) return;

            foreach (Form childForm in this.GetTargetChildForms())
            {
                ChildForm ch = (ChildForm)childForm;
                ch.NextFileOpen(n);
                // Refreshed after each window, so the status bar ends up showing the active
                // child's position.
                RefreshActiveWindowImageInfo();
            }
		}

        /// <summary>
        /// Sets an absolute scale. Size mode is forced to Normal first, so a stretched window
        /// leaves the stretch mode.
        /// </summary>
        private void SetImageScale(float scale)
        {
            foreach (Form childForm in this.GetTargetChildForms())
            {
                ChildForm ch = (ChildForm)childForm;
                ch.SizeMode = Win32PictureBox.Win32PictureBoxSizeMode.Normal;
                ch.ImageScale = scale;
            }
        }

        /// <summary>
        /// Multiplies each target window's current scale: starting at 1.0, zooming in twice gives
        /// 4.0, and zooming out once after that gives 2.0.
        /// </summary>
        private void MultiplyImageScale(float mul)
        {
            foreach (Form childForm in this.GetTargetChildForms())
            {
                ChildForm ch = (ChildForm)childForm;
                ch.SizeMode = Win32PictureBox.Win32PictureBoxSizeMode.Normal;
                ch.ImageScale *= mul;
            }
        }

        /// <summary>
        /// Pulls the first run of digits and dots from the zoom box text: "2.0倍" gives 2.0 and
        /// "0.25" gives 0.25. Text with no digits, such as "等倍", gives 1.0.
        /// </summary>
        private float ParseScaleString(string str)
        {
            Regex reg = new Regex(@"[.\d]+");
            System.Text.RegularExpressions.Match result = reg.Match(str);
            if (result.Success)
            {
                return float.Parse(result.Value);
            }
            else
            {
                return (float)1.0;
            }
        }

        /// <summary>
        /// Writes the active child's zoom into the zoom box. Normal mode shows "等倍" at exactly 1.0
        /// and otherwise the scale plus "倍", e.g. "2倍" for 2.0. The two stretch modes show fixed
        /// labels. When no child is active the box shows "1.0倍".
        /// </summary>
        private void SetActiveImageScaleToComboBoxItemZoom()
        {
            ChildForm chForm = (ChildForm)this.ActiveMdiChild;
            if (chForm == null)
            {
                toolStripComboBoxZoom.Text = "1.0倍";
                return;
            }

            string str;
            switch (chForm.SizeMode)
            {
                case Win32PictureBox.Win32PictureBoxSizeMode.Normal:
                    if (chForm.ImageScale == (float)1.0)
                    {
                        str = "等倍";
                    }
                    else
                    {
                        str = chForm.ImageScale.ToString() + "倍";
                    }
                    break;
                case Win32PictureBox.Win32PictureBoxSizeMode.AutoStretchAspectSave:
                    str = "ウィンドウに合わせる(縦横比保存)";
                    break;
                case Win32PictureBox.Win32PictureBoxSizeMode.AutoStretch:
                    str = "ウィンドウに合わせる";
                    break;
                default:
                    str = "--";
                    break;
            }

            toolStripComboBoxZoom.Text = str;

        }

        /// <summary>
        /// Does nothing when no child is active, leaving the zoom box and the check mark as they
        /// were.
        /// </summary>
        private void RefreshActiveWindowZoomInfo()
        {
            ChildForm chForm = (ChildForm)this.ActiveMdiChild;
            if (chForm == null) return;

            this.SetActiveImageScaleToComboBoxItemZoom();
            // The stretch menu item is checked only for the aspect-preserving stretch mode.
            this.toolStripMenuItemAutoStretch.Checked = (chForm.SizeMode == Win32PictureBox.Win32PictureBoxSizeMode.AutoStretchAspectSave);
        }

        /// <summary>
        /// With no active child all three fields are cleared. Otherwise the size shows as "640 x
        /// 480" and the position as "3/10", the active position over the number of files in the
        /// list.
        /// </summary>
        private void RefreshActiveWindowImageInfo()
        {
            ChildForm chForm = (ChildForm)this.ActiveMdiChild;
            if (chForm == null)
            {
                this.toolStripStatusLabelImageSize.Text = "";
                this.toolStripStatusLabelFileName.Text = "";
                this.toolStripTextBoxImagePosInDir.Text = "";
                return;
            }
            this.toolStripStatusLabelImageSize.Text = String.Format("{0} x {1}", chForm.ImageSize.Width, chForm.ImageSize.Height);
            this.toolStripStatusLabelFileName.Text = chForm.FileName;
            this.toolStripTextBoxImagePosInDir.Text = String.Format("{0}/{1}", chForm.ActiveImagePos, chForm.ImageFileListNum);
        }

        /// <summary>
        /// Returns all MDI children when linked, otherwise a one-element array with the active
        /// child, or an empty array when there is none. The result is never null, so callers loop
        /// over it without checks.
        /// </summary>
        private Form[] GetTargetChildForms()
        {
            if (ImageLinkEnable)
            {
                return this.MdiChildren;
            }
            else
            {
                Form[] resultArray;
                if (this.ActiveMdiChild == null)
                {
                    resultArray = new Form[0];
                }
                else
                {
                    resultArray = new Form[1];
                    resultArray[0] = this.ActiveMdiChild;
                }
                return resultArray;
            }
        }

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItemFileClose_Click(object sender, System.EventArgs e)
		{
			if (this.ActiveMdiChild==null) return;
			// Closes only the active child window.
			this.ActiveMdiChild.Close();
		}

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
        {
            DialogResult res = this.openFileDialog1.ShowDialog();
			if (res != DialogResult.OK) return;

            // The dialog allows several files, and each file chosen opens its own window.
            foreach (string fname in this.openFileDialog1.FileNames)
            {
                NewChildForm(fname);
            }
        }

        private void ToolStripMenuItemVisibleToolbar_Click(object sender, EventArgs e)
        {
            // Toggles the check mark first, then uses it as the visibility of the tool bar.
            this.toolStripMenuItemVisibleToolbar.Checked = !this.toolStripMenuItemVisibleToolbar.Checked;
            this.toolStripToolBar.Visible = this.toolStripMenuItemVisibleToolbar.Checked;
        }

        private void toolStripMenuItemVisibleStatusBar_Click(object sender, EventArgs e)
		{
			// Same toggle pattern, for the status bar.
			this.toolStripMenuItemVisibleStatusBar.Checked = !this.toolStripMenuItemVisibleStatusBar.Checked;
            this.statusStrip1.Visible = this.toolStripMenuItemVisibleStatusBar.Checked;
		}

		private void menuItemZoomEq_Click(object sender, System.EventArgs e)
		{
			this.SetImageScale((float)1.0);
		}

		private void menuItemZoomIn_Click(object sender, System.EventArgs e)
		{
            this.MultiplyImageScale((float)2.0);
		}

		private void menuItemZoomOut_Click(object sender, System.EventArgs e)
		{
            this.MultiplyImageScale((float)0.5);

		}
		/// <summary>
		/// Forward and back both use the step size from the combo box, negated for back.
		/// </summary>
		private void menuItemNextFileOpen(object sender, System.EventArgs e)
		{
			this.NextFileOpen(_imageNextNum);
		}

		private void menuItemBackFileOpen(object sender, System.EventArgs e)
		{
			this.NextFileOpen(-_imageNextNum);
		}

        /// <summary>
        /// Switches the target windows to aspect-preserving stretch and shows that in the zoom box.
        /// Nothing happens when no child window is open.
        /// </summary>
        private void menuButtonItemAutoStretch_Activate(object sender, EventArgs e)
        {
            if (this.MdiChildren.Length == 0) return;

            foreach (Form childForm in this.GetTargetChildForms())
            {
                ChildForm ch = (ChildForm)childForm;
                ch.SizeMode = Win32PictureBox.Win32PictureBoxSizeMode.AutoStretchAspectSave;
            }
            this.SetActiveImageScaleToComboBoxItemZoom();
        }

		/// <summary>
		/// Flips the halftone setting and applies it to every child window, whether or not linking
		/// is on.
		/// </summary>
		private void menuButtonItemStretchHalfTone_Activate(object sender, EventArgs e)
		{
			if (this.toolStripMenuItemStretchHalfTone.Checked) 
			{
				this.toolStripMenuItemStretchHalfTone.Checked = false;
			}
			else 
			{
				this.toolStripMenuItemStretchHalfTone.Checked = true;
			}
			foreach(Form childForm in this.MdiChildren) 
			{
				ChildForm ch = (ChildForm)childForm;
				ch.EnabledStretchHalfTone = this.toolStripMenuItemStretchHalfTone.Checked;
			}
		}
		/// <summary>
		/// Goes through the property so both check marks follow the new state.
		/// </summary>
		private void menuButtonItemLink_Activate(object sender, EventArgs e)
		{
			if (this.ImageLinkEnable)
			{
				this.ImageLinkEnable = false;
			}
			else
			{
				this.ImageLinkEnable = true;
			}
		}

		private void menuItemWindowCascade_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.Cascade);
		}

		private void menuItemWindowTileHorizontal_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void menuItemWindowTileVertical_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		private void menuItemWindowCopy_Click(object sender, System.EventArgs e)
		{
			ChildForm ch = (ChildForm)this.ActiveMdiChild;
			if (ch==null)return;
            // Opens a second window on the same file with the same size mode and scale.
            this.NewChildForm(ch.FileName, ch.SizeMode, ch.ImageScale);
		}

		private void menuItemWindowCloseAll_Click(object sender, System.EventArgs e)
		{
			// Closes every child window, whatever the link mode.
			foreach(Form childForm in this.MdiChildren) 
			{
				childForm.Close();
			}
		}
		private void menuItemVersion_Click(object sender, System.EventArgs e)
		{
			VersionInfoDialog vd = new VersionInfoDialog();
			vd.ShowDialog();
		}
		/// <summary>
		/// A negative wheel delta steps forward and a positive one steps back, by the current step
		/// size.
		/// </summary>
		private void MouseWheelMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Delta<0) {
				this.NextFileOpen(this._imageNextNum);
			} else {
				this.NextFileOpen(-this._imageNextNum);
			}
		}

		private void Child_KeyDown(object sender, KeyEventArgs e)
		{
		}

        /// <summary>
        /// Records where the press happened so the first drag step has a start point. A right press
        /// turns linking on for the drag and saves the earlier state.
        /// </summary>
        private void formChild_MouseDown(object sender, MouseEventArgs e)
        {
            this._oldMousePos = Control.MousePosition;
            if (e.Button == MouseButtons.Right)
            {
                this._oldImageLinkEnable = this.ImageLinkEnable;
                this.ImageLinkEnable = true;
            }
        }

        /// <summary>
        /// Restores the link state saved at the right-button press.
        /// </summary>
        private void formChild_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.ImageLinkEnable = this._oldImageLinkEnable;
            }
        }

        /// <summary>
        /// Moves images while the right button is held, or while the left button is held with
        /// linking on. Because a right press has already switched linking on, a right drag always
        /// pans every window.
        /// </summary>
        private void formChild_MouseMove(object sender, MouseEventArgs e)
        {
            if
            (
                (
                e.Button == MouseButtons.Right
                )
                ||
                (
                e.Button == MouseButtons.Left
                &&
                this.ImageLinkEnable
                )
            )
            {
                // Delta is the last position minus the current one: from (100,100) to (110,105) it
                // is (-10,-5). Each move event then starts from the new position.
                Point delta = this._oldMousePos - (Size)Control.MousePosition;
                this._oldMousePos = Control.MousePosition;
                foreach (Form childForm in this.MdiChildren)
                {
                    ChildForm ch = (ChildForm)childForm;
                    // In a left drag the active window is skipped, and only the other windows get
                    // the delta.
                    if ((e.Button == MouseButtons.Left) && (ch == this.ActiveMdiChild))
                    {//ドラッグで移動する場合はアクティブフォームを除く
                        continue;
                    }
                    ch.MoveImage(delta);
                }

            }
        }

		/// <summary>
		/// Holding Space turns linking on. PageDown and PageUp step forward and back like the
		/// wheel.
		/// </summary>
		private void formChild_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space) 
			{
				this.ImageLinkEnable = true;
			}
			if (e.KeyCode == Keys.PageDown) 
			{
				this.NextFileOpen(this._imageNextNum);
			}
			if (e.KeyCode == Keys.PageUp) 
			{
				this.NextFileOpen(-this._imageNextNum);
			}
		}
		/// <summary>
		/// Releasing Space sets linking off, whatever state it had before Space was pressed.
		/// </summary>
		private void formChild_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space) 
			{
				this.ImageLinkEnable = false;
			}
		}

        private void formChild_ImageScaleChangeEvent(object sender, EventArgs e)
        {
            this.RefreshActiveWindowZoomInfo();
        }

        /// <summary>
        /// Enter applies the typed zoom text. The event argument is passed as null, which the
        /// selection handler does not read.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ComboBox_SelectedIndexChanged(sender,null);
            }
        }


        /// <summary>
        /// The aspect-preserving label has to match exactly to select stretching. Any other text
        /// goes through ParseScaleString and becomes a Normal-mode scale.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.toolStripComboBoxZoom.Text.CompareTo("ウィンドウに合わせる(縦横比保存)") == 0)
            {
                menuButtonItemAutoStretch_Activate(sender, null);
            }
            else
            { 
                this.SetImageScale(ParseScaleString(this.toolStripComboBoxZoom.Text));
            }
        }

        /// <summary>
        /// Runs when the active child changes, so the status bar, zoom box and stretch check mark
        /// describe the newly active window.
        /// </summary>
        private void Form1_MdiChildActivate(object sender, EventArgs e)
        {
            this.RefreshActiveWindowImageInfo();
            this.RefreshActiveWindowZoomInfo();
        }
        
        /// <summary>
        /// Only a drop that carries a file list gets a Copy/Move effect set, which lets DragDrop be
        /// raised for it.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            IDataObject d = e.Data;
            bool isFileObj = false;

            foreach (string format in d.GetFormats())
            {
                if (format == DataFormats.FileDrop)
                {
                    isFileObj = true;
                }
            }
            if (!isFileObj) return;

            //エフェクトの設定
            e.Effect = DragDropEffects.Copy | DragDropEffects.Move;			
        }

        /// <summary>
        /// Reacts only to Enter. With no active child the box is cleared.
        /// </summary>
        private void toolStripTextBoxImagePosInDir_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Enter) return;

            ChildForm ch = (ChildForm)this.ActiveMdiChild;
            if (ch == null)
            {
                toolStripTextBoxImagePosInDir.Text = "";
                return;
            }

            int next;
            try
            {
                // Reads the number before '/', so both "5" and "5/20" go to position 5. Text that
                // does not parse keeps the current position.
                string[] text = toolStripTextBoxImagePosInDir.Text.Split('/');
                next = int.Parse(text[0]);
            }
            catch
            {
                next = ch.ActiveImagePos;
            }
            // Positions run from 1 to ImageFileListNum. Anything outside that range falls back to
            // the current position.
            if (next <= 0 || next > ch.ImageFileListNum)
                next = ch.ActiveImagePos;

            ch.ImagePosFileOpen(next);
            this.RefreshActiveWindowImageInfo();
        }

        private void toolStripComboBoxNextImageNum_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty or non-numeric text makes int.Parse throw, and the catch resets the step
                // to 1. Writing "1" back raises TextChanged again, but that text parses, so it
                // does not recurse further.
                _imageNextNum = int.Parse(toolStripComboBoxNextImageNum.Text);
                if (_imageNextNum <= 0)
                {
                    _imageNextNum = 1;
                    toolStripComboBoxNextImageNum.Text = "1";
                }
            }
            catch
            {
                _imageNextNum = 1;
                toolStripComboBoxNextImageNum.Text="1";
            }
        }

        private void ToolStripMenuItemHelpUsage_Click(object sender, EventArgs e)
        {
            // The help file is opened through its shell association, from the program's folder,
            // whatever the working directory is.
            Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "tetraviewer_usage.mht"));
        }



		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Disposes the designer's component container when called from Dispose(), then the base
		/// form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisibleStatusBar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStretchHalfTone;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackImage;
		/// <summary>
		/// Container for designer-created components, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripToolBar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFileClose;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToolbarView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisibleToolbar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNextImage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLink;
        private System.Windows.Forms.ToolStripButton toolStripButtonWindowTileVertical;
        private System.Windows.Forms.ToolStripButton toolStripButtonWindowTileHorizontal;
        private System.Windows.Forms.ToolStripButton toolStripButtonWinDuplicate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomEq;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxZoom;
		private System.Windows.Forms.ToolStripButton toolStripButtonBackImage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonLink;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ToolStripPanel toolStripPanel1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItemWindow;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItemWindowTileVertical;
        private ToolStripMenuItem toolStripMenuItemWindowTileHorizontal;
        private ToolStripMenuItem toolStripMenuItemWindowCascade;
        private ToolStripMenuItem toolStripMenuItemHelp;
        private ToolStripMenuItem toolStripMenuItemVersionInfo;
        private ToolStripMenuItem toolStripMenuItemWindowCopy;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItemWindowCloseAll;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItemZoom;
        private ToolStripMenuItem toolStripMenuItemZoomEq;
        private ToolStripMenuItem toolStripMenuItemZoomIn;
        private ToolStripMenuItem toolStripMenuItemZoomOut;
        private ToolStripMenuItem toolStripMenuItemAutoStretch;
        private ToolStripButton toolStripButtonAutoStretch;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonNextImage;
        private ToolStripComboBox toolStripComboBoxNextImageNum;

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelImageSize;
        private ToolStripStatusLabel toolStripStatusLabelFileName;
        private ToolStripTextBox toolStripTextBoxImagePosInDir;
        private ToolStripMenuItem ToolStripMenuItemHelpUsage;
        private ToolStripButton toolStripButtonFileOpen;
        private ToolStripButton toolStripButtonWindowCloseAll;
        private ToolStripSeparator toolStripSeparator8;


        /// <summary>
        /// Designer layout: it builds the menus, the tool bar with the zoom and step boxes, the
        /// status bar and the tool strip panel, and wires most click handlers. It also makes this
        /// form an MDI container that accepts drops.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemToolbarView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVisibleToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVisibleStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNextImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBackImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemStretchHalfTone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomEq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAutoStretch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWindowTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWindowTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemWindowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemWindowCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHelpUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWindowCloseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWindowTileVertical = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWindowTileHorizontal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWinDuplicate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAutoStretch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomEq = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBackImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNextImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxNextImageNum = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripTextBoxImagePosInDir = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLink = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelImageSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStripToolBar.SuspendLayout();
            this.toolStripPanel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemToolbarView,
            this.toolStripMenuItemImage,
            this.toolStripMenuItemZoom,
            this.toolStripMenuItemWindow,
            this.toolStripMenuItemHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(538, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFileOpen,
            this.toolStripMenuItemFileClose,
            this.toolStripSeparator4,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(66, 20);
            this.toolStripMenuItemFile.Text = "ファイル(&F)";
            // 
            // toolStripMenuItemFileOpen
            // 
            this.toolStripMenuItemFileOpen.Image = global::TetraViewer.Properties.Resources.folder_picture;
            this.toolStripMenuItemFileOpen.Name = "toolStripMenuItemFileOpen";
            this.toolStripMenuItemFileOpen.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItemFileOpen.Text = "開く(&O)";
            this.toolStripMenuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // toolStripMenuItemFileClose
            // 
            this.toolStripMenuItemFileClose.Name = "toolStripMenuItemFileClose";
            this.toolStripMenuItemFileClose.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItemFileClose.Text = "閉じる(&C)";
            this.toolStripMenuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(113, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItemExit.Text = "終了(&X)";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // toolStripMenuItemToolbarView
            // 
            this.toolStripMenuItemToolbarView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVisibleToolbar,
            this.toolStripMenuItemVisibleStatusBar});
            this.toolStripMenuItemToolbarView.Name = "toolStripMenuItemToolbarView";
            this.toolStripMenuItemToolbarView.Size = new System.Drawing.Size(57, 20);
            this.toolStripMenuItemToolbarView.Text = "表示(&V)";
            // 
            // toolStripMenuItemVisibleToolbar
            // 
            this.toolStripMenuItemVisibleToolbar.Checked = true;
            this.toolStripMenuItemVisibleToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemVisibleToolbar.Name = "toolStripMenuItemVisibleToolbar";
            this.toolStripMenuItemVisibleToolbar.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemVisibleToolbar.Text = "ツールバー";
            this.toolStripMenuItemVisibleToolbar.Click += new System.EventHandler(this.ToolStripMenuItemVisibleToolbar_Click);
            // 
            // toolStripMenuItemVisibleStatusBar
            // 
            this.toolStripMenuItemVisibleStatusBar.Checked = true;
            this.toolStripMenuItemVisibleStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemVisibleStatusBar.Name = "toolStripMenuItemVisibleStatusBar";
            this.toolStripMenuItemVisibleStatusBar.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemVisibleStatusBar.Text = "ステータスバー";
            this.toolStripMenuItemVisibleStatusBar.Click += new System.EventHandler(this.toolStripMenuItemVisibleStatusBar_Click);
            // 
            // toolStripMenuItemImage
            // 
            this.toolStripMenuItemImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNextImage,
            this.toolStripMenuItemBackImage,
            this.toolStripSeparator5,
            this.toolStripMenuItemStretchHalfTone,
            this.toolStripMenuItemLink});
            this.toolStripMenuItemImage.Name = "toolStripMenuItemImage";
            this.toolStripMenuItemImage.Size = new System.Drawing.Size(52, 20);
            this.toolStripMenuItemImage.Text = "画像(&I)";
            // 
            // toolStripMenuItemNextImage
            // 
            this.toolStripMenuItemNextImage.Image = global::TetraViewer.Properties.Resources.resultset_next;
            this.toolStripMenuItemNextImage.Name = "toolStripMenuItemNextImage";
            this.toolStripMenuItemNextImage.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItemNextImage.Text = "次の画像(&N)";
            this.toolStripMenuItemNextImage.Click += new System.EventHandler(this.menuItemNextFileOpen);
            // 
            // toolStripMenuItemBackImage
            // 
            this.toolStripMenuItemBackImage.Image = global::TetraViewer.Properties.Resources.resultset_previous;
            this.toolStripMenuItemBackImage.Name = "toolStripMenuItemBackImage";
            this.toolStripMenuItemBackImage.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItemBackImage.Text = "前の画像(&P)";
            this.toolStripMenuItemBackImage.Click += new System.EventHandler(this.menuItemBackFileOpen);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(213, 6);
            // 
            // toolStripMenuItemStretchHalfTone
            // 
            this.toolStripMenuItemStretchHalfTone.Name = "toolStripMenuItemStretchHalfTone";
            this.toolStripMenuItemStretchHalfTone.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItemStretchHalfTone.Text = "拡大縮小でハーフトーンを使用";
            this.toolStripMenuItemStretchHalfTone.Click += new System.EventHandler(this.menuButtonItemStretchHalfTone_Activate);
            // 
            // toolStripMenuItemLink
            // 
            this.toolStripMenuItemLink.Image = global::TetraViewer.Properties.Resources.picture_link;
            this.toolStripMenuItemLink.Name = "toolStripMenuItemLink";
            this.toolStripMenuItemLink.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.toolStripMenuItemLink.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItemLink.Text = "連動(&L)";
            this.toolStripMenuItemLink.Click += new System.EventHandler(this.menuButtonItemLink_Activate);
            // 
            // toolStripMenuItemZoom
            // 
            this.toolStripMenuItemZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemZoomEq,
            this.toolStripMenuItemZoomIn,
            this.toolStripMenuItemZoomOut,
            this.toolStripMenuItemAutoStretch});
            this.toolStripMenuItemZoom.Name = "toolStripMenuItemZoom";
            this.toolStripMenuItemZoom.Size = new System.Drawing.Size(62, 20);
            this.toolStripMenuItemZoom.Text = "ズーム(&Z)";
            // 
            // toolStripMenuItemZoomEq
            // 
            this.toolStripMenuItemZoomEq.Image = global::TetraViewer.Properties.Resources.arrow_inout;
            this.toolStripMenuItemZoomEq.Name = "toolStripMenuItemZoomEq";
            this.toolStripMenuItemZoomEq.Size = new System.Drawing.Size(249, 22);
            this.toolStripMenuItemZoomEq.Text = "等倍(&E)";
            this.toolStripMenuItemZoomEq.Click += new System.EventHandler(this.menuItemZoomEq_Click);
            // 
            // toolStripMenuItemZoomIn
            // 
            this.toolStripMenuItemZoomIn.Image = global::TetraViewer.Properties.Resources.magnifier_zoom_in;
            this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
            this.toolStripMenuItemZoomIn.Size = new System.Drawing.Size(249, 22);
            this.toolStripMenuItemZoomIn.Text = "拡大(&I)";
            this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
            // 
            // toolStripMenuItemZoomOut
            // 
            this.toolStripMenuItemZoomOut.Image = global::TetraViewer.Properties.Resources.magifier_zoom_out;
            this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
            this.toolStripMenuItemZoomOut.Size = new System.Drawing.Size(249, 22);
            this.toolStripMenuItemZoomOut.Text = "縮小(&O)";
            this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
            // 
            // toolStripMenuItemAutoStretch
            // 
            this.toolStripMenuItemAutoStretch.Image = global::TetraViewer.Properties.Resources.arrow_out;
            this.toolStripMenuItemAutoStretch.Name = "toolStripMenuItemAutoStretch";
            this.toolStripMenuItemAutoStretch.Size = new System.Drawing.Size(249, 22);
            this.toolStripMenuItemAutoStretch.Text = "ウィンドウにあわせる(アスペクト比保存)";
            this.toolStripMenuItemAutoStretch.Click += new System.EventHandler(this.menuButtonItemAutoStretch_Activate);
            // 
            // toolStripMenuItemWindow
            // 
            this.toolStripMenuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemWindowTileVertical,
            this.toolStripMenuItemWindowTileHorizontal,
            this.toolStripMenuItemWindowCascade,
            this.toolStripSeparator6,
            this.toolStripMenuItemWindowCopy,
            this.toolStripSeparator7,
            this.toolStripMenuItemWindowCloseAll});
            this.toolStripMenuItemWindow.Name = "toolStripMenuItemWindow";
            this.toolStripMenuItemWindow.Size = new System.Drawing.Size(77, 20);
            this.toolStripMenuItemWindow.Text = "ウィンドウ(&W)";
            // 
            // toolStripMenuItemWindowTileVertical
            // 
            this.toolStripMenuItemWindowTileVertical.Image = global::TetraViewer.Properties.Resources.application_tile_horizontal;
            this.toolStripMenuItemWindowTileVertical.Name = "toolStripMenuItemWindowTileVertical";
            this.toolStripMenuItemWindowTileVertical.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItemWindowTileVertical.Text = "横に並べて表示(&V)";
            this.toolStripMenuItemWindowTileVertical.Click += new System.EventHandler(this.menuItemWindowTileVertical_Click);
            // 
            // toolStripMenuItemWindowTileHorizontal
            // 
            this.toolStripMenuItemWindowTileHorizontal.Image = global::TetraViewer.Properties.Resources.application_tile_vertical;
            this.toolStripMenuItemWindowTileHorizontal.Name = "toolStripMenuItemWindowTileHorizontal";
            this.toolStripMenuItemWindowTileHorizontal.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItemWindowTileHorizontal.Text = "縦に並べて表示(&H)";
            this.toolStripMenuItemWindowTileHorizontal.Click += new System.EventHandler(this.menuItemWindowTileHorizontal_Click);
            // 
            // toolStripMenuItemWindowCascade
            // 
            this.toolStripMenuItemWindowCascade.Image = global::TetraViewer.Properties.Resources.application_cascade;
            this.toolStripMenuItemWindowCascade.Name = "toolStripMenuItemWindowCascade";
            this.toolStripMenuItemWindowCascade.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItemWindowCascade.Text = "重ねて表示(&C)";
            this.toolStripMenuItemWindowCascade.Click += new System.EventHandler(this.menuItemWindowCascade_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(204, 6);
            // 
            // toolStripMenuItemWindowCopy
            // 
            this.toolStripMenuItemWindowCopy.Image = global::TetraViewer.Properties.Resources.application_double;
            this.toolStripMenuItemWindowCopy.Name = "toolStripMenuItemWindowCopy";
            this.toolStripMenuItemWindowCopy.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItemWindowCopy.Text = "ウィンドウを複製";
            this.toolStripMenuItemWindowCopy.Click += new System.EventHandler(this.menuItemWindowCopy_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(204, 6);
            // 
            // toolStripMenuItemWindowCloseAll
            // 
            this.toolStripMenuItemWindowCloseAll.Image = global::TetraViewer.Properties.Resources.cross;
            this.toolStripMenuItemWindowCloseAll.Name = "toolStripMenuItemWindowCloseAll";
            this.toolStripMenuItemWindowCloseAll.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItemWindowCloseAll.Text = "すべてのウィンドウを閉じる(&A)";
            this.toolStripMenuItemWindowCloseAll.Click += new System.EventHandler(this.menuItemWindowCloseAll_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVersionInfo,
            this.ToolStripMenuItemHelpUsage});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(62, 20);
            this.toolStripMenuItemHelp.Text = "ヘルプ(&H)";
            // 
            // toolStripMenuItemVersionInfo
            // 
            this.toolStripMenuItemVersionInfo.Image = global::TetraViewer.Properties.Resources.information;
            this.toolStripMenuItemVersionInfo.Name = "toolStripMenuItemVersionInfo";
            this.toolStripMenuItemVersionInfo.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemVersionInfo.Text = "バージョン情報(&V)";
            this.toolStripMenuItemVersionInfo.Click += new System.EventHandler(this.menuItemVersion_Click);
            // 
            // ToolStripMenuItemHelpUsage
            // 
            this.ToolStripMenuItemHelpUsage.Image = global::TetraViewer.Properties.Resources.help;
            this.ToolStripMenuItemHelpUsage.Name = "ToolStripMenuItemHelpUsage";
            this.ToolStripMenuItemHelpUsage.Size = new System.Drawing.Size(155, 22);
            this.ToolStripMenuItemHelpUsage.Text = "ヘルプ(&H)";
            this.ToolStripMenuItemHelpUsage.Click += new System.EventHandler(this.ToolStripMenuItemHelpUsage_Click);
            // 
            // toolStripToolBar
            // 
            this.toolStripToolBar.Dock = DockStyle.None;
            this.toolStripToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFileOpen,
            this.toolStripButtonWindowCloseAll,
            this.toolStripSeparator8,
            this.toolStripButtonWindowTileVertical,
            this.toolStripButtonWindowTileHorizontal,
            this.toolStripButtonWinDuplicate,
            this.toolStripSeparator2,
            this.toolStripButtonAutoStretch,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomEq,
            this.toolStripComboBoxZoom,
            this.toolStripSeparator1,
            this.toolStripButtonBackImage,
            this.toolStripButtonNextImage,
            this.toolStripComboBoxNextImageNum,
            this.toolStripTextBoxImagePosInDir,
            this.toolStripSeparator3,
            this.toolStripButtonLink});
            this.toolStripToolBar.Location = new System.Drawing.Point(3, 24);
            this.toolStripToolBar.Name = "toolStripToolBar";
            this.toolStripToolBar.Size = new System.Drawing.Size(528, 25);
            this.toolStripToolBar.TabIndex = 0;
            this.toolStripToolBar.Text = "toolStrip1";
            // 
            // toolStripButtonFileOpen
            // 
            this.toolStripButtonFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFileOpen.Image = global::TetraViewer.Properties.Resources.folder_picture;
            this.toolStripButtonFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFileOpen.Name = "toolStripButtonFileOpen";
            this.toolStripButtonFileOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFileOpen.Text = "開く";
            this.toolStripButtonFileOpen.ToolTipText = "画像ファイルを開きます";
            this.toolStripButtonFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // toolStripButtonWindowCloseAll
            // 
            this.toolStripButtonWindowCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWindowCloseAll.Image = global::TetraViewer.Properties.Resources.cross;
            this.toolStripButtonWindowCloseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWindowCloseAll.Name = "toolStripButtonWindowCloseAll";
            this.toolStripButtonWindowCloseAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWindowCloseAll.Text = "全て閉じる";
            this.toolStripButtonWindowCloseAll.ToolTipText = "全ての画像ファイルを閉じます";
            this.toolStripButtonWindowCloseAll.Click += new System.EventHandler(this.menuItemWindowCloseAll_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonWindowTileVertical
            // 
            this.toolStripButtonWindowTileVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWindowTileVertical.Image = global::TetraViewer.Properties.Resources.application_tile_horizontal;
            this.toolStripButtonWindowTileVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWindowTileVertical.Name = "toolStripButtonWindowTileVertical";
            this.toolStripButtonWindowTileVertical.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWindowTileVertical.Text = "横に並べる";
            this.toolStripButtonWindowTileVertical.ToolTipText = "ウィンドウを横に並べる";
            this.toolStripButtonWindowTileVertical.Click += new System.EventHandler(this.menuItemWindowTileVertical_Click);
            // 
            // toolStripButtonWindowTileHorizontal
            // 
            this.toolStripButtonWindowTileHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWindowTileHorizontal.Image = global::TetraViewer.Properties.Resources.application_tile_vertical;
            this.toolStripButtonWindowTileHorizontal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWindowTileHorizontal.Name = "toolStripButtonWindowTileHorizontal";
            this.toolStripButtonWindowTileHorizontal.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWindowTileHorizontal.Text = "縦に並べる";
            this.toolStripButtonWindowTileHorizontal.ToolTipText = "ウィンドウを縦に並べる";
            this.toolStripButtonWindowTileHorizontal.Click += new System.EventHandler(this.menuItemWindowTileHorizontal_Click);
            // 
            // toolStripButtonWinDuplicate
            // 
            this.toolStripButtonWinDuplicate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWinDuplicate.Image = global::TetraViewer.Properties.Resources.application_double;
            this.toolStripButtonWinDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWinDuplicate.Name = "toolStripButtonWinDuplicate";
            this.toolStripButtonWinDuplicate.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWinDuplicate.Text = "複製";
            this.toolStripButtonWinDuplicate.ToolTipText = "ウィンドウを複製します";
            this.toolStripButtonWinDuplicate.Click += new System.EventHandler(this.menuItemWindowCopy_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAutoStretch
            // 
            this.toolStripButtonAutoStretch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAutoStretch.Image = global::TetraViewer.Properties.Resources.arrow_out;
            this.toolStripButtonAutoStretch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoStretch.Name = "toolStripButtonAutoStretch";
            this.toolStripButtonAutoStretch.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAutoStretch.Text = "ウィンドウに合わせる";
            this.toolStripButtonAutoStretch.ToolTipText = "ウィンドウに合わせる(アスペクト比保存）";
            this.toolStripButtonAutoStretch.Click += new System.EventHandler(this.menuButtonItemAutoStretch_Activate);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = global::TetraViewer.Properties.Resources.magnifier_zoom_in;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomIn.Text = "拡大";
            this.toolStripButtonZoomIn.ToolTipText = "画像を拡大";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = global::TetraViewer.Properties.Resources.magifier_zoom_out;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomOut.Text = "縮小";
            this.toolStripButtonZoomOut.ToolTipText = "画像を縮小";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
            // 
            // toolStripButtonZoomEq
            // 
            this.toolStripButtonZoomEq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomEq.Image = global::TetraViewer.Properties.Resources.arrow_inout;
            this.toolStripButtonZoomEq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomEq.Name = "toolStripButtonZoomEq";
            this.toolStripButtonZoomEq.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomEq.Text = "等倍";
            this.toolStripButtonZoomEq.ToolTipText = "画像をピクセル等倍表示";
            this.toolStripButtonZoomEq.Click += new System.EventHandler(this.menuItemZoomEq_Click);
            // 
            // toolStripComboBoxZoom
            // 
            this.toolStripComboBoxZoom.AutoToolTip = true;
            this.toolStripComboBoxZoom.Items.AddRange(new object[] {
            "0.25",
            "0.5",
            "等倍",
            "2.0",
            "4.0",
            "8.0",
            "ウィンドウに合わせる(縦横比保存)"});
            this.toolStripComboBoxZoom.Name = "toolStripComboBoxZoom";
            this.toolStripComboBoxZoom.Size = new System.Drawing.Size(120, 25);
            this.toolStripComboBoxZoom.Text = "1.0倍";
            this.toolStripComboBoxZoom.ToolTipText = "ズーム倍率";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBackImage
            // 
            this.toolStripButtonBackImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBackImage.Image = global::TetraViewer.Properties.Resources.resultset_previous;
            this.toolStripButtonBackImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBackImage.Name = "toolStripButtonBackImage";
            this.toolStripButtonBackImage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBackImage.Text = "前の画像";
            this.toolStripButtonBackImage.ToolTipText = "ディレクトリ内の前の画像を表示";
            this.toolStripButtonBackImage.Click += new System.EventHandler(this.menuItemBackFileOpen);
            // 
            // toolStripButtonNextImage
            // 
            this.toolStripButtonNextImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNextImage.Image = global::TetraViewer.Properties.Resources.resultset_next;
            this.toolStripButtonNextImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNextImage.Name = "toolStripButtonNextImage";
            this.toolStripButtonNextImage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNextImage.Text = "次の画像";
            this.toolStripButtonNextImage.ToolTipText = "ディレクトリ内の次の画像を表示";
            this.toolStripButtonNextImage.Click += new System.EventHandler(this.menuItemNextFileOpen);
            // 
            // toolStripComboBoxNextImageNum
            // 
            this.toolStripComboBoxNextImageNum.AutoSize = false;
            this.toolStripComboBoxNextImageNum.AutoToolTip = true;
            this.toolStripComboBoxNextImageNum.DropDownWidth = 40;
            this.toolStripComboBoxNextImageNum.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.toolStripComboBoxNextImageNum.Name = "toolStripComboBoxNextImageNum";
            this.toolStripComboBoxNextImageNum.Size = new System.Drawing.Size(40, 20);
            this.toolStripComboBoxNextImageNum.Text = "1";
            this.toolStripComboBoxNextImageNum.ToolTipText = "表示するファイルのディレクトリ内移動量";
            this.toolStripComboBoxNextImageNum.TextChanged += new System.EventHandler(this.toolStripComboBoxNextImageNum_TextChanged);
            // 
            // toolStripTextBoxImagePosInDir
            // 
            this.toolStripTextBoxImagePosInDir.AutoToolTip = true;
            this.toolStripTextBoxImagePosInDir.Name = "toolStripTextBoxImagePosInDir";
            this.toolStripTextBoxImagePosInDir.Size = new System.Drawing.Size(50, 25);
            this.toolStripTextBoxImagePosInDir.ToolTipText = "ディレクトリでの位置";
            this.toolStripTextBoxImagePosInDir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxImagePosInDir_KeyDown);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonLink
            // 
            this.toolStripButtonLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLink.Image = global::TetraViewer.Properties.Resources.picture_link;
            this.toolStripButtonLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLink.Name = "toolStripButtonLink";
            this.toolStripButtonLink.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLink.Text = "連動";
            this.toolStripButtonLink.ToolTipText = "各種動作をウィンドウ間で連動させます";
            this.toolStripButtonLink.Click += new System.EventHandler(this.menuButtonItemLink_Activate);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // toolStripPanel1
            // 
            this.toolStripPanel1.Controls.Add(this.menuStrip1);
            this.toolStripPanel1.Controls.Add(this.toolStripToolBar);
            this.toolStripPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel1.Name = "toolStripPanel1";
            this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel1.Size = new System.Drawing.Size(538, 49);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelImageSize,
            this.toolStripStatusLabelFileName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 421);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(538, 23);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelImageSize
            // 
            this.toolStripStatusLabelImageSize.AutoSize = false;
            this.toolStripStatusLabelImageSize.Name = "toolStripStatusLabelImageSize";
            this.toolStripStatusLabelImageSize.Size = new System.Drawing.Size(120, 18);
            // 
            // toolStripStatusLabelFileName
            // 
            this.toolStripStatusLabelFileName.Name = "toolStripStatusLabelFileName";
            this.toolStripStatusLabelFileName.Size = new System.Drawing.Size(403, 18);
            this.toolStripStatusLabelFileName.Spring = true;
            this.toolStripStatusLabelFileName.Text = "            ";
            this.toolStripStatusLabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 444);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "TetraViewer";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.MdiChildActivate += new System.EventHandler(this.Form1_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripToolBar.ResumeLayout(false);
            this.toolStripToolBar.PerformLayout();
            this.toolStripPanel1.ResumeLayout(false);
            this.toolStripPanel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
