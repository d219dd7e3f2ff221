using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D;
using OpenTK;
using Xunit;

namespace WELRENEX.Tests
{
    /// <summary>
    /// The start: three windows and the 3D view, and the mouse in the 3D view as a user moves it
    /// (real X events through xdotool).
    /// </summary>
    public class StartTests
    {
        static void Xdo(string AArgs)
        {
            using (var p = Process.Start(new ProcessStartInfo("xdotool", AArgs) { UseShellExecute = false }))
                p.WaitForExit();
            TestApp.Frames(4);
        }

        static Point Screen(CMainframe AMF1, float AX, float AY) => new Point(AMF1.MW.X + (int)AX, AMF1.MW.Y + (int)AY);

        [Fact]
        public void WindowsAndMouseInThe3DView()
        {
            var mf = TestApp.MF1;
            TestApp.UI(() =>
            {
                // Windows other tests left open on top of the 3D view are closed first.
                foreach (var open in Application.OpenForms.Cast<Form>().Where(o => o.Owner == null && o.MdiParent == null && !(o is Form101)).ToList())
                    open.Close();
                TestApp.Form.ClearScene();
                mf.CND1.MAddnodeinlist("", "", "", "", new Vector3(0, 0, 0), Vector3.Zero, false);
                mf.CND1.MAddnodeinlist("", "", "", "", new Vector3(6, 3, 2), Vector3.Zero, false);
                mf.MBnodesbuttontatus("Yes");
                mf.CV1.MProjvolsize();
            });
            // Form102 on the left, Form107 on the right, the 3D view between them below Form101.
            var f = TestApp.Form;
            TestApp.UI(() =>
            {
                Assert.True(f._F102.Visible && f._F107.Visible);
                Assert.True(f._F102.Right <= mf.MW.X && mf.MW.X + mf.MW.Width <= f._F107.Left + 1);
                Assert.True(mf.MW.Y >= f.Bottom);
            });
            var mid = Screen(mf, mf.Vpw / 2, mf.Vph / 2);

            // The cursor's screen and world coordinates show in Form101's labels; the world point
            // lies under the cursor.
            Xdo($"mousemove {mid.X} {mid.Y} sleep 0.1 mousemove {mid.X + 40} {mid.Y - 30}");
            var labels = TestApp.UI(() => new[] { Label(f, "lblScreenX"), Label(f, "lblScreenY"), Label(f, "lblWorldX") });
            Assert.Equal(((int)(mf.Vpw / 2) + 40).ToString(), labels[0]);
            Assert.Equal(((int)(mf.Vph / 2) - 30).ToString(), labels[1]);
            Assert.Equal(mf.WorldX.ToString(), labels[2]);
            Vector3 back = Vector3.Project(mf.MouseWcord, 0, 0, mf.Vpw, mf.Vph, 0, 1, mf.MVP);
            Assert.Equal(mf.Vpw / 2 + 40, back.X, 0);
            Assert.Equal(mf.Vph - (mf.Vph / 2 - 30), back.Y, 0);

            // Wheel up zooms in by a tenth.
            float width = mf._Cww;
            Xdo("click 4");
            Assert.Equal(width * 0.9f, mf._Cww, 3);

            // Right drag pans: eye and target move together.
            Vector3 eye = mf.CV1.EYE(), target = mf.CV1.TARGET();
            Xdo($"mousedown 3 sleep 0.2 mousemove {mid.X + 60} {mid.Y + 20} sleep 0.2 mousemove {mid.X + 120} {mid.Y + 40} sleep 0.2 mouseup 3");
            Assert.NotEqual(target, mf.CV1.TARGET());
            Assert.Equal((eye - target).Length, (mf.CV1.EYE() - mf.CV1.TARGET()).Length, 2);

            // Left drag rotates the eye about the target.
            eye = mf.CV1.EYE(); target = mf.CV1.TARGET();
            Xdo($"mousemove {mid.X} {mid.Y} sleep 0.2 mousedown 1 sleep 0.2 mousemove {mid.X + 30} {mid.Y} sleep 0.2 mousemove {mid.X + 90} {mid.Y + 10} sleep 0.2 mouseup 1");
            Assert.Equal(target, mf.CV1.TARGET());
            Assert.NotEqual(eye, mf.CV1.EYE());

            // Middle click refits the view to the model.
            Xdo("click 2");
            float fitted = mf._Cww;
            TestApp.UI(() => mf.CV1.MProjvolsize());
            Assert.Equal(mf._Cww, fitted, 3);
            Assert.NotEqual(width * 0.9f, fitted);
        }

        [Fact]
        public void FileNewRestartsTheViewWithAnEmptyModel()
        {
            var mf = TestApp.MF1;
            for (int i = 0; i < 3; i++)
            {
                TestApp.UI(() =>
                {
                    mf.CND1.MAddnodeinlist("", "", "", "", new Vector3(i, 1, 0), Vector3.Zero, false);
                    mf.MBnodesbuttontatus("Yes");
                });
                TestApp.Frames();
                var old = mf.MW;
                // What File > New does once the project is created.
                TestApp.UI(() => TestApp.Form.ReloadProjectUI());
                TestApp.WaitFor(() => mf.MW != null && mf.MW != old && mf.MW.Exists);
                Assert.Empty(mf.CND1._Nodes);
                Assert.Equal("Structure", TestApp.UI(() => TestApp.Form._F102.TreeViewControl.Nodes[0].Text));
                // Beam by clicks reads the Form105 that CMainframe and CAddbeam hold.
                Assert.False(mf._F105.IsDisposed);
                Assert.Same(mf._F105, mf.CAB1._F105);
            }
            // The new view draws frames.
            int frames = 0;
            EventHandler<FrameEventArgs> count = (o, e) => frames++;
            mf.MW.RenderFrame += count;
            TestApp.WaitFor(() => frames > 3);
            mf.MW.RenderFrame -= count;
        }

        static string Label(Form101 AForm, string AName)
        {
            var field = typeof(Form101).GetField(AName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            return ((Label)field.GetValue(AForm)).Text;
        }

        struct Point { public int X, Y; public Point(int AX, int AY) { X = AX; Y = AY; } }
    }
}
