/*
 * Shows one image in a child window and lets the caller step through the other images in the same
 * folder. The constructor builds a sorted list of matching files from the opened file's directory
 * and records where the opened file sits in that list. It then loads the file through FileOpen,
 * which tries the plug-in DLL first and falls back to GDI+ Image.FromFile. Changes to scale and
 * size mode go to the embedded Win32PictureBox, refresh the title bar through ChangeTitleString
 * and raise ImageScaleChangeEvent. Mouse and key input on the picture box is re-raised as the
 * form's own events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using Win32PictureBox;
using static Win32PictureBox.Win32Support;
using System.Collections;

namespace TetraViewer
{
    public class ChildForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Win32PictureBox.Win32PictureBox win32PictureBox1;

        private String _fileName;
        /// <summary>
        /// Image files from the opened file's directory, sorted by full path; indexes into it are
        /// zero-based, while ActiveImagePos and ImagePosFileOpen use one-based positions.
        /// </summary>
        private FileInfo[] _imageFileList;                  //ファイル一覧
        /// <summary>
        /// Zero-based index of the displayed file in _imageFileList, or -1 when the constructor
        /// could not find the opened file in the list.
        /// </summary>
        private int _activeImageFileIndex;

        /// <summary>
        /// Starts false to match the COLORONCOLOR stretch mode set in InitializeComponent.
        /// </summary>
        private bool _enabledStretchHalfTone = false;

        #region スケール限界値
        /// <summary>
        /// Bounds that ImageScale clamps to and IsImageScaleRange tests against: 32 times
        /// enlargement down to 1/64 (0.015625).
        /// </summary>
        private float _imageScaleMax = 32.000f;
        private float _imageScaleMin = 0.015625f;
        #endregion

        #region EventHandler
        /// <summary>
        /// Backing delegate for ImageScaleChangeEvent, invoked by the ImageScale and SizeMode
        /// setters.
        /// </summary>
        private System.EventHandler _imageScaleChangeEvent;

        /// <summary>
        /// スケールが変更されたときに発生するイベント
        /// </summary>
        public event System.EventHandler ImageScaleChangeEvent
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler while Delegate.Combine or Remove builds the new invocation list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _imageScaleChangeEvent = (System.EventHandler)
                System.Delegate.Combine(_imageScaleChangeEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _imageScaleChangeEvent = (System.EventHandler)
                System.Delegate.Remove(_imageScaleChangeEvent, value);
            }
        }
        #endregion

        #region 時間計測用のメソッド

        /// <summary>
        /// Performance counter calls that FileOpen uses to log how long a load took, in
        /// milliseconds.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern short QueryPerformanceCounter(ref long x);
        [DllImport("kernel32.dll")]
        static extern short QueryPerformanceFrequency(ref long x);
        #endregion

        #region Susieアーカイバ用のメソッド

        /// <summary>
        /// Plug-in DLL entry points; FileOpen calls Spi_GetPictureAuto, which returns a bitmap
        /// handle and fills an out handle that FileOpen then passes to Spi_GetPluginInfo.
        /// </summary>
        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern System.IntPtr Spi_GetPicture(int handle, String filename);

        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern int Spi_IsSupported(String filename);

        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern System.IntPtr Spi_GetPictureAuto(String filename,out int handle);

        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern int Spi_GetPluginInfo(int handle, int n, System.Text.StringBuilder buf, int buf_size);

        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern int Spi_GetAllPlugInHandle(int[] spi_handle);   
        #endregion

        #region Windows(r)標準のメソッド

        [System.Runtime.InteropServices.DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);
        #endregion

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets Form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the picture box over the whole client area and routes its mouse and key events to
        /// the handlers below; the scroll bar is off and stretching starts as COLORONCOLOR.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildForm));
            this.win32PictureBox1 = new Win32PictureBox.Win32PictureBox();
            this.SuspendLayout();
            // 
            // win32PictureBox1
            // 
            this.win32PictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.win32PictureBox1.EnabledScrollBar = false;
            this.win32PictureBox1.Location = new System.Drawing.Point(0, 0);
            this.win32PictureBox1.Name = "win32PictureBox1";
            this.win32PictureBox1.Size = new System.Drawing.Size(292, 271);
            this.win32PictureBox1.StretchMode = Win32PictureBox.Win32Support.StretchMode.COLORONCOLOR;
            this.win32PictureBox1.TabIndex = 0;
            this.win32PictureBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.win32PictureBox1_MouseWheel);
            this.win32PictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.win32PictureBox1_MouseMove);
            this.win32PictureBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.win32PictureBox1_KeyUp);
            this.win32PictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.win32PictureBox1_MouseDown);
            this.win32PictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.win32PictureBox1_MouseUp);
            this.win32PictureBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.win32PictureBox1_KeyDown);
            // 
            // ChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Controls.Add(this.win32PictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChildForm";
            this.Text = "ChildForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChildForm_FormClosed);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 指定されたスケールが許容範囲を、超えるかどうか。
        /// </summary>
        public bool IsImageScaleRange(float f)
        {
            // Returns true only when f lies within the inclusive range [_imageScaleMin,
            // _imageScaleMax]; for example 32.0 gives true and 32.5 gives false.
            if (_imageScaleMax < f || _imageScaleMin > f)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// _fileNameメンバーを返す。
        /// </summary>
        public String FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// ハーフトーンで伸縮するかどうかを設定する。
        /// </summary>
        public bool EnabledStretchHalfTone
        {
            get { return _enabledStretchHalfTone; }
            set
            {
                _enabledStretchHalfTone = value;

                // GDI halftone stretching gives smoother scaled images than COLORONCOLOR, at a
                // higher drawing cost.
                if (_enabledStretchHalfTone == true)
                {
                    win32PictureBox1.StretchMode = StretchMode.HALFTONE;
                }
                else
                {
                    win32PictureBox1.StretchMode = StretchMode.COLORONCOLOR;
                }
            }
        }

        /// <summary>
        /// Win32PictureBoxの拡大率に渡す
        /// </summary>
        public float ImageScale
        {
            // The setter stores equal width and height, so reading the height alone gives the
            // scale set there.
            get { return win32PictureBox1.ImageScale.Height; }
            set
            {
                float v = value;
                // Clamp before applying the value: 40 becomes 32 and 0.01 becomes 0.015625.
                if (_imageScaleMax < v)
                {
                    v = _imageScaleMax;
                }
                if (_imageScaleMin > v)
                {
                    v = _imageScaleMin;
                }
                win32PictureBox1.ImageScale = new System.Drawing.SizeF(v, v);
                // The title is refreshed before handlers run, so subscribers that read it already
                // see the new scale text.
                ChangeTitleString();
                _imageScaleChangeEvent(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Win32PictureBoxのSizeModeに渡す
        /// </summary>
        public Win32PictureBoxSizeMode SizeMode
        {
            get { return win32PictureBox1.SizeMode; }
            set
            {
                // Assigning the current mode again is ignored, so no title refresh and no event
                // occur.
                if (win32PictureBox1.SizeMode != value)
                {
                    win32PictureBox1.SizeMode = value;
                    ChangeTitleString();
                    _imageScaleChangeEvent(this, System.EventArgs.Empty);
                }
            }
        }


        //--------------------------------------------------
        //       プロパティ
        //--------------------------------------------------

        /// <summary>
        /// Win32PictureBoxのBmpSizeに渡す
        /// </summary>
        public System.Drawing.Size ImageSize
        {
            get { return win32PictureBox1.BmpSize; }
        }

        public System.Drawing.Point ImageLocationTop
        {
            get { return win32PictureBox1.ImageLocationTop; }
        }

        /// <summary>
        /// One-based position of the shown image, e.g. index 0 gives 1; it is 0 when the opened
        /// file was not found in the list.
        /// </summary>
        public int ActiveImagePos
        {
            get { return _activeImageFileIndex + 1; }
        }

        /// <summary>
        /// Number of files in the folder list, which is the highest position ImagePosFileOpen will
        /// open.
        /// </summary>
        public int ImageFileListNum
        {
            get { return _imageFileList.Length; }
        }
        //--------------------------------------------------
        //       ベースメソッド
        //--------------------------------------------------

        //基礎部分
        public ChildForm()
        {
            // Only builds the controls; _imageFileList stays null, so members that read it, such
            // as ChangeTitleString, need the two-argument constructor.
            InitializeComponent();
        }
        //実際に使われる部分
        public ChildForm(String fname, Form mdiParent)
        {
            InitializeComponent();

            // Linear search for the opened path in the sorted list, using exact string equality on
            // FullName, so a path that differs only in case or form will not match.
            FileInfo[] ImageFileList = this.CreateImageFileList(fname);

            int NowfileIndex = 0;
            for (; NowfileIndex < ImageFileList.Length; NowfileIndex++)
            {
                if (ImageFileList[NowfileIndex].FullName == fname)
                {
                    //NowfileIndexにはファイルが見つかった位置が入ってる。
                    break;
                }
            }

            // When the loop ends without a match, NowfileIndex equals the length and is turned
            // into -1.
            if (NowfileIndex >= ImageFileList.Length)
            {
                NowfileIndex = -1;
            }

            // Both fields must be set before FileOpen, because ChangeTitleString, which FileOpen
            // calls, reads the list length and the index.
            _imageFileList = ImageFileList;
            _activeImageFileIndex = NowfileIndex;

            this.FileOpen(fname);
        }

        /// <summary>
        /// n is a relative step: with the current index at 3, n = 1 gives position 5 and index 4,
        /// while n = -1 gives position 3 and index 2.
        /// </summary>
        public void NextFileOpen(int n)
        {
            this.ImagePosFileOpen(_activeImageFileIndex + 1 + n);
        }

        /// <summary>
        /// Takes a one-based position and clamps it into the list: with 10 files, 15 opens index 9,
        /// and 0 or less opens index 0.
        /// </summary>
        public void ImagePosFileOpen(int pos)
        {
            bool openFlag = true;
            _activeImageFileIndex = pos - 1;
            if (_activeImageFileIndex > _imageFileList.Length - 1)
            {
                openFlag = true;
                _activeImageFileIndex = _imageFileList.Length - 1;
            }
            if (_activeImageFileIndex < 0)
            {
                openFlag = true;
                _activeImageFileIndex = 0;
            }
            // Checked last because the clamps above leave index 0 even for an empty list, where
            // opening it would be out of range; the index stays 0.
            if (_imageFileList.Length == 0)
            {
                openFlag = false;
            }

            if (openFlag == true)
            {
                FileOpen(_imageFileList[_activeImageFileIndex].FullName);
            }
        }

        /// <summary>
        /// Forwards a drag distance to the picture box unchanged.
        /// </summary>
        public void MoveImage(Point Distance)
        {
            win32PictureBox1.MoveImage(Distance);
        }

        //--------------------------------------------------
        //       private
        //--------------------------------------------------
        /// <summary>
        /// ファイルを開いて、
        /// </summary>
        /// <param name="fname">ファイル名</param>
        private void FileOpen(String fname)
        {
            // On any exception during loading, a 1x1 bitmap replaces the previous image and an
            // error box names the file; the file name and title are still updated afterwards.
            try
            {
                #region Susie関連のイベント
                int srcHandle;
                long c = 0;
                // Start time for the load-time message written to the console below.
                QueryPerformanceCounter(ref c);
                IntPtr hp;
                StringBuilder picturetype = new StringBuilder(256);


                // A zero handle means no plug-in decoded the file, so GDI+ is tried next; if that
                // also fails, the exception goes to the catch block.
                hp = Spi_GetPictureAuto(fname, out srcHandle);
                if (hp == IntPtr.Zero)
                {
                    Image image = Image.FromFile(fname);
                    win32PictureBox1.Image = image;
                    image.Dispose();
                }
                else
                {
                    // On the plug-in path the returned bitmap handle goes to the picture box
                    // directly, with no Image object involved.
                    win32PictureBox1.Hbitmap = hp;
                    // Reads the plug-in's info string at index 1 into picturetype.
                    Spi_GetPluginInfo(srcHandle, 1, picturetype, picturetype.Capacity);
                }
                long d = 0, e = 0;
                QueryPerformanceCounter(ref d);
                QueryPerformanceFrequency(ref e);

                // Converts counter ticks to milliseconds as (d - c) * 1000 / frequency; for
                // example, 30000 ticks at 10000000 per second gives 3 ms.
                Console.WriteLine("画像ロード時間:" + ((d - c) * 1000.0 / e) + "msec");
                #endregion

            }
            catch (Exception)
            {
                Image image = new System.Drawing.Bitmap(1, 1);
                win32PictureBox1.Image = image;
                image.Dispose();
                MessageBox.Show(String.Format("ファイルを表示することができません。\n({0})",fname), "ファイルの読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Set even after a failed load, so the title shows the file that was attempted.
            _fileName = fname;

            ChangeTitleString();
        }

        /// <summary>
        /// 画像ファイルの配列をつくる
        /// </summary>
        private FileInfo[] CreateImageFileList(String fname)
        {
            // Only the opened file's own directory is scanned; GetFiles with a pattern does not
            // descend into subdirectories.
            FileInfo fi = new FileInfo(fname);
            DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);

            ArrayList Filelist = new ArrayList();

            //スライドショーの対応拡張子の配列を取得して、
            //GetFiles関数に指定をする。
            Misc misc = new Misc();
            // Makes one GetFiles call per pattern from Misc.GetExtList, which merges the built-in
            // patterns with those reported by plug-ins.
            string[] extlist = misc.GetExtList();
            foreach (string extfilter in extlist)
            {
                Filelist.AddRange(di.GetFiles(extfilter));
            }
            //ファイル名でソート


            Filelist.Sort(new FileNameComparer());

            // The sorted list becomes a typed FileInfo array, and its order is the order
            // NextFileOpen steps through.
            return (FileInfo[])Filelist.ToArray(typeof(FileInfo));
        }

        private string GetScaleString()
        {
            String ImageScaleString = "";
            // Fit-to-window modes are named instead of shown as a number; otherwise a scale of 1
            // shows the actual-size label and any other value a percentage, e.g. 0.5 gives
            // "50.0%".
            if (SizeMode == Win32PictureBoxSizeMode.AutoStretchAspectSave)
            {
                ImageScaleString = "ウィンドウに合わせる(縦横比保存)";
            }
            else if (SizeMode == Win32PictureBoxSizeMode.AutoStretch)
            {
                ImageScaleString = "ウィンドウに合わせる";
            }
            else if (ImageScale == 1)//等倍
            {
                ImageScaleString = "等倍";
            }
            else//それ以外
            {
                ImageScaleString = String.Format("{0:0.0}%", ImageScale * 100);
            }
            return ImageScaleString;
        }

        /// <summary>
        /// タイトルバーのファイル名スケールを変更する
        /// </summary>
        private void ChangeTitleString()
        {
            String NumString = String.Format("[{0}]", GetScaleString());
            String FileNumString = String.Format("{0}/{1}", _activeImageFileIndex + 1, _imageFileList.Length);

            // ShowLen is how many trailing directory names appear in the title; any names before
            // them are replaced by "...".
            int ShowLen = 1;
            String DirectoryName = System.IO.Path.GetDirectoryName(_fileName);
            String TitleNameString = "";

            // Example: for C:\pics\cats\a.jpg the directory splits into C:, pics and cats; only
            // cats is kept, giving "...cats\a.jpg" followed by the bracketed scale text.
            String[] Showdir = DirectoryName.Split(new Char[] { '\\' });
            for (int i = Showdir.Length - ShowLen; i < Showdir.Length; i++)
            {
                if (i == (Showdir.Length - ShowLen))
                {
                    // Clamps the start when the path has no more names than ShowLen, and in that
                    // case no "..." is added.
                    if (i <= 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        TitleNameString += "...";
                    }
                }
                TitleNameString += Showdir[i] + "\\";
            }
            TitleNameString += System.IO.Path.GetFileName(_fileName);


            this.Text = String.Format("{0} {1}", TitleNameString, NumString);


        }

        private void win32PictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Re-raised on the form because the docked picture box covers the client area, so
            // handlers attached to this form would otherwise not receive the input.
            this.OnMouseDown(e);
        }
        private void win32PictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
        private void win32PictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }
        private void win32PictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {
        }
        private void win32PictureBox1_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        private void win32PictureBox1_KeyUp(object sender, KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }
        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }







        /// <summary>
        /// Orders FileInfo objects by FullName with culture-sensitive string.CompareTo; passing
        /// anything other than a FileInfo throws InvalidCastException at the cast.
        /// </summary>
        private class FileNameComparer : IComparer
        {
            #region IComparer メンバー

            public int Compare(object x, object y)
            {
                FileInfo xx = (FileInfo)x;
                FileInfo yy = (FileInfo)y;

                return xx.FullName.CompareTo(yy.FullName);
            }

            #endregion
        }
    }

}
