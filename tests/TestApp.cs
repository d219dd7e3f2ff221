using System;
using System.Threading;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;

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

        public static void WaitFor(Func<bool> ACondition, int AMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(AMs);
            while (!ACondition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }
    }
}
