/*
 * Drives the viewer end to end, one fact per job. Each test makes picture files through a Viewer,
 * opens them by drop, dialog or command line, then clicks named menu items and toolbar buttons or
 * raises protected handlers by reflection. It then asserts on the child windows and on the status
 * and toolbar texts. Every Viewer or Pictures lives in a using block, so nothing a test opens
 * outlasts it. Positions count in name order within the folder, whatever order the files were made
 * in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Win32PictureBox;
using Xunit;

namespace TetraViewer.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, numbered as there.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job01_StartOpensEveryCommandLineFileThePpmThroughThePlugIn()
        {
            // Only picture files are needed here, since the program runs in its own process under
            // mono rather than inside a Viewer.
            using (Pictures pictures = new Pictures())
            {
                // The PPM can only load if the plug-in is found beside the program, so a second
                // load line shows the plug-in path works.
                string a = pictures.Png("a.png", 4, 4), c = pictures.Ppm("c.ppm", 4, 4);
                // Both paths are quoted so the command line splits into exactly two arguments
                // whatever the folder name holds.
                ProcessStartInfo start = new ProcessStartInfo("mono", String.Format("TetraViewer.exe \"{0}\" \"{1}\"", a, c));
                // The working directory is the test output folder, where TetraViewer.exe and its
                // plug-in are expected to sit.
                start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                start.UseShellExecute = false;
                // Output is read as UTF-8 so the non-ASCII prefix below compares correctly.
                start.RedirectStandardOutput = true;
                start.StandardOutputEncoding = Encoding.UTF8;
                List<string> loads = new List<string>();
                using (Process process = Process.Start(start))
                {
                    // Each opened file prints its load time; a file that fails shows an error box instead.
                    Task.Run(delegate
                    {
                        // Reading stops after two load lines or at end of stream; the 30-second
                        // wait bounds the case where an error box holds the program and no line
                        // comes.
                        for (string line; loads.Count < 2 && (line = process.StandardOutput.ReadLine()) != null; )
                            if (line.StartsWith("画像ロード時間:")) loads.Add(line);
                    }).Wait(TimeSpan.FromSeconds(30));
                    // The process is killed in every case, which also ends the read loop if it is
                    // still waiting.
                    process.Kill();
                }
                // Two lines mean both files opened; a failure leaves the count at one or zero.
                Assert.Equal(2, loads.Count);
            }
        }

        [Fact]
        public void Job02_OpenTakesSeveralFilesFromTheDialogWhoseFilterListsThePlugInPattern()
        {
            using (Viewer viewer = new Viewer())
            {
                string a = viewer.Png("a.png", 4, 4), c = viewer.Ppm("c.ppm", 4, 4);
                OpenFileDialog dialog = viewer.Get<OpenFileDialog>("openFileDialog1");
                // The filter pairs a description with its patterns, and *.ppm sits among the
                // built-in types in sorted order, so the plug-in's pattern is merged into the
                // list.
                Assert.Equal("画像ファイル(*.bmp, *.gif, *.jpeg, *.jpg, *.png, *.ppm, *.tif, *.tiff)|*.bmp;*.gif;*.jpeg;*.jpg;*.png;*.ppm;*.tif;*.tiff;", dialog.Filter);

                // Answer pairs the click that opens the modal dialog with the steps that answer
                // it.
                Viewer.Answer(() => viewer.Click("toolStripMenuItemFileOpen"), delegate
                {
                    // The dialog's own name box and open button are reached by reflection; two
                    // quoted paths in the name box select two files at once.
                    Viewer.Field<ComboBox>(dialog, "fileNameComboBox").Text = String.Format("\"{0}\" \"{1}\"", a, c);
                    Viewer.Field<Button>(dialog, "openSaveButton").PerformClick();
                });

                // Each selected file gets its own child window, in the order given.
                Assert.Equal(new[] { a, c }, viewer.Children.Select(child => child.FileName));
            }
        }

        [Fact]
        public void Job03_DroppedFilesOpenEachInItsOwnWindow()
        {
            using (Viewer viewer = new Viewer())
            {
                // Three sizes and a PPM let each window's size, position and decoded pixels be
                // told apart.
                string a = viewer.Png("a.png", 40, 30), b = viewer.Png("b.png", 50, 20), c = viewer.Ppm("c.ppm", 12, 8);
                viewer.Drop(a, b, c);

                ChildForm[] children = viewer.Children;
                Assert.Equal(new[] { a, b, c }, children.Select(child => child.FileName));
                // ImageSize is the picture's pixel size, not the window's, so the PPM reports the
                // 12 x 8 it was made with.
                Assert.Equal(new[] { new Size(40, 30), new Size(50, 20), new Size(12, 8) }, children.Select(child => child.ImageSize));
                // The three files are the whole folder, sorted a, b, c, so each window's place is
                // 1, 2 or 3 of 3.
                Assert.Equal(new[] { 1, 2, 3 }, children.Select(child => child.ActiveImagePos));
                Assert.All(children, child => Assert.Equal(3, child.ImageFileListNum));
                // Red at the PPM's first pixel shows the plug-in's decoded picture is what the box
                // holds.
                using (Bitmap ppm = (Bitmap)viewer.PictureBox(children[2]).Image)
                    Assert.Equal(Color.Red.ToArgb(), ppm.GetPixel(0, 0).ToArgb());
                // The last file dropped becomes the active window, and the status bar shows its
                // size, path and place.
                Assert.Same(children[2], viewer.Active);
                Assert.Equal("12 x 8", viewer.ImageSizeText);
                Assert.Equal(c, viewer.Get<ToolStripItem>("toolStripStatusLabelFileName").Text);
                Assert.Equal("3/3", viewer.Position);
                // The caption starts with the folder and names the file.
                Assert.StartsWith(Path.GetDirectoryName(c), children[2].Text);
                Assert.Contains("c.ppm", children[2].Text);
            }
        }

        [Fact]
        public void Job04_CloseTheActiveWindowThenAllThenTheProgram()
        {
            using (Viewer viewer = new Viewer())
            {
                viewer.Drop(viewer.Png("a.png", 4, 4), viewer.Png("b.png", 4, 4), viewer.Png("c.png", 4, 4));
                ChildForm active = viewer.Active;

                // Close acts only on the active window, leaving the other two.
                viewer.Click("toolStripMenuItemFileClose");
                Assert.Equal(2, viewer.Children.Length);
                Assert.DoesNotContain(active, viewer.Children);

                // Close all empties the child windows but keeps the main window.
                viewer.Click("toolStripButtonWindowCloseAll");
                Assert.Empty(viewer.Children);

                // Exit disposes the main form itself.
                viewer.Click("toolStripMenuItemExit");
                Assert.True(viewer.Form.IsDisposed);
            }
        }

        [Fact]
        public void Job05_ToolbarAndStatusBarAreShownOrHidden()
        {
            using (Viewer viewer = new Viewer())
            {
                // Each menu item toggles its bar, so one click on each from the start hides both.
                viewer.Click("toolStripMenuItemVisibleToolbar");
                viewer.Click("toolStripMenuItemVisibleStatusBar");
                Assert.False(viewer.Get<ToolStrip>("toolStripToolBar").Visible);
                Assert.False(viewer.Get<StatusStrip>("statusStrip1").Visible);

                // A second click shows the toolbar again, and its menu item is checked to match.
                viewer.Click("toolStripMenuItemVisibleToolbar");
                Assert.True(viewer.Get<ToolStrip>("toolStripToolBar").Visible);
                Assert.True(viewer.Get<ToolStripMenuItem>("toolStripMenuItemVisibleToolbar").Checked);
            }
        }

        [Fact]
        public void Job06_StepThroughTheFolderByMenuToolbarKeysWheelAndStep()
        {
            using (Viewer viewer = new Viewer())
            {
                // Made out of order: by name the folder reads a, b, c, d, so files[1] is 1/4,
                // files[3] 2/4, files[2] 3/4 and files[0] 4/4.
                string[] files = { viewer.Png("d.png", 4, 4), viewer.Png("a.png", 4, 4), viewer.Ppm("c.ppm", 4, 4), viewer.Png("b.png", 4, 4) };
                viewer.Drop(files[1]);
                ChildForm child = viewer.Active;

                // Every route moves the same window by one: menu and toolbar, PageDown and PageUp,
                // then the wheel.
                viewer.Click("toolStripMenuItemNextImage");
                Assert.Equal(files[3], child.FileName);
                Assert.Equal("2/4", viewer.Position);
                viewer.Click("toolStripButtonBackImage");
                Assert.Equal(files[1], child.FileName);

                Viewer.Raise(child, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
                Assert.Equal(files[3], child.FileName);
                Viewer.Raise(child, "OnKeyDown", new KeyEventArgs(Keys.PageUp));
                Assert.Equal(files[1], child.FileName);

                // A wheel delta of -120 steps forward and +120 steps back.
                Viewer.Raise(child, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(files[3], child.FileName);
                Viewer.Raise(child, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(files[1], child.FileName);

                // With the step box at 2, next from a at 1/4 skips b and lands on c at 3/4.
                viewer.Get<ToolStripComboBox>("toolStripComboBoxNextImageNum").Text = "2";
                viewer.Click("toolStripButtonNextImage");
                Assert.Equal(files[2], child.FileName);
                Assert.Equal("3/4", viewer.Position);
            }
        }

        [Fact]
        public void Job07_TheFileAtATypedPositionOpens()
        {
            using (Viewer viewer = new Viewer())
            {
                // Only a is opened; b and c sit in its folder to be reached by position.
                string a = viewer.Png("a.png", 4, 4), b = viewer.Png("b.png", 4, 4), c = viewer.Png("c.png", 4, 4);
                viewer.Drop(a);

                // A bare 3 jumps to the third file; the 2/3 form the box itself shows is also
                // accepted.
                viewer.Enter("toolStripTextBoxImagePosInDir", "3");
                Assert.Equal(c, viewer.Active.FileName);
                viewer.Enter("toolStripTextBoxImagePosInDir", "2/3");
                Assert.Equal(b, viewer.Active.FileName);
                Assert.Equal("2/3", viewer.Position);
            }
        }

        [Fact]
        public void Job08_ZoomByMenuToolbarBoxAndFitFollowsTheActiveWindow()
        {
            using (Viewer viewer = new Viewer())
            {
                // Both pictures match; b, dropped last, is active, so zoom touches children[1]
                // only.
                viewer.Drop(viewer.Png("a.png", 40, 20), viewer.Png("b.png", 40, 20));
                ChildForm[] children = viewer.Children;
                ToolStripComboBox zoom = viewer.Get<ToolStripComboBox>("toolStripComboBoxZoom");

                // Zoom in doubles 1 to 2, and the zoom box and the caption show the new scale.
                viewer.Click("toolStripMenuItemZoomIn");
                Assert.Equal(2f, children[1].ImageScale);
                Assert.Equal("2倍", zoom.Text);
                Assert.Contains("[200.0%]", children[1].Text);
                Assert.Equal(1f, children[0].ImageScale);

                // Two zoom-outs halve 2 to 1 and then to 0.5.
                viewer.Click("toolStripButtonZoomOut");
                viewer.Click("toolStripButtonZoomOut");
                Assert.Equal(0.5f, children[1].ImageScale);
                // Zoom equal returns to 1, shown in the box by its name rather than a number.
                viewer.Click("toolStripMenuItemZoomEq");
                Assert.Equal("等倍", zoom.Text);

                // The fourth entry of the zoom list stands for 2; DoEvents lets pending messages
                // run before the check.
                zoom.SelectedIndex = 3;
                Application.DoEvents();
                Assert.Equal(2f, children[1].ImageScale);

                // Fit mode replaces the scale: the size mode, the menu check, the zoom box and the
                // caption all switch to the aspect-keeping fit.
                viewer.Click("toolStripButtonAutoStretch");
                Assert.Equal(Win32PictureBoxSizeMode.AutoStretchAspectSave, children[1].SizeMode);
                Assert.True(viewer.Get<ToolStripMenuItem>("toolStripMenuItemAutoStretch").Checked);
                Assert.Equal("ウィンドウに合わせる(縦横比保存)", zoom.Text);
                Assert.Contains("[ウィンドウに合わせる(縦横比保存)]", children[1].Text);

                // Activating the untouched window brings the box and menu back to its own state:
                // scale 1, no fit.
                children[0].Activate();
                Application.DoEvents();
                Assert.Equal("等倍", zoom.Text);
                Assert.False(viewer.Get<ToolStripMenuItem>("toolStripMenuItemAutoStretch").Checked);
            }
        }

        [Fact]
        public void Job09_HalftoneSmoothsEveryWindowAndNewOnes()
        {
            using (Viewer viewer = new Viewer())
            {
                // A checkerboard zoomed to 8 has hard edges, so plain stretching leaves only the
                // board's two colours.
                string board = viewer.Checkerboard("board.png", 12);
                viewer.Drop(board);
                viewer.Enter("toolStripComboBoxZoom", "8");
                Assert.Equal(2, viewer.ColoursSeen(viewer.Active, 64));

                // Halftone blends neighbours, adding colours, and holds for a window opened after
                // it as well as the open one.
                viewer.Click("toolStripMenuItemStretchHalfTone");
                Assert.True(viewer.ColoursSeen(viewer.Active, 64) > 2);
                viewer.Drop(board);
                viewer.Enter("toolStripComboBoxZoom", "8");
                Assert.True(viewer.ColoursSeen(viewer.Active, 64) > 2);

                // Turning it off returns every window's picture box to COLORONCOLOR, not just the
                // active one.
                viewer.Click("toolStripMenuItemStretchHalfTone");
                Assert.Equal(2, viewer.ColoursSeen(viewer.Active, 64));
                Assert.All(viewer.Children, child => Assert.Equal(Win32Support.StretchMode.COLORONCOLOR, viewer.PictureBox(child).StretchMode));
            }
        }

        [Fact]
        public void Job10_LinkedWindowsZoomStepAndScrollTogether()
        {
            using (Viewer viewer = new Viewer())
            {
                // Large pictures leave room to scroll at every scale used here.
                viewer.Drop(viewer.Png("a.png", 2000, 2000), viewer.Png("b.png", 2000, 2000), viewer.Png("c.png", 2000, 2000));
                ChildForm[] children = viewer.Children;
                ToolStripButton link = viewer.Get<ToolStripButton>("toolStripButtonLink");

                // Holding Space links the windows only while the key is down.
                Viewer.Raise(children[2], "OnKeyDown", new KeyEventArgs(Keys.Space));
                Assert.True(link.Checked);
                Viewer.Raise(children[2], "OnKeyUp", new KeyEventArgs(Keys.Space));
                Assert.False(link.Checked);

                // F2 goes through PreProcessMessage, the path shortcut keys take, and turns the
                // link on until it is turned off.
                Message f2 = Message.Create(children[2].Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero);
                children[2].PreProcessMessage(ref f2);
                Assert.True(link.Checked);
                Assert.True(viewer.Get<ToolStripMenuItem>("toolStripMenuItemLink").Checked);
                // While linked, zoom out reaches all three windows: 1 to 0.5.
                viewer.Click("toolStripMenuItemZoomOut");
                Assert.All(children, child => Assert.Equal(0.5f, child.ImageScale));
                // Next steps each window by one from its own place: 1 and 2 advance, while 3 is
                // already last of three and stays.
                viewer.Click("toolStripMenuItemNextImage");
                Assert.Equal(new[] { 2, 3, 3 }, children.Select(child => child.ActiveImagePos));

                // A left drag on the active window moves the others by the distance.
                Cursor.Position = new Point(300, 300);
                Viewer.Raise(children[2], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Cursor.Position = new Point(290, 280);
                Viewer.Raise(children[2], "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                // The pointer moved by (-10, -20), so the linked windows' image tops move by (10,
                // 20); the active window's own stays at (0, 0).
                Assert.Equal(new[] { new Point(10, 20), new Point(10, 20), new Point(0, 0) }, children.Select(child => child.ImageLocationTop));

                // Clicking the toolbar button unlinks.
                viewer.Click("toolStripButtonLink");
                Assert.False(link.Checked);

                // The right button links while it is held and its drag moves every window.
                Viewer.Raise(children[2], "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                // Pressing the right button links at once.
                Assert.True(link.Checked);
                Cursor.Position = new Point(280, 280);
                // The drag runs from (290, 280) to (280, 280), -10 in x, so every window, the
                // active one included, gains 10 in x: (20, 20) twice and (10, 0).
                Viewer.Raise(children[2], "OnMouseMove", new MouseEventArgs(MouseButtons.Right, 0, 0, 0, 0));
                Viewer.Raise(children[2], "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                // Releasing the right button unlinks again.
                Assert.False(link.Checked);
                Assert.Equal(new[] { new Point(20, 20), new Point(20, 20), new Point(10, 0) }, children.Select(child => child.ImageLocationTop));
            }
        }

        [Fact]
        public void Job11_ALeftDragScrollsALargePictureWithTheHandCursors()
        {
            using (Viewer viewer = new Viewer())
            {
                viewer.Drop(viewer.Png("a.png", 2000, 2000));
                Win32PictureBox.Win32PictureBox box = viewer.PictureBox(viewer.Active);
                Panel panel = Viewer.Field<Panel>(box, "panelImage");
                // The hand cursors are the box's private fields, compared by reference.
                Cursor open = Viewer.Field<Cursor>(box, "_handOpenCursor"), close = Viewer.Field<Cursor>(box, "_handCloseCursor");

                // The pointer stays over the picture, so the window sees no real leave.
                Point centre = panel.PointToScreen(new Point(panel.Width / 2, panel.Height / 2));
                // Cursor.Position is set before each raised event because the drag follows the
                // screen pointer; the event arguments' coordinates are all zero.
                Cursor.Position = centre;
                Viewer.Raise(panel, "OnMouseEnter", EventArgs.Empty);
                // Entering shows the open hand, and pressing switches to the closed one.
                Assert.Same(open, box.Cursor);
                Viewer.Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(close, box.Cursor);
                Cursor.Position = centre - new Size(30, 40);
                Viewer.Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                // Moving the pointer up-left by (30, 40) moves the view's top-left down-right by
                // the same amount.
                Assert.Equal(new Point(30, 40), box.ImageLocationTop);
                // Release restores the open hand, since the pointer is still over the picture.
                Viewer.Raise(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(open, box.Cursor);
            }
        }

        [Fact]
        public void Job12_WindowsTileCascadeAndDuplicate()
        {
            using (Viewer viewer = new Viewer())
            {
                string a = viewer.Png("a.png", 40, 40);
                viewer.Drop(a, viewer.Png("b.png", 4, 4));
                ChildForm[] children = viewer.Children;

                // Vertical tiling sets the windows side by side with one top, horizontal tiling
                // stacks them with one left, and cascade offsets both.
                viewer.Click("toolStripButtonWindowTileVertical");
                Assert.Equal(children[0].Top, children[1].Top);
                Assert.NotEqual(children[0].Left, children[1].Left);
                viewer.Click("toolStripMenuItemWindowTileHorizontal");
                Assert.Equal(children[0].Left, children[1].Left);
                Assert.NotEqual(children[0].Top, children[1].Top);
                viewer.Click("toolStripMenuItemWindowCascade");
                Assert.NotEqual(children[0].Left, children[1].Left);
                Assert.NotEqual(children[0].Top, children[1].Top);

                // children[0] is activated and zoomed to 2, so the copy's scale shows it came from
                // that window.
                children[0].Activate();
                viewer.Click("toolStripMenuItemZoomIn");
                // The copy is a new active window on the same file with the same scale, in normal
                // mode.
                viewer.Click("toolStripButtonWinDuplicate");
                ChildForm copy = viewer.Active;
                Assert.Equal(3, viewer.Children.Length);
                Assert.DoesNotContain(copy, children);
                Assert.Equal(a, copy.FileName);
                Assert.Equal(Win32PictureBoxSizeMode.Normal, copy.SizeMode);
                Assert.Equal(2f, copy.ImageScale);
            }
        }

        [Fact]
        public void Job13_TheVersionDialogShowsTheProductAndTheHelpFileStandsBesideTheProgram()
        {
            using (Viewer viewer = new Viewer())
            {
                // The labels are read inside the dialog's answer, before OK closes it.
                string[] labels = null;
                Viewer.Answer(() => viewer.Click("toolStripMenuItemVersionInfo"), delegate(Form dialog)
                {
                    labels = new[] { "labelProductName", "labelProductVersion", "labelProductCopyright", "linkLabelCredits1" }
                        .Select(name => Viewer.Field<Label>(dialog, name).Text).ToArray();
                    Viewer.Field<Button>(dialog, "buttonOk").PerformClick();
                });

                Assert.Equal(new[] { Application.ProductName, "Version " + Application.ProductVersion, "-", "http://www.famfamfam.com/lab/icons/silk/" }, labels);
                // The help file must be copied next to the program.
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tetraviewer_usage.mht")));

                // Started from another folder, ヘルプ still finds the help file: Mono here can't open it,
                // but its refusal is not error 2, "file not found".
                string folder = Environment.CurrentDirectory;
                // Moving the current directory to the test folder makes a help path resolved
                // against it fail.
                Environment.CurrentDirectory = viewer.Folder;
                try
                {
                    // Record.Exception yields null when the click throws nothing, counted as 0, so
                    // no error or any error but 2 passes.
                    Win32Exception refused = Record.Exception(() => viewer.Click("ToolStripMenuItemHelpUsage")) as Win32Exception;
                    Assert.NotEqual(2, refused == null ? 0 : refused.NativeErrorCode);
                }
                finally
                {
                    // The directory is restored so later tests resolve files as before.
                    Environment.CurrentDirectory = folder;
                }
            }
        }

        [Fact]
        public void Job14_EveryPlugInInTheProgramsFolderIsLoaded()
        {
            // A second copy of the PPM plug-in makes two plug-ins report the same pattern.
            string copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "copy.spi");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ppm.spi"), copy, true);
            try
            {
                using (Viewer viewer = new Viewer())
                {
                    // Misc and its list method aren't public, so both are reached by reflection,
                    // and the instance is made through its non-public constructor.
                    Type misc = typeof(Form1).Assembly.GetType("TetraViewer.Misc");
                    object list = misc.GetMethod("GetSpiSupportedExtList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(Activator.CreateInstance(misc, true), null);
                    // Each plug-in's pattern is listed, so the same one appears twice.
                    Assert.Equal(new[] { "*.ppm", "*.ppm" }, (string[])list);
                    // Patterns reported twice are listed once.
                    Assert.Single(viewer.Get<OpenFileDialog>("openFileDialog1").Filter.Split('|')[1].Split(';'), pattern => pattern == "*.ppm");
                }
            }
            finally
            {
                // Deleting the copy in finally keeps it from doubling the pattern in later tests.
                File.Delete(copy);
            }
        }

        [Fact]
        public void Job15_AFileThatCannotBeReadShowsAnErrorAndAOnePixelPicture()
        {
            using (Viewer viewer = new Viewer())
            {
                // A .png holding text cannot be decoded.
                string bad = viewer.File("bad.png", "not a picture");
                string caption = null;
                // The error box is answered by reading its caption and closing it, so the drop can
                // finish.
                Viewer.Answer(() => viewer.Drop(bad), delegate(Form box)
                {
                    caption = box.Text;
                    box.Close();
                });

                Assert.Equal("ファイルの読み込みエラー", caption);
                // The window still opens, named for the file, with a 1 x 1 picture.
                Assert.Equal(bad, viewer.Active.FileName);
                Assert.Contains("bad.png", viewer.Active.Text);
                Assert.Equal(new Size(1, 1), viewer.Active.ImageSize);
            }
        }
    }
}
