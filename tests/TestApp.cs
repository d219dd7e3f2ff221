using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;
using Color = System.Drawing.Color;

namespace WELRENEX.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does (Form101 on its own STA thread with a message loop,
    /// Form101_Load creating the other forms and the render thread), once for all tests.
    /// </summary>
    public static class TestApp
    {
        static Form101 _form;
        static readonly object _gate = new object();

        public static Form101 Form
        {
            get
            {
                lock (_gate)
                {
                    if (_form == null)
                    {
                        var ready = new ManualResetEvent(false);
                        var t = new Thread(() =>
                        {
                            _form = new Form101();
                            _form.Shown += (s, e) => ready.Set();
                            Application.Run(_form);
                        });
                        t.SetApartmentState(ApartmentState.STA);
                        t.IsBackground = true;
                        t.Start();
                        ready.WaitOne();
                        WaitFor(() => _form.MF1.MW != null && _form.MF1.Vpw > 0);
                    }
                    return _form;
                }
            }
        }

        public static CMainframe MF1 => Form.MF1;

        /// <summary>Runs an action on the UI thread and waits for it.</summary>
        public static void UI(Action AAction) => Form.Invoke(AAction);

        public static T UI<T>(Func<T> AFunc) => (T)Form.Invoke(AFunc);

        /// <summary>Waits until the render thread has drawn a few more frames.</summary>
        public static void Frames(int ACount = 3)
        {
            for (int i = 0; i < ACount; i++) Thread.Sleep(50);
        }

        /// <summary>
        /// Clicks a menu item of Form101 by its text path, e.g. Menu("Geometry", "Node").
        /// </summary>
        public static void Menu(params string[] APath) => UI(() => Item(APath).PerformClick());

        public static ToolStripMenuItem Item(params string[] APath)
        {
            ToolStripItemCollection items = Form.MainMenuStrip != null ? Form.MainMenuStrip.Items : ((MenuStrip)Find(Form)).Items;
            ToolStripMenuItem item = null;
            foreach (var text in APath)
            {
                item = null;
                foreach (ToolStripItem i in items)
                    if (i is ToolStripMenuItem m && m.Text.Trim() == text) { item = m; break; }
                items = item.DropDownItems;
            }
            return item;
        }

        static Control Find(Control AControl)
        {
            foreach (Control c in AControl.Controls) if (c is MenuStrip) return c;
            return null;
        }

        /// <summary>The open form of the given type (MDI children included), or null.</summary>
        public static T Open<T>() where T : Form => UI(() =>
        {
            foreach (Form f in Application.OpenForms) if (f is T t && !t.IsDisposed) return t;
            return null;
        });

        /// <summary>
        /// Raises a left click at window pixel (AX, AY) through the render window's mouse handlers,
        /// on the render thread's side as OpenTK would (the handlers are called directly).
        /// </summary>
        public static void Click(float AX, float AY, OpenTK.Input.MouseButton AButton = OpenTK.Input.MouseButton.Left)
        {
            var mf = MF1;
            var args = new OpenTK.Input.MouseButtonEventArgs((int)AX, (int)AY, AButton, true);
            mf.MMouseclickdown(mf.MW, args);
            mf.MMouseclickUp(mf.MW, new OpenTK.Input.MouseButtonEventArgs((int)AX, (int)AY, AButton, false));
        }

        static Vector2 Screen(Vector3 AWorld)
        {
            var mf = MF1;
            var p = Vector3.Project(AWorld, 0, 0, mf.Vpw, mf.Vph, 0f, 1f, mf.MVP);
            return new Vector2(p.X, mf.Vph - p.Y);
        }

        public static void ClickAt(Vector3 AWorld)
        {
            var s = Screen(AWorld);
            Click((float)Math.Round(s.X), (float)Math.Round(s.Y));
        }

        /// <summary>
        /// Window pixels within ARadius of the screen point of AWorld moved by (ADx, ADy), read on
        /// the render thread just after a frame was drawn.
        /// </summary>
        public static List<Color> Pixels(Vector3 AWorld, int ARadius, int ADx = 0, int ADy = 0)
        {
            Frames(2);
            var mf = MF1;
            var s = Screen(AWorld);
            int size = 2 * ARadius + 1;
            var data = new byte[size * size * 4];
            var done = new ManualResetEvent(false);
            EventHandler<FrameEventArgs> read = null;
            read = (o, e) =>
            {
                mf.MW.RenderFrame -= read;
                GL.ReadPixels((int)s.X + ADx - ARadius, mf.Vph - 1 - ((int)s.Y + ADy) - ARadius, size, size, PixelFormat.Bgra, PixelType.UnsignedByte, data);
                done.Set();
            };
            mf.MW.RenderFrame += read;
            Assert.True(done.WaitOne(5000));
            var result = new List<Color>();
            for (int i = 0; i < size * size; i++)
                result.Add(Color.FromArgb(data[4 * i + 2], data[4 * i + 1], data[4 * i]));
            return result;
        }

        /// <summary>A dark or strongly coloured pixel, not the white background or a pale fill.</summary>
        public static bool Drawn(Color AColor) => AColor.GetBrightness() < 0.6;

        /// <summary>
        /// Starts an action on the UI thread that is expected to show a message box, closes the box
        /// and returns its text (null when no box came up).
        /// </summary>
        public static string Message(Action AAction, int AMs = 5000)
        {
            var done = Form.BeginInvoke(AAction);
            var end = DateTime.Now.AddMilliseconds(AMs);
            while (DateTime.Now < end)
            {
                Form box = null;
                UI(() => { foreach (Form f in Application.OpenForms) if (f.GetType().Name.Contains("MessageBox")) box = f; });
                if (box != null)
                {
                    string text = UI(() => string.Join(" ", Texts(box)));
                    UI(() => box.Close());
                    Form.EndInvoke(done);
                    return text;
                }
                if (done.IsCompleted) { Form.EndInvoke(done); return null; }
                Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        static System.Collections.Generic.IEnumerable<string> Texts(Control AControl)
        {
            yield return AControl.Text;
            // Mono's message box paints its text itself and keeps it in a private field.
            foreach (var f in AControl.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (f.FieldType == typeof(string)) yield return (string)f.GetValue(AControl);
            foreach (Control c in AControl.Controls)
                foreach (var t in Texts(c)) yield return t;
        }

        static bool Try(Func<bool> ACondition, DateTime AEnd)
        {
            try { return ACondition(); }
            catch (Exception e) when ((e is ArgumentException || e is InvalidOperationException) && DateTime.Now < AEnd) { return false; }
        }

        public static void WaitFor(Func<bool> ACondition, int AMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(AMs);
            // The condition may read lists that the render thread is filling: a read that fails is retried.
            while (!Try(ACondition, end))
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }
    }
}
