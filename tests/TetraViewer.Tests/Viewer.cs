using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace TetraViewer.Tests
{
    /// <summary>
    /// A temporary folder of pictures made by a test.
    /// </summary>
    class Pictures : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "tetraviewer-" + Guid.NewGuid().ToString("N"));

        public Pictures()
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>A PNG picture whose top-left pixel is red.</summary>
        public string Png(string name, int width, int height)
        {
            string path = Path.Combine(Folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.SetPixel(0, 0, Color.Red);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A PNG picture of black and white pixels in turn.</summary>
        public string Checkerboard(string name, int size)
        {
            string path = Path.Combine(Folder, name);
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                for (int x = 0; x < size; x++)
                    for (int y = 0; y < size; y++)
                        bitmap.SetPixel(x, y, (x + y) % 2 == 0 ? Color.Black : Color.White);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A binary PPM picture, which only the sample plug-in reads, whose top-left pixel is red.</summary>
        public string Ppm(string name, int width, int height)
        {
            string path = Path.Combine(Folder, name);
            byte[] header = System.Text.Encoding.ASCII.GetBytes(String.Format("P6\n# made by a test\n{0} {1}\n255\n", width, height));
            byte[] pixels = new byte[width * height * 3];
            pixels[0] = 255;
            System.IO.File.WriteAllBytes(path, header.Concat(pixels).ToArray());
            return path;
        }

        public string File(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Form1 created and shown as Program.Main does, driven through its own controls and handlers.
    /// </summary>
    class Viewer : Pictures
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static Viewer()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public readonly Form1 Form = new Form1();

        public Viewer()
        {
            Form.Show();
            Application.DoEvents();
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, Members) == null)
                type = type.BaseType;
            return (T)type.GetField(name, Members).GetValue(owner);
        }

        /// <summary>Raises an event of a control or item through its own On... method.</summary>
        public static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, Members, null, new Type[] { e.GetType() }, null).Invoke(target, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Runs show, which opens a modal window, and hands that window to answer.</summary>
        public static void Answer(Action show, Action<Form> answer)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    answer(dialog);
                };
                timer.Start();
                show();
            }
        }

        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Application.DoEvents();
        }

        public void Drop(params string[] files)
        {
            Raise(Form, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
        }

        /// <summary>Types text into a box of the toolbar and presses Enter.</summary>
        public void Enter(string box, string text)
        {
            ToolStripItem item = Get<ToolStripItem>(box);
            item.Text = text;
            Raise(item, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        public ChildForm Active
        {
            get { return (ChildForm)Form.ActiveMdiChild; }
        }

        /// <summary>The child windows in the order of their files' names.</summary>
        public ChildForm[] Children
        {
            get { return Form.MdiChildren.Cast<ChildForm>().OrderBy(c => c.FileName).ToArray(); }
        }

        public Win32PictureBox.Win32PictureBox PictureBox(ChildForm child)
        {
            return Field<Win32PictureBox.Win32PictureBox>(child, "win32PictureBox1");
        }

        /// <summary>The colours seen on the screen in a square of the given size at the middle of a child's picture.</summary>
        public int ColoursSeen(ChildForm child, int size)
        {
            Win32PictureBox.Win32PictureBox box = PictureBox(child);
            Application.DoEvents();
            Point middle = box.PointToScreen(new Point(box.ClientSize.Width / 2, box.ClientSize.Height / 2));
            using (Bitmap seen = new Bitmap(size, size))
            {
                using (Graphics graphics = Graphics.FromImage(seen))
                    graphics.CopyFromScreen(middle.X - size / 2, middle.Y - size / 2, 0, 0, seen.Size);
                return Enumerable.Range(0, size * size).Select(i => seen.GetPixel(i % size, i / size).ToArgb()).Distinct().Count();
            }
        }

        public string ImageSizeText
        {
            get { return Get<ToolStripItem>("toolStripStatusLabelImageSize").Text; }
        }

        public string Position
        {
            get { return Get<ToolStripItem>("toolStripTextBoxImagePosInDir").Text; }
        }

        public override void Dispose()
        {
            Form.Dispose();
            base.Dispose();
        }
    }
}
