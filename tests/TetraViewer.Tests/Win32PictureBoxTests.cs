/*
 * Tests the picture control alone in a plain form, with no viewer around it, counting ImageMoved
 * events in moved. Each test gets a fresh form and control from the constructor and loses them in
 * Dispose. Show sets a picture and lets layout run. Panel reads the inner panel's size, against
 * which centring and clamping are worked out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Win32PictureBox;
using Xunit;

namespace TetraViewer.Tests
{
    /// <summary>
    /// Job 16: the control as another program hosts it, then the rules of its fitting, centring and moving.
    /// </summary>
    public class Win32PictureBoxTests : IDisposable
    {
        readonly Form host = new Form();
        readonly Win32PictureBox.Win32PictureBox box = new Win32PictureBox.Win32PictureBox();
        int moved;

        public Win32PictureBoxTests()
        {
            host.ClientSize = new Size(300, 200);
            box.Dock = DockStyle.Fill;
            box.ImageMoved += delegate { moved++; };
            host.Controls.Add(box);
            // Showing the form and pumping messages gives the control a handle and its final
            // layout before any picture is set.
            host.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        void Show(int width, int height)
        {
            // The bitmap is disposed as soon as Image is set.
            using (Bitmap bitmap = new Bitmap(width, height))
                box.Image = bitmap;
            Application.DoEvents();
        }

        Size Panel
        {
            get { return Viewer.Field<Panel>(box, "panelImage").Size; }
        }

        [Fact]
        public void Job16_ShowsAGdiBitmapAtAScaleWithScrollBarsAndMovesIt()
        {
            // Hbitmap takes a raw GDI handle; at 2x the 600 x 400 picture spans 1200 x 800, larger
            // than the control, so it scrolls.
            using (Bitmap bitmap = new Bitmap(600, 400))
                box.Hbitmap = bitmap.GetHbitmap();
            box.StretchMode = Win32Support.StretchMode.HALFTONE;
            box.ImageScale = new SizeF(2, 2);
            box.ImageLocationTop = new Point(0, 0);
            Assert.Equal(new Size(600, 400), box.BmpSize);

            box.MoveImage(new Point(50, 60));
            Assert.Equal(new Point(50, 60), box.ImageLocationTop);
            // Two moves have been reported by this point, and each scroll bar's value equals the
            // location on its axis.
            Assert.Equal(2, moved);
            Assert.Equal(50, Viewer.Field<HScrollBar>(box, "hScrollBar").Value);
            Assert.Equal(60, Viewer.Field<VScrollBar>(box, "vScrollBar").Value);

            box.ScrollBarWidth = 20;
            Assert.Equal(20, Viewer.Field<VScrollBar>(box, "vScrollBar").Width);
            // Disabling the scroll bars collapses the vertical one to zero width.
            box.EnabledScrollBar = false;
            Assert.Equal(0, Viewer.Field<VScrollBar>(box, "vScrollBar").Width);

            // Setting no picture clears it and keeps no handle.
            box.Image = null;
            Assert.Equal(IntPtr.Zero, box.Hbitmap);
        }

        [Fact]
        public void FitModesScaleToTheWholeControlTheAspectKeepingOneByTheSmallerRatio()
        {
            Show(600, 100);
            box.SizeMode = Win32PictureBoxSizeMode.AutoStretch;
            // In a 300 x 200 panel, 300/600 = 0.5 across and 200/100 = 2 down; keeping the aspect
            // takes the smaller, 0.5 both ways.
            Assert.Equal(new SizeF(0.5f, 2f), box.ImageScale);
            box.SizeMode = Win32PictureBoxSizeMode.AutoStretchAspectSave;
            Assert.Equal(new SizeF(0.5f, 0.5f), box.ImageScale);
        }

        [Fact]
        public void ASmallerPictureIsCentred()
        {
            Show(100, 50);
            // A smaller picture gets a negative top-left, half the space it leaves: with a
            // 300-wide panel, (100 - 300)/2 = -100 across.
            Assert.Equal(new Point((100 - Panel.Width) / 2, (50 - Panel.Height) / 2), box.ImageLocationTop);
        }

        [Fact]
        public void AMoveIsKeptInsideThePictureAndOnlyAMoveKeptAsAskedIsReported()
        {
            Show(600, 400);
            // MoveImage is relative: -50 from (0, 0) clamps to 0, 10000 clamps to the far edge,
            // and neither clamped move is reported.
            box.MoveImage(new Point(-50, -50));
            Assert.Equal(new Point(0, 0), box.ImageLocationTop);
            box.MoveImage(new Point(10000, 10000));
            Assert.Equal(new Point(600 - Panel.Width, 400 - Panel.Height), box.ImageLocationTop);
            Assert.Equal(0, moved);

            // From the far edge a move of -10 fits, so it is kept as asked and reported once.
            box.MoveImage(new Point(-10, -10));
            Assert.Equal(1, moved);
        }
    }
}
