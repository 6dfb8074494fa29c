/*
 * Checks the limits the jobs rest on through the same Viewer. It covers how far zoom goes, how the
 * zoom, position and step boxes treat odd text, and what stepping does at a folder's ends or with
 * no listed pictures. It ends with which drags the main window accepts.
 */
using System;
using System.Windows.Forms;
using Win32PictureBox;
using Xunit;

namespace TetraViewer.Tests
{
    /// <summary>
    /// The rules the program's jobs rest on: the scale's limits, the boxes' parsing and the stepping's ends.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void TheScaleStaysBetweenOneSixtyFourthAndThirtyTwo()
        {
            using (Viewer viewer = new Viewer())
            {
                viewer.Drop(viewer.Png("a.png", 4, 4));
                // Six zoom-ins from 1 give 2, 4, 8, 16 and 32, and a sixth that stays at 32.
                for (int i = 0; i < 6; i++)
                    viewer.Click("toolStripButtonZoomIn");
                Assert.Equal(32f, viewer.Active.ImageScale);
                // From 32, eleven halvings reach 1/64, and the twelfth leaves it there.
                for (int i = 0; i < 12; i++)
                    viewer.Click("toolStripButtonZoomOut");
                Assert.Equal(1f / 64, viewer.Active.ImageScale);
            }
        }

        [Theory]
        [InlineData("2.5倍", 2.5f)]
        [InlineData("等倍", 1f)]
        public void TheZoomBoxReadsTheFirstNumberAndOtherwiseOne(string text, float scale)
        {
            using (Viewer viewer = new Viewer())
            {
                viewer.Drop(viewer.Png("a.png", 4, 4));
                // Fit mode is set first to show that typing a scale returns to normal mode.
                viewer.Click("toolStripMenuItemAutoStretch");
                // 2.5倍 gives its leading 2.5, while 等倍 has no number and gives 1.
                viewer.Enter("toolStripComboBoxZoom", text);
                Assert.Equal(Win32PictureBoxSizeMode.Normal, viewer.Active.SizeMode);
                Assert.Equal(scale, viewer.Active.ImageScale);
            }
        }

        [Theory]
        [InlineData("0")]
        [InlineData("4/3")]
        [InlineData("x/3")]
        public void APositionOutOfRangeOrNotANumberKeepsThePicture(string text)
        {
            using (Viewer viewer = new Viewer())
            {
                // a and c are made but not opened, so b sits at 2/3.
                viewer.Png("a.png", 4, 4);
                string b = viewer.Png("b.png", 4, 4);
                viewer.Png("c.png", 4, 4);
                viewer.Drop(b);
                // 0 is below the range, 4/3 past its end and x/3 not a number; each leaves b shown
                // at 2/3.
                viewer.Enter("toolStripTextBoxImagePosInDir", text);
                Assert.Equal(b, viewer.Active.FileName);
                Assert.Equal("2/3", viewer.Position);
            }
        }

        [Theory]
        [InlineData("0")]
        [InlineData("abc")]
        public void AStepThatIsNotAPositiveNumberBecomesOne(string text)
        {
            using (Viewer viewer = new Viewer())
            {
                string a = viewer.Png("a.png", 4, 4), b = viewer.Png("b.png", 4, 4);
                viewer.Png("c.png", 4, 4);
                viewer.Drop(a);
                ToolStripComboBox step = viewer.Get<ToolStripComboBox>("toolStripComboBoxNextImageNum");
                // Setting 2 first means the 1 seen after the bad text is a reset, not the box's
                // starting value.
                step.Text = "2";
                step.Text = text;
                Assert.Equal("1", step.Text);
                // A step of 1 from a lands on b.
                viewer.Click("toolStripButtonNextImage");
                Assert.Equal(b, viewer.Active.FileName);
            }
        }

        [Fact]
        public void SteppingStopsAtBothEndsOfTheFolder()
        {
            using (Viewer viewer = new Viewer())
            {
                string a = viewer.Png("a.png", 4, 4), b = viewer.Png("b.png", 4, 4);
                viewer.Drop(a);
                // A step of 5 in a folder of two stops at the last file, and back with the same
                // step stops at the first.
                viewer.Get<ToolStripComboBox>("toolStripComboBoxNextImageNum").Text = "5";
                viewer.Click("toolStripButtonNextImage");
                Assert.Equal(b, viewer.Active.FileName);
                Assert.Equal("2/2", viewer.Position);
                viewer.Click("toolStripButtonBackImage");
                Assert.Equal(a, viewer.Active.FileName);
                Assert.Equal("1/2", viewer.Position);
            }
        }

        [Fact]
        public void SteppingInAFolderWithoutListedPicturesKeepsThePicture()
        {
            using (Viewer viewer = new Viewer())
            {
                // The .img extension is outside the listed types, so the folder has no picture to
                // step to and the file stays.
                string picture = viewer.Png("picture.img", 4, 4);
                viewer.Drop(picture);
                viewer.Click("toolStripButtonNextImage");
                Assert.Equal(picture, viewer.Active.FileName);
            }
        }

        [Fact]
        public void DataOtherThanFilesIsRefused()
        {
            using (Viewer viewer = new Viewer())
            {
                // Dragged text is refused at entry, and its drop opens nothing.
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "a.png"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Viewer.Raise(viewer.Form, "OnDragEnter", text);
                Viewer.Raise(viewer.Form, "OnDragDrop", text);
                Assert.Equal(DragDropEffects.None, text.Effect);
                Assert.Empty(viewer.Form.MdiChildren);

                // A file list is accepted at entry with copy or move; it is never dropped, so the
                // nonexistent a.png is not opened.
                DragEventArgs files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "a.png" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Viewer.Raise(viewer.Form, "OnDragEnter", files);
                Assert.Equal(DragDropEffects.Copy | DragDropEffects.Move, files.Effect);
            }
        }
    }
}
