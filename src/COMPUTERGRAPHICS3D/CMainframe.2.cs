/*
 * Hosts the 3D editing view: an OpenTK GameWindow fitted between three WinForms forms, with a
 * render loop and mouse and keyboard handlers. Each frame applies any queued model, then builds an
 * orthographic projection from _Cww, _Cwh, _Dnear and _Dfar and a view matrix from CV1's eye,
 * target and up, and keeps MVP and invMVP. MDraw then carries out pending selection and copy
 * requests and draws the sections, and the optional labels and the corner axis follow. The setter
 * methods store "Yes"/"No" strings and flags, and the render and mouse code reads them. Node and
 * beam lists in CND1 and CBD1 are shared by every stage. MMainwindow must be called first and
 * blocks until the window closes.
 */
using Newtonsoft.Json;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using WELRENEX;
using WELRENEX.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Xbim.Ifc;
using static COMPUTERGRAPHICS3D.CMainframe;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// One instance owns the window, the camera matrices, the shared node and beam tables, and
    /// every helper object that draws or edits them.
    /// </summary>
    public class CMainframe
    {
        // ----------------- Mainframe Variables -----------------//
        public GameWindow MW { get; set; }
        /// <summary>
        /// Width and height of the orthographic view volume in world units. Zooming scales both,
        /// and panning derives its speed from the width.
        /// </summary>
        public float _Cww { get; set; }
        public float _Cwh { get; set; }
        /// <summary>
        /// Near and far clipping distances for the orthographic projection. RebuildFromModel sets
        /// -1000 and 1000 when the volume is not yet valid.
        /// </summary>
        public float _Dnear { get; set; }
        public float _Dfar { get; set; }
        /// <summary>
        /// Computed on every frame in MProjsettings. The projection itself takes its size only from
        /// _Cww and _Cwh.
        /// </summary>
        public float Aspect { get; set; }
        /// <summary>
        /// Gfn and Gfb have their node and beam lists reprinted after a copy, and _F105 supplies
        /// the start and end offsets used when a beam is added by clicking.
        /// </summary>
        public Form104 Gfn { get; set; }
        public Form105 _F105 { get; set; }
        public Form106 Gfb { get; set; }
        public Form111 _F111 { get; set; }
        //------------ variable for viewport ------------//
        public int Vpw { get; set; }         // Set it to actual viewport width
        /// <summary>
        /// Vph also flips mouse y (top-down) into GL window y (bottom-up) in MMousemove, and sizes
        /// the selection-rectangle overlay.
        /// </summary>
        public int Vph { get; set; }        // Set it to actual viewport height
                                            //-------- Status on  Nodes and Beams ------------------//
        public string _stsAddNode { get; set; }
        /// <summary>
        /// String status fields are compared against the literal "Yes". Any other value, including
        /// null before the first setter call, counts as off.
        /// </summary>
        public string _stsAddBeam { get; set; }
        public bool _stsnodeText { get; set; } = false;
        public bool _stsbeamText { get; set; } = false;
        public string _stsbeamBeta { get; set; }
        public string _stsMouseactive { get; set; }
        public string _stsBeamDistribution { get; set; }
        /// <summary>
        /// "Yes" turns on node picking for each left click in MMouseclickdown.
        /// </summary>
        public string _stsSelectedPoint { get; set; } = "No";
        /// <summary>
        /// "Yes" turns on beam picking for each left click in MMouseclickdown.
        /// </summary>
        public string _stsSelectBeamPoint { get; set; } = "No";
        public bool _drawMidNode { get; set; } = false;
        public bool _insertNewNode { get; set; } = false;
        public bool _showReleasePoints { get; set; } = true;
        public bool _showoffset { get; set; } = false;
        /// <summary>
        /// When true, beam selection modes only change beams whose InViewB is set, so hidden beams
        /// keep their status.
        /// </summary>
        public bool _viewselecteddata { get; set; } = false;
        public bool _drawRecprofile { get; set; } = true;
        public bool _drawIprofile { get; set; } = true;
        public bool _drawCprofile { get; set; } = true;
        public bool _drawAngleprofile { get; set; } = true;
        public bool _drawCircleprofile { get; set; } = true;
        public bool _drawcenterline { get; set; } = true;
        public bool _drawWireframe { get; set; } = true;
        public bool _dimensionmode { get; set; } = false;
        public bool _drawplate { get; set; } = false;
        /// <summary>
        /// One-shot mode: the next click on a beam that has a staircase name selects that whole
        /// staircase, and then the flag is cleared.
        /// </summary>
        public bool _stsSelectStaircaseBeam { get; set; }

        //------------------ Mouse coordinate Getter & Setter -----------------//
        public float WorldX { get; set; }            //------  Mouse world x  coordinate -------//
        public float WorldY { get; set; }            //------  Mouse world y  coordinate -------//
        public float WorldZ { get; set; }            //------  Mouse world z  coordinate -------//
        public float MX { set; get; }           //------  Normal mouse - x  coordinate -------//
        public float MY { set; get; }           //------  Normal mouse - y  coordinate -------//
        public Vector3 Wcord { get; set; }            //------ Convert to mouse world co-ordinate -------//
        public Vector3 MouseWcord { get; set; }       //------------ Mouse world Cordinate -------------//
                                                      //---------- Nodes moving Panning Rotation ---------//
        bool _firstMove = true;
        Vector2 _lastMouse;
        bool _isPanning { get; set; } = false;
        /// <summary>
        /// Last cursor position during a right-button pan. Each move computes its delta from it and
        /// then replaces it.
        /// </summary>
        Vector2 _lastmousePos { set; get; }
        public bool _isRotating { get; set; } = false;
        //------------------- Object selection method -------------------//
        public string selectednode { get; set; }
        public string selectedbeam { get; set; }
        /// <summary>
        /// Called with the node name whenever MNodeSelectcursor picks a node.
        /// </summary>
        public Action<string> selectednodeback;
        /// <summary>
        /// ScreenClicked fires on every left click that is not consumed by the start of a node
        /// rectangle. ScreenMouseMoved fires on every move. Both carry pixel X and Y only, and Z
        /// stays 0.
        /// </summary>
        public event EventHandler<ScreenClickevent> ScreenClicked;
        public event EventHandler<ScreenClickevent> ScreenMouseMoved;

       
        //---------------------------------------------------------------//
        // ----------------- Matrix & node  -----------------//
        public Matrix4 ProjectionMatrix { get; set; }
        public Matrix4 ViewMatrix { get; set; }
        public Matrix4 MVP {  get; set; }
        public Matrix4 invMVP { get; set; }

        //---------------------------- For Creating Nodes and Beams ----------------------//
        public CAddnode CA1 = new CAddnode();
        public CAddbeam CAB1 = new CAddbeam();
        public CNodeData CND1 = new CNodeData();
        public CBeamData CBD1 = new CBeamData();

        //-------------- Getting Value for Clicked - node object ---------------//
        public CNodeData Clickednode { get; set; }
        public CBeamData Clickedbeam { get; set; }
        //------------------ Other Class -----------------//
        public CView CV1 = new CView();
        public CText CT1 = new CText();
        public CEditItems CE1 = new CEditItems();
        public CDisplay CD1 = new CDisplay();
        public CNodeCopy CNC1 = new CNodeCopy();
        public CBeamCopy CBC1 = new CBeamCopy();
        public CDeleteItems CDI1 = new CDeleteItems();
        public CFiles CFS1 = new CFiles();
        public CSaveModel CSM1 = new CSaveModel();
        public CRectangularSection CRS1 = new CRectangularSection();
        public CICrossSection CIS1 = new CICrossSection();
        public CChannelSection CCS1 = new CChannelSection();
        public CAngleSection CAS1 = new CAngleSection();
        public CCircleSection CCRS1 = new CCircleSection();
        public CProfile CPL1 = new CProfile();
        public CIFCExporter CIFCEXP1 = new CIFCExporter();
        public CEditorFile CEF1 = new CEditorFile();
        public CDimensions CDMNS1 = new CDimensions();
        public CGroup CG1 = new CGroup();
        public CColDataList CCDL1 = new CColDataList();
        public CBeamXDataList CBXL1 = new CBeamXDataList();
        public CBeamZDataList CBZL1 = new CBeamZDataList();
        public CFinalMemeberList CFML1 = new CFinalMemeberList();
        public CLZMemberList CLZML1 = new CLZMemberList();
        public CRotationYAxis CRA1 = new CRotationYAxis();
        public CPlateDraw CP1 = new CPlateDraw();
        public CPlateData CPD1 = new CPlateData();
        public CCreateXLSfile CXLS1 = new CCreateXLSfile();
        public CRenumberItems CR1 = new CRenumberItems();
        public CSelectBracings CSB1 = new CSelectBracings();
        public CDrawStaircase CDSC1 = new CDrawStaircase();
        //---------------------------------------------------------//
        public class ScreenClickevent : EventArgs
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Z { get; set; }
        }

        /// <summary>
        /// Stores the add-node status and returns it. MDraw calls CA1.MAddnode on each frame only
        /// while it is "Yes".
        /// </summary>
        public string MBnodesbuttontatus(string ANstatus)
        {
            _stsAddNode = ANstatus;
            return ANstatus;
        }

        /// <summary>
        /// Stores the add-beam button status and returns it unchanged.
        /// </summary>
        public string MBlinesbuttontatus(string ABstatus)
        {
            _stsAddBeam = ABstatus;
            return ABstatus;
        }

        /// <summary>
        /// Stores the beta-label status. renderF calls MBeambetadisplay only while it is "Yes".
        /// </summary>
        public string MBbetatext(string BStatus)
        {
            _stsbeamBeta = BStatus;
            return BStatus;
        }

        /// <summary>
        /// While "Yes", left clicks on nodes feed beam creation through CAB1, and left-drag
        /// rotation is not started.
        /// </summary>
        public string MSetmouseactive(string Sstatus)
        {
            _stsMouseactive = Sstatus;
            return Sstatus;
        }

        /// <summary>
        /// While "Yes", MDraw also calls CD1.MBeamdistribution each frame, as long as at least one
        /// beam exists.
        /// </summary>
        public string MBeamendsstatus(string Estatus)
        {
            _stsBeamDistribution = Estatus;
            return Estatus;

        }

        /// <summary>
        /// Toggles drawing of release points in MDraw.
        /// </summary>
        public void MShowReleasepoints(bool Rstatus)
        {
            _showReleasePoints = Rstatus;
        }

        /// <summary>
        /// Stores the mid-node drawing flag. RebuildFromModel resets it to false.
        /// </summary>
        public void MDrawmidnodes(bool Mstatus)
        {
            _drawMidNode = Mstatus;
        }

        /// <summary>
        /// Stores the insert-node flag. RebuildFromModel resets it to false.
        /// </summary>
        public void MInsertnode(bool Istatus)
        {
            _insertNewNode = Istatus;
        }

        /// <summary>
        /// Stores the node-picking status read by MMouseclickdown and returns it.
        /// </summary>
        public string MBbtnsltnode_Click(string Sstatus)
        {
            _stsSelectedPoint = Sstatus;
            return Sstatus;
        }

        /// <summary>
        /// Stores the beam-picking status read by MMouseclickdown and returns it.
        /// </summary>
        public string MBbtnsltbeams_Click(string Sstatus)
        {
            _stsSelectBeamPoint = Sstatus;
            return Sstatus;
        }

        /// <summary>
        /// Sizes the borderless window to fill the gap between the forms. Horizontally it runs from
        /// leftForm's right edge to rightForm's left edge. Vertically it runs from topForm's bottom
        /// to the bottom of the primary screen's working area. Example: Right=200, Left=1400,
        /// Bottom=120, working bottom=1040 gives a 1201 x 921 client area at (200,120).
        /// </summary>
        public void MMainwindow(Form leftForm, Form rightForm, Form topForm)
        {
            GameWindow window = new GameWindow
            {
                WindowBorder = WindowBorder.Hidden   // hide title bar
            };
            MW = window;
            int left = 0;
            int right = 0;
            int top = 0;
            // Invoke runs the lambda on the forms' UI thread and waits for it, so left, right and
            // top are filled before the size is computed.
            topForm.Invoke(new Action(() =>
            {
                // Now it's safe to access .Right, .Left etc.
                left = leftForm.Right;
                right = rightForm.Left;
                top = topForm.Bottom;
            }));

            Rectangle screenRect = Screen.PrimaryScreen.WorkingArea;
            int screenBottom = screenRect.Bottom;


            // Calculate GameWindow size and position
            int windowWidth = right - left + 1;
            int windowHeight = screenBottom- top+1;


            window.Location = new Point(left, top);
            window.ClientSize = new Size(windowWidth, windowHeight);

            // Start does not return until the window is closed, so the calling thread becomes the
            // render thread.
            Start(window); // Render starts after positioning
        }

        /// <summary>
        /// Wires the handlers and runs the loop. Several handlers share each mouse event and run in
        /// the order they are added. On MouseDown, MMouseclickdown runs before MRMouseclickdown. It
        /// turns StartNodeSelection into IsnodeSelecting, or sets IsSelecting when
        /// StartBeamSelection is armed, so rotation is still refused for that press.
        /// </summary>
        private void Start(GameWindow window)
        {
            window.Load += loaded;
            window.Resize += resize;
            window.RenderFrame += renderF;
            window.MouseWheel += MMousezoom;
            window.KeyDown += MKeyDown;
            window.MouseDown += MMouseclickdown;
            window.MouseUp += MMouseclickUp;
            window.MouseMove += MMousemove;
            window.MouseDown += MMouseDown;
            window.MouseUp += MMouseUp;
            window.MouseMove += MouseMovePan;
            window.MouseDown += MRMouseclickdown;
            window.MouseUp += MRMouseclickup;
            window.MouseMove += MRMousemove;
            window.MouseDown += MMouseWheelReset;
            // Run blocks while the window is open. Load, Resize, RenderFrame and input handlers
            // all execute on this thread.
            window.Run(1.0 / 60.0); // 60 FPS

            // ✅ Cleanup after window closes
            window.Dispose();

            if (MW == window)
                MW = null;
        }

        /// <summary>
        /// One-time GL setup when the window loads: white clear colour and depth testing. It also
        /// selects the "Iso" view, builds the three axis label bitmaps, and hands the node table
        /// and this instance to CV1 and the section drawers before any frame is rendered.
        /// </summary>
        private void loaded(object o, EventArgs e)
        {
            GL.ClearColor(Color4.White);
            GL.Enable(EnableCap.DepthTest);
            GL.Disable(EnableCap.ColorMaterial);
            CV1.MSelectedview("Iso");
            xBmp = DrawText("X", Color.Red);
            yBmp = DrawText("Y", Color.Green);
            zBmp = DrawText("Z", Color.Blue);
            CV1.MReciveCND1(CND1, this);
            CRS1.MInitialize(this);
            CCRS1.MInitialize(this);
            CAS1.MInitialize(this);
            CCS1.MInitialize(this);
            CIS1.MInitialize(this);
            //---------------------------------------------//
        }

        /// <summary>
        /// Keeps the GL viewport and the cached Vpw and Vph in step with the window size.
        /// </summary>
        private void resize(object o, EventArgs e)
        {
            MViewportsettings();
        }

        /// <summary>
        /// Resets the viewport to the full window and loads an identity modelview. MDrawCornerAxis
        /// temporarily shrinks the viewport and restores it afterwards.
        /// </summary>
        private void MViewportsettings()
        {
            Vpw = MW.Width;
            Vph = MW.Height;
            GL.Viewport(0, 0, Vpw, Vph);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
        }

        /// <summary>
        /// Loads an orthographic projection centred on the view axis, _Cww wide and _Cwh high. The
        /// same matrix is kept in ProjectionMatrix so code outside GL state can project points.
        /// </summary>
        public void MProjsettings()
        {
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            Aspect = (float)MW.Width / MW.Height;
            var perspective = Matrix4.CreateOrthographic(_Cww, _Cwh, _Dnear, _Dfar);
            GL.LoadMatrix(ref perspective);
            ProjectionMatrix = perspective;
        }

        /// <summary>
        /// Builds the view matrix from CV1's eye, target and up and loads it. MVP follows OpenTK's
        /// row-vector order (model * view * projection), and invMVP is its inverse.
        /// </summary>
        public void MCamsettings()
        {
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();          // initialize modelview or model matrix

            Matrix4 viewMatrix = Matrix4.LookAt(CV1.EYE(), CV1.TARGET(), CV1.UP());
            GL.LoadMatrix(ref viewMatrix);
            ViewMatrix = viewMatrix;
            //=========================== Model View =======================//
            Matrix4 modelMatrix = Matrix4.Identity;
            MVP = modelMatrix * ViewMatrix * ProjectionMatrix;
            invMVP = Matrix4.Invert(modelMatrix * ViewMatrix * ProjectionMatrix);
        }


        // =============================== Rendering ===============================//
        private void renderF(object o, EventArgs e)
        {
            // A queued model is applied at the start of a frame, on the thread running the window
            // loop, before any drawing reads the node and beam lists; the reference is taken and
            // cleared first, so it is rebuilt only once and a model queued meanwhile is kept.
            var pending = System.Threading.Interlocked.Exchange(ref _pendingRebuildModel, null);
            if (pending != null)
            {
                RebuildFromModel(pending);
            }

            // Colour and depth are cleared before the projection is rebuilt. The projection must
            // come before the camera, because MCamsettings multiplies by ProjectionMatrix.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            MProjsettings();
            MCamsettings();
            MDraw();
            // Label overlays are drawn after the scene, using the MVP computed on this frame.
            if (_stsnodeText)
            {
                MNodenodisplay();
            }
            if (_stsbeamText)
            {
                MBeamnodisplay();
            }
            if (_stsbeamBeta == "Yes")
            {
                MBeambetadisplay();
            }
            // The corner axis is drawn last, with its own viewport and a cleared depth buffer, so
            // the scene cannot hide it. Buffers are swapped only after it.
            MDrawCornerAxis();
            MW.SwapBuffers();
        }

        //===============================================================================================//
        //                                  Preview Axis on Corner                                  
        //===============================================================================================//
        public void MDrawCornerAxis()
        {
            // Draws a small axis triad in a 150-pixel square at the bottom-left of the window,
            // since the GL viewport origin is bottom-left. The current viewport is saved and both
            // matrix stacks are pushed, so the main view is unchanged afterwards.
            int size = 150;
            int[] originalViewport = new int[4];
            GL.GetInteger(GetPName.Viewport, originalViewport);
            GL.Viewport(0, 0, size, size);
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.Clear(ClearBufferMask.DepthBufferBit);
            GL.Disable(EnableCap.DepthTest);
            // Simple orthographic projection for the axis
            Matrix4 projection = Matrix4.CreateOrthographic(2.0f, 2.0f, 0.1f, 10.0f);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref projection);

            // View from the current camera but normalized
            Matrix4 ViewR = ViewMatrix;

            // Set the translation part (column 4 in column-major):
            ViewR.Row3 = new Vector4(0.0f, 0.0f, -5.0f, 1.0f);
            // Overwriting Row3, which holds translation in OpenTK's row-vector layout, keeps only
            // the camera rotation. It then places the triad 5 units ahead, inside the 0.1 to 10
            // depth range of the small projection.
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref ViewR);
            GL.Disable(EnableCap.Lighting);
            // Draw axis
            MDrawAxis();

            // Compute axis label positions in world space (same as MDrawAxis)
            Vector3 xLabel = new Vector3(0.9f, 0f, 0f);
            // Label points sit at 0.9, just past the 0.8 arrow tips.
            Vector3 yLabel = new Vector3(0f, 0.9f, 0f);
            Vector3 zLabel = new Vector3(0f, 0f, 0.9f);

            // 2D screen positions
            Vector2 xPos = Project(xLabel, ViewR, projection, new int[] { 0, 0, size, size });
            // Project returns top-down pixel positions inside the 150-pixel square, and the y-down
            // Ortho below matches that.
            Vector2 yPos = Project(yLabel, ViewR, projection, new int[] { 0, 0, size, size });
            Vector2 zPos = Project(zLabel, ViewR, projection, new int[] { 0, 0, size, size });

            // A pixel-space projection with y growing downward is pushed so the raster positions
            // below use the values from Project directly.
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.Ortho(0, size, size, 0, -1, 1);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            // DrawPixels draws upward from the raster point. Shifting x left by half the width and
            // y down by half the height centres each label on its projected point.
            DrawBitmap(xBmp, xPos.X - xBmp.Width / 2, xPos.Y + xBmp.Height / 2);
            DrawBitmap(yBmp, yPos.X - yBmp.Width / 2, yPos.Y + yBmp.Height / 2);
            DrawBitmap(zBmp, zPos.X - zBmp.Width / 2, zPos.Y + zBmp.Height / 2);

            // Pops in reverse order: first the pixel-space pair, then the pair pushed at the
            // start. Both stacks end where they began, and depth testing is on again.
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.Enable(EnableCap.DepthTest);
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PopMatrix();
            // Restores the viewport saved at the start, normally the full window.
            GL.Viewport(originalViewport[0], originalViewport[1], originalViewport[2], originalViewport[3]);
        }

        //--------------------------------------------------------------------------//
        public void MDrawAxis()
        {
            // Draws three 0.8-long axis lines in red, green and blue for X, Y and Z, each with a
            // triangular head of size 0.1. The X and Y heads lie in the z=0 plane and the Z head
            // in the y=0 plane.
            float arrowSize = 0.1f;

            // =========================
            // Axis Lines
            // =========================
            GL.LineWidth(3.0f);

            GL.Begin(PrimitiveType.Lines);
            // X Axis (Red)
            GL.Color3(1.0, 0, 0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0.8, 0, 0);

            // Y Axis (Green)
            GL.Color3(0, 1.0, 0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0.8, 0);

            // Z Axis (Blue)
            GL.Color3(0, 0, 1.0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, 0.8);
            GL.End();

            // =========================
            // Arrow Heads
            // =========================
            GL.Begin(PrimitiveType.Triangles);

            // X Arrow
            GL.Color3(1.0, 0, 0);
            GL.Vertex3(0.8, 0, 0);
            GL.Vertex3(0.8 - arrowSize, arrowSize, 0);
            GL.Vertex3(0.8 - arrowSize, -arrowSize, 0);

            // Y Arrow
            GL.Color3(0, 1.0, 0);
            GL.Vertex3(0, 0.8, 0);
            GL.Vertex3(arrowSize, 0.8 - arrowSize, 0);
            GL.Vertex3(-arrowSize, 0.8 - arrowSize, 0);

            // Z Arrow
            GL.Color3(0, 0, 1.0);
            GL.Vertex3(0, 0, 0.8);
            GL.Vertex3(arrowSize, 0, 0.8 - arrowSize);
            GL.Vertex3(-arrowSize, 0, 0.8 - arrowSize);

            Vector3 xLabel = new Vector3(0.8f, 0f, 0f);
            Vector3 yLabel = new Vector3(0f, 0.8f, 0f);
            Vector3 zLabel = new Vector3(0f, 0f, 0.8f);

            GL.End();
        }

        /// <summary>
        /// Axis label images, created once in loaded and redrawn on every frame by MDrawCornerAxis.
        /// </summary>
        Bitmap xBmp, yBmp, zBmp;

        /// <summary>
        /// Renders one label to a bitmap just large enough for the text. The first pass measures
        /// the string on a 1x1 scratch bitmap. The real bitmap is then cleared to fully transparent
        /// and drawn with anti-aliasing.
        /// </summary>
        private Bitmap DrawText(string text, Color color)
        {
            Font font = new Font("Arial", 12);
            Bitmap bmp;

            // Step 1: Measure size using a dummy bitmap and graphics object
            using (Bitmap dummy = new Bitmap(1, 1))
            using (Graphics gDummy = Graphics.FromImage(dummy))
            {
                SizeF size = gDummy.MeasureString(text, font);
                bmp = new Bitmap((int)size.Width, (int)size.Height);
            }

            // Step 2: Draw on the real bitmap
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(0, 0, 0, 0));
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.DrawString(text, font, new SolidBrush(color), 0, 0);
            }

            // Step 3: Rotate 180 degrees and flip in X (net vertical flip)
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);

            return bmp;
        }
        /// <summary>
        /// Copies a bitmap straight into the framebuffer at a raster position, which goes through
        /// the current matrices. Alpha blending lets the transparent background show the axis
        /// behind it.
        /// </summary>
        private void DrawBitmap(Bitmap bmp, float x, float y)
        {
            // Draw the bitmap with transparency support
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactor.SrcAlpha, BlendingFactor.OneMinusSrcAlpha);

            // Locked as 32-bit ARGB, which is stored in memory in B, G, R, A byte order. That is
            // why the pixels are uploaded as Bgra.
            System.Drawing.Imaging.BitmapData data = bmp.LockBits(
                new Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            GL.RasterPos2(x, y);
            GL.DrawPixels(bmp.Width, bmp.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);

            bmp.UnlockBits(data);
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Maps a point to top-down pixel coordinates in the given viewport. Example with viewport
        /// {0,0,150,150}: clip (0,0) gives (75,75), clip x=1 gives x=150, and clip y=1 gives y=0
        /// (the top edge). For an orthographic projection W stays 1, so the divide changes nothing.
        /// </summary>
        private Vector2 Project(Vector3 point, Matrix4 modelview, Matrix4 projection, int[] viewport)
        {
            // World → clip space
            Vector4 p = new Vector4(point, 1);
            p = Vector4.Transform(p, modelview);
            p = Vector4.Transform(p, projection);

            // Normalize
            if (p.W != 0)
            {
                p.X /= p.W;
                p.Y /= p.W;
                p.Z /= p.W;
            }

            Vector2 screenPos;
            screenPos.X = viewport[0] + (p.X + 1) * viewport[2] / 2;
            screenPos.Y = viewport[1] + (1 - p.Y) * viewport[3] / 2;

            return screenPos;
        }

        //--------------------------------------------------------------------------//
        //                          Draw line Node and Things.                      //

        public void MDraw()
        {
            // Node and beam drawing run on every frame. The selection and copy blocks below act
            // only while their request flag is "Yes", and each resets its flag so it runs once.
            if (_stsAddNode == "Yes")
            { CA1.MAddnode(CND1); }
            if(CBD1._Beams.Count > 0)
            {
                CAB1.MAddline(CBD1);
                if (_stsBeamDistribution == "Yes")
                    CD1.MBeamdistribution();
            }
            // A node selection request from outside is handled here, in the render thread, once
            // per request.
            if (CND1.CNS1.Isnodeselect == "Yes")
            {
                string method = CND1.CNS1._Methodselected;
                switch (method)
                {
                    // "Select" sets every node's flag to whether its name is in _Selectednodes, so
                    // nodes missing from the list become unselected.
                    case "Select":
                        foreach (var n in CND1._Nodes)
                            n.Selectionsts = CND1.CNS1._Selectednodes.Contains(n.Nodename);
                        break;

                    // "Unselect" clears only the listed nodes and leaves all others as they were.
                    case "Unselect":
                        foreach (var n in CND1._Nodes)
                            if (CND1.CNS1._Unselectednodes.Contains(n.Nodename))
                                n.Selectionsts = false;
                        break;

                    // The name list is rebuilt from every node so it matches the flags.
                    case "SelectAll":
                        foreach (var n in CND1._Nodes) n.Selectionsts = true;
                        CND1.CNS1._Selectednodes = CND1._Nodes.Select(n => n.Nodename).ToList();
                        break;

                    case "UnselectAll":
                        foreach (var n in CND1._Nodes) n.Selectionsts = false;
                        CND1.CNS1._Selectednodes.Clear();
                        break;

                    // Applies the node rectangle last recorded by the mouse handlers.
                    case "SelectNodeInRect":
                        CND1.CNS1.MSelectNodeinRect(CV1, CND1, NRectStartX, NRectStartY, NRectEndX, NRectEndY);
                        break;
                        // no default needed
                }
                CND1.CNS1.Isnodeselect = "No";
            }


            // Beam modes that pick a fresh set may wipe the old selection first, when
            // ClearSelectionEnabled is set. Unselect, UnselectAll and Inverse always work on the
            // existing selection.
            if (CBD1.CBS1.Isbeamselect == "Yes")
            {
                // Clear before selecting only if it's a type that selects new beams
                if (CBD1.CBS1.ClearSelectionEnabled)
                {
                    string method = CBD1.CBS1._Methodselected;
                    if (method == "Select" || method == "SelectAll" || method == "SelectDirection" ||
                        method == "SelectBeamInRect" || method == "SelectBySection")
                    {
                        CBD1.CBS1.ClearPreviousSelection(CBD1);
                    }
                }
                string method1 = CBD1.CBS1._Methodselected;
                switch (method1)
                {
                    // Every beam that passes the in-view filter gets its flag set to whether its
                    // name is listed, so unlisted ones are deselected.
                    case "Select":
                        foreach (var b in CBD1._Beams)
                            if (!_viewselecteddata || b.InViewB)
                                b.beamSelectionsts = CBD1.CBS1._Selectedbeams.Contains(b.Beamname);
                        break;

                    case "Unselect":
                        foreach (var b in CBD1._Beams)
                            if (!_viewselecteddata || b.InViewB)
                                if (CBD1.CBS1._Unselectedbeams.Contains(b.Beamname))
                                    b.beamSelectionsts = false;
                        break;

                    case "SelectAll":
                        foreach (var b in CBD1._Beams)
                            if (!_viewselecteddata || b.InViewB)
                                b.beamSelectionsts = true;
                        break;

                    case "UnselectAll":
                        foreach (var b in CBD1._Beams)
                            if (!_viewselecteddata || b.InViewB)
                                b.beamSelectionsts = false;
                        CBD1.CBS1._Selectedbeams.Clear();
                        break;

                    case "SelectDirection":
                        CBD1.CBS1.MSelectBeamByDirection(CBD1);
                        break;

                    // Inverse flips every beam, with no in-view filter.
                    case "Inverse":
                        foreach (var b in CBD1._Beams)
                            b.beamSelectionsts = !b.beamSelectionsts;
                        break;

                    case "SelectBeamInRect":
                        CBD1.CBS1.MSelectbeaminRect(CBD1, CND1, CV1, RectStartX, RectStartY, RectEndX, RectEndY);
                        break;

                    case "SelectBySection":
                        CBD1.CBS1.SelectBeamsBySection(CBD1, CBD1.CBS1._SelectedSectionName);
                        break;
                }

                // Final update of selected list
                CBD1.CBS1._Selectedbeams = CBD1._Beams
                    .Where(b => b.beamSelectionsts)
                    .Select(b => b.Beamname)
                    .Distinct()
                    .ToList();

                // Before this reset, the name list has been rebuilt from the per-beam flags, with
                // duplicates dropped by Distinct. It therefore matches whatever the chosen mode
                // did. Resetting the flag consumes the request.
                CBD1.CBS1.Isbeamselect = "No";
            }

            //---------------------- Node-Copy -----------------------//
            if (CNC1.Isnodecopy == "Yes")
            {
                // The copier reads the live node list. Copies are then numbered from the node
                // counters before being added. Example: _nextID=12 and _nextNodeNo=12 with two
                // copies gives IDs 13 and 14, named N13 and N14.
                CNC1._Nodelist = CND1._Nodes;
                CNC1.MCopy();
                foreach (var n in CNC1._newnodelist)
                {
                    CND1._nextID++;
                    CND1._nextNodeNo++;
                    n.ID = CND1._nextID;
                    n.Nodeno = CND1._nextNodeNo;
                    n.Nodename = $"N{CND1._nextNodeNo}";
                }

                // Copies join the table only after renumbering, so they never share the counters'
                // current values.
                CND1._Nodes.AddRange(CNC1._newnodelist);
                CNC1.Isnodecopy = "No";
                // The node form list is refreshed and the copies are deselected. The view volume
                // is refitted so copies placed outside the old view become visible.
                Gfn.MPrintnodelist();
                foreach (CNodeData node in CNC1._newnodelist)
                {
                    node.Selectionsts = false;
                }
                CND1.CNS1._Selectednodes.Clear();
                CV1.MProjvolsize();
            }

            //--------------------- Beam-Copy ------------------------//
            if (CBC1.Isbeamcopy == "Yes")
            {
                // The beam copier gets both live lists. Each copy gets the next beam ID and the
                // name B{ID}; for example _nextID=30 gives B31.
                CBC1._Beamlist = CBD1._Beams;
                CBC1._Nodelist = CND1._Nodes;
                CBC1.MCopy();
                foreach (CBeamData n in CBC1._newbeamlist)
                {
                    CBD1._nextID++;
                    n.ID = CBD1._nextID;
                    n.Beamname = $"B{n.ID}";
                    // Each endpoint of a copied beam is passed to MAddnodeinlist. The node found
                    // at those coordinates is tagged with the beam's staircase name and collected
                    // into _newnodelist at most once.
                    CND1.MAddnodeinlist(
                                                                          n.Site, n.Zone, n.Deptname, n.StructureName,
                                                                          n.Startcord, Vector3.Zero, false, true);

                    var startNode = CBC1.FindNodeByCoordinates(n.Startcord);
                    if (startNode != null)
                    {
                        startNode.StaircaseName = n.StaircaseName;

                        if (!CBC1._newnodelist.Contains(startNode))
                            CBC1._newnodelist.Add(startNode);
                    }

                    CND1.MAddnodeinlist(
                                                                       n.Site, n.Zone, n.Deptname, n.StructureName,
                                                                       n.Endcord, Vector3.Zero, false, true);

                    var endNode = CBC1.FindNodeByCoordinates(n.Endcord);
                    if (endNode != null)
                    {
                        endNode.StaircaseName = n.StaircaseName;

                        if (!CBC1._newnodelist.Contains(endNode))
                            CBC1._newnodelist.Add(endNode);
                    }
                    // The tree view is updated for each copied beam before the beams are added to
                    // the table.
                    CBD1.MUpdateTreeView(n);

                }
                // After the copies are added, every beam in the table is deselected, not only the
                // copies, and the name list is emptied.
                CBD1._Beams.AddRange(CBC1._newbeamlist);
                CBC1.Isbeamcopy = "No";
                Gfn.MPrintnodelist();
                Gfb.MPrintbeamlist();
                foreach (CBeamData beam in CBD1._Beams)
                    beam.beamSelectionsts = false;
                CBD1.CBS1._Selectedbeams.Clear();

                CV1.MProjvolsize();
            }
            //----------------------- Release point -------------------------//
            if (_showReleasePoints)
            { CD1.MDrawReleasePoints(); }
            //--------------------------------------------//
            if (_showoffset)
            { CD1.MDrawBeamOffsets(); }
            if (_drawIprofile)
            { CIS1.MDrawISection(); }
            if (_drawRecprofile)
            { CRS1.MDrawRecSection(); }
            if (_drawCprofile)
            { CCS1.MDrawCSection(); }
            if (_drawAngleprofile)
            { CAS1.MDrawAngleSection(); }
            if (_drawCircleprofile)
            { CCRS1.MDrawCircleSection(); }
            //---------------------------------------------//
            CDMNS1.MDrawtempline1();
            // Plate geometry and the temporary rubber-band lines come next. The selection
            // rectangle is drawn last, on top.
            CP1.MDrawPlate();
            CP1.MDrawtempline2();
            CAB1.MDrawtempline();
            DrawSelectionRectangle();
        }



        /// <summary>
        /// Wheel up multiplies the view volume by 0.9 (zoom in) and wheel down by 1.1. Example:
        /// width 200 becomes 180 or 220. Both sizes are kept at least 1, so zooming in stops there.
        /// </summary>
        public void MMousezoom(object sender, MouseWheelEventArgs e)
        {
            float zoomFactor = e.Delta > 0 ? 0.9f : 1.1f;
            _Cww *= zoomFactor;
            _Cwh *= zoomFactor;
            _Cww = Math.Max(_Cww, 1f); // min width
            _Cwh = Math.Max(_Cwh, 1f); // min height
        }


        // === 2D SCREEN RECTANGLE PARAMETERS ===
        public float mouseX1 = 0;
        public float mouseY1 = 0;
        public float mouseX2 = 0;
        public float mouseY2 = 0;
        public bool IsnodeSelecting = false;
        /// <summary>
        /// Node selection rectangle in window pixels with y down. It is written by the mouse
        /// handlers and read by MDraw, MMouseclickUp and DrawSelectionRectangle.
        /// </summary>
        public float NRectStartX;
        public float NRectStartY;
        public float NRectEndX;
        public float NRectEndY;
        /// <summary>
        /// Arms a node rectangle. The next left press records its start and clears this flag.
        /// </summary>
        public bool StartNodeSelection = false;

        /// <summary>
        /// IsSelecting is true while a beam rectangle is being dragged. StartBeamSelection arms it
        /// for the next left press.
        /// </summary>
        public bool IsSelecting = false;
        public float RectStartX;
        public float RectStartY;
        public float RectEndX;
        public float RectEndY;
        public bool StartBeamSelection = false;
        /// <summary>
        /// Handles a left press. A node rectangle start consumes the press and returns. A beam
        /// rectangle start records its corner but lets the click go on to picking. Screen
        /// coordinates are recomputed before the event and the picks, because the picks compare
        /// against each node's Scoords.
        /// </summary>
        public void MMouseclickdown(object sender, MouseButtonEventArgs e)
        {
            if (e.Button != MouseButton.Left)
                return;

            if (StartNodeSelection)
            {
                NRectStartX = e.X;
                NRectStartY = e.Y;
                NRectEndX = e.X;
                NRectEndY = e.Y;
                IsnodeSelecting = true;
                StartNodeSelection = false;
                CV1.MCalculateScreenCo();
                return;
            }

            if (StartBeamSelection)
            {
                RectStartX = e.X;
                RectStartY = e.Y;
                RectEndX = e.X;
                RectEndY = e.Y;
                IsSelecting = true;
                StartBeamSelection = false;
            }

            CV1.MCalculateScreenCo();
            ScreenClicked?.Invoke(this, new ScreenClickevent { X = e.X, Y = e.Y });

            // ✅ Else allow node or beam click
            MX = e.X;
            MY = e.Y;
            if (_stsSelectedPoint == "Yes")
            {
                MNodeSelectcursor(MX, MY);
            }

            if (_stsSelectBeamPoint == "Yes")
            {
                MBeamSelectcursor(MX, MY);
            }
            if (_stsSelectStaircaseBeam)
            {
                MStaircaseBeamSelectcursor(MX, MY);
            }
            // In beam-adding mode, Clickednode holds the result of the most recent node pick. A
            // press on empty space cancels a beam whose first node is already chosen, and returns
            // before the dimension and plate modes. A press on a node passes it to CAB1 with the
            // offsets from _F105.
            if (_stsMouseactive == "Yes")
            {
                if (Clickednode == null)
                {
                    if (CAB1.nodeclickcounter == 1)
                        CAB1.CancelBeamMode();

                    return;
                }

                CAB1.MAddbeamonclick(Clickednode, _F105.startOffset, _F105.endOffset, _F105.startOffset, _F105.endOffset);
            }
            // Dimension and plate modes always run their own node pick, and act only when a node
            // was hit.
            if (_dimensionmode)
            {
                MNodeSelectcursor(MX, MY);
                if (Clickednode != null)
                    CDMNS1.MShowDimension(Clickednode);
            }
            if (_drawplate)
            {
                MNodeSelectcursor(MX, MY);
                if(Clickednode != null)
                CP1.MSelectPoints(Clickednode);
            }
        }

        /// <summary>
        /// Escape abandons a beam that is being placed.
        /// </summary>
        private void MKeyDown(object sender, KeyboardKeyEventArgs e)
        {
            if (e.Key == OpenTK.Input.Key.Escape)
            {
                CAB1.CancelBeamMode();
            }
        }

        /// <summary>
        /// Updates the end corner of any rectangle being dragged, then converts the cursor to world
        /// coordinates. Mouse y is flipped against Vph because GL window coordinates start at the
        /// bottom. A fixed depth value is passed to CV1.MCalculateWorldCo.
        /// </summary>
        public void MMousemove(object sender, MouseMoveEventArgs e)
        {
            if (IsnodeSelecting)
            {
                NRectEndX = e.X;
                NRectEndY = e.Y;
             
            }
            if (IsSelecting)
            {
                RectEndX = e.X;
                RectEndY = e.Y;
             
            }
            Vector3 winPos = new Vector3(e.X, Vph - e.Y, 0.59f);
            Wcord = CV1.MCalculateWorldCo(winPos);
            WorldX = Wcord.X;
            WorldY = Wcord.Y;
            WorldZ = Wcord.Z; MouseWcord = new Vector3(WorldX, WorldY, WorldZ);
            ScreenMouseMoved?.Invoke(this, new ScreenClickevent { X = e.X, Y = e.Y });
        }

        /// <summary>
        /// Finishes a rectangle on left release, after recomputing screen coordinates so the test
        /// uses the current view. A node rectangle returns early, so the same release never also
        /// completes a beam rectangle.
        /// </summary>
        public void MMouseclickUp(object sender, MouseButtonEventArgs e)
        {
            if (e.Button != MouseButton.Left)
                return;
            if (IsnodeSelecting)
            {
                NRectEndX = e.X;
                NRectEndY = e.Y;
                CV1.MCalculateScreenCo();
                CND1.CNS1.MSelectNodeinRect(CV1, CND1,
                    NRectStartX, NRectStartY, NRectEndX, NRectEndY);
          
                IsnodeSelecting = false;
                return;
            }
            if (IsSelecting)
            {
                RectEndX = e.X;
                RectEndY = e.Y;
                CV1.MCalculateScreenCo();
                // Beam rectangles replace the previous selection only when ClearSelectionEnabled
                // is set; otherwise they add to it.
                if (CBD1.CBS1.ClearSelectionEnabled)
                {
                    CBD1.CBS1.ClearPreviousSelection(CBD1);
                }
                CBD1.CBS1.MSelectbeaminRect(CBD1, CND1, CV1,
                    RectStartX, RectStartY, RectEndX, RectEndY);
                IsSelecting = false;
            }
        }

        // -------------- Panning --------------//


        public void MMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A right press starts panning from the current cursor position.
            if (e.Button != MouseButton.Right)
                return;

            _isPanning = true;
            _lastmousePos = new Vector2(e.X, e.Y);
        }

        public void MMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A right release ends panning. Other buttons leave it running.
            if (e.Button != MouseButton.Right)
                return;
            _isPanning = false;
        }

        public void MouseMovePan(object sender, MouseMoveEventArgs e)
        {

            if (!_isPanning)
                return;

            // Pan speed scales with zoom. With _Cww=500, each pixel moves 0.5 units, so a drag
            // stays roughly under the cursor at any zoom.
            float panSpeed = _Cww / 1000f; // Adjust speed based on zoom scale

            float deltaX = (float)e.X - _lastmousePos.X;
            float deltaY = (float)e.Y - _lastmousePos.Y;


            _lastmousePos = new Vector2(e.X, e.Y);
            // Get camera View
            float fx = CV1.Vx1 - CV1.Cx;
            float fy = CV1.Vy1 - CV1.Cy;
            float fz = CV1.Vz1 - CV1.Cz;

            float flen = (float)Math.Sqrt(fx * fx + fy * fy + fz * fz);
            fx /= flen;
            fy /= flen;
            fz /= flen;

            float ux = CV1.V3up.X;
            float uy = CV1.V3up.Y;
            float uz = CV1.V3up.Z;

            // Right = forward × up
            float rx = fy * uz - fz * uy;
            float ry = fz * ux - fx * uz;
            float rz = fx * uy - fy * ux;

            float rlen = (float)Math.Sqrt(rx * rx + ry * ry + rz * rz);
            rx /= rlen;
            ry /= rlen;
            rz /= rlen;

            // Up = right × forward
            ux = ry * fz - rz * fy;
            uy = rz * fx - rx * fz;
            uz = rx * fy - ry * fx;

            // Final movement direction
            float moveX = (-deltaX * rx + deltaY * ux) * panSpeed;
            float moveY = (-deltaX * ry + deltaY * uy) * panSpeed;
            float moveZ = (-deltaX * rz + deltaY * uz) * panSpeed;


            // Eye and target move by the same vector, so the viewing direction is unchanged. CV1's
            // cached eye, target and offset vectors are updated to match.
            CV1.Cx += moveX;
            CV1.Cy += moveY;
            CV1.Cz += moveZ;
            CV1.Vx1 += moveX;
            CV1.Vy1 += moveY;
            CV1.Vz1 += moveZ;
            CV1.V1eye = new Vector3(CV1.Cx, CV1.Cy, CV1.Cz);
            CV1.V2target = new Vector3(CV1.Vx1, CV1.Vy1, CV1.Vz1);
            CV1._target = CV1.V2target;
            CV1._offset = CV1.V1eye - CV1.V2target;

        }
        //--------------- Rotate ----------//
        public void MRMouseclickdown(object sender, MouseButtonEventArgs e)
        {
            // A left press starts rotation only when no rectangle is armed or dragging and beam
            // adding is off. _firstMove is reset so the first motion only records a baseline.
            if (e.Button != MouseButton.Left)
                return;
            if (StartNodeSelection || StartBeamSelection || _stsMouseactive == "Yes" || IsnodeSelecting || IsSelecting)
            {
                _isRotating = false;
                return;
            }
            if (_stsMouseactive == "Yes")
            {
                _isRotating = false;
                return;
            }
            _isRotating = true;
            _firstMove = true;
        }

        /// <summary>
        /// Besides the flag, the live button state is checked. Rotation ends as soon as the left
        /// button is found released, even if no release reached MRMouseclickup.
        /// </summary>
        public void MRMousemove(object sender, MouseMoveEventArgs e)
        {
            MouseState mouse = Mouse.GetState();
            if (!_isRotating || !mouse.IsButtonDown(MouseButton.Left))
            {
                _isRotating = false;
                return;
            }

            Vector2 current = new Vector2(e.X, e.Y);

            if (_firstMove)
            {
                _lastMouse = current;
                _firstMove = false;
                return;
            }

            // The pixel delta since the last move is handed to CV1, which turns it into a
            // rotation.
            Vector2 delta = current - _lastMouse;
            _lastMouse = current;

            CV1.ApplyQuaternionRotation(delta);
        }

        public void MRMouseclickup(object sender, MouseButtonEventArgs e)
        {
            // A left release stops rotation.
            if (e.Button != MouseButton.Left)
                return;
            _isRotating = false;
        }


        /// <summary>
        /// A middle press refits the view volume to the model and reapplies the current named view,
        /// resetting zoom and pan.
        /// </summary>
        private void MMouseWheelReset(object sender, MouseButtonEventArgs e)
        {
            if (e.Button == MouseButton.Middle)
            {
                string v = CV1._View;
                CV1.MProjvolsize();
                CV1.MSelectedview(v);
            }
        }

        /// <summary>
        /// Picks the first in-view node, in list order, whose screen position lies within 3 units
        /// of the click. The distance is a Vector3 length against a point at zero depth, so any
        /// depth in Scoords counts too. A hit selects the node, sets Clickednode and notifies
        /// selectednodeback.
        /// </summary>
        public void MNodeSelectcursor(float AMX, float AMY)
        {
            float Ntol = 3f;
            MX = AMX;
            MY = AMY;
            Vector3 pt = new Vector3(MX, MY, 0f);
            Clickednode = null;
            foreach (var n in CND1._Nodes)
            {
                if(n.InViewN)
                {
                    
                    if ((n.Scoords - pt).Length < Ntol)
                    {
                        selectednode = n.Nodename;
                        Clickednode = n;
                        CND1.CNS1.MSelectnodes(selectednode);
                        selectednodeback?.Invoke(selectednode);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For each beam, finds the nodes whose world coordinates lie within 0.001 of its ends
        /// (squared distance under 1e-6) and uses their screen positions. A click counts as on the
        /// segment when da + db - |AB| is at most 1 pixel. Example A=(0,0), B=(100,0): a click at
        /// (50,3) gives 0.18, a hit; at (50,10) it gives 1.98, a miss. Points beyond either end
        /// only grow the sum.
        /// </summary>
        public void MBeamSelectcursor(float AMX, float AMY)
        {
            float Btol = 1f;
            MX = AMX;
            MY = AMY;

            foreach (CBeamData b in CBD1._Beams)
            {
                Vector3 startcord = b.Startcord;
                Vector3 endcords = b.Endcord;
                Vector3 A = new Vector3(0, 0, 0);
                Vector3 B = new Vector3(0, 0, 0);
                bool foundA = false, foundB = false;
                foreach(CNodeData n in CND1._Nodes)
                {
                    if (!foundA && Vector3.DistanceSquared(n.Coordinates, startcord) < 0.000001f)
                    {
                        A = n.Scoords;
                        foundA = true;
                    }
                    if (!foundB && Vector3.DistanceSquared(n.Coordinates, endcords) < 0.000001f)
                    {
                        B = n.Scoords;
                        foundB = true;
                    }
                    // Stop scanning when both A and B are found
                    if (foundA && foundB)
                        break;
                }
                // Proceed with line processing if both A and B exist
                if (foundA)
                {
                    if (foundB)
                    {
                        // --------------------------------- Mouse click on line ------------------------------//
                        double da = Math.Sqrt(Math.Pow((A.X - MX), 2) + (Math.Pow((A.Y - MY), 2)));
                        double db = Math.Sqrt(Math.Pow((MX - B.X), 2) + (Math.Pow((MY - B.Y), 2)));
                        double dc = Math.Abs(Math.Sqrt(Math.Pow((A.X - B.X), 2) + Math.Pow((A.Y - B.Y), 2)) - da - db);
                        if (Math.Abs(dc) <= Btol)
                        {
                            selectedbeam = b.Beamname;
                            Clickedbeam = b;

                            // Unselect all beams first
                            if (CBD1.CBS1.ClearSelectionEnabled)
                            {
                                foreach (var beam in CBD1._Beams)
                                    beam.beamSelectionsts = false;
                                CBD1.CBS1._Selectedbeams.Clear();
                            }
                            b.beamSelectionsts = true;
                            // Select the single clicked beam
                            if (CBD1.CBS1._Selectedbeams.Contains(b.Beamname))
                                break;

                            CBD1.CBS1._Selectedbeams.Add(b.Beamname);
                            return;
                        }
                        //------------------------------ Mouse on line ----------------------------------//
                    }
                }
            }
        }
        /// <summary>
        /// Selects every beam sharing the clicked beam's staircase name, compared
        /// case-insensitively, and drops all other selections. A miss or an unnamed beam returns
        /// without changes and keeps the mode armed. A hit clears the mode.
        /// </summary>
        public void MStaircaseBeamSelectcursor(float AMX, float AMY)
        {
            MX = AMX;
            MY = AMY;

            CBeamData clicked = FindClickedBeam(AMX, AMY);

            if (clicked == null)
                return;

            if (string.IsNullOrWhiteSpace(clicked.StaircaseName))
                return;

            string stairName = clicked.StaircaseName;

            // Unselect ALL beams first
            foreach (CBeamData b in CBD1._Beams)
            {
                b.beamSelectionsts = false;
            }

            CBD1.CBS1._Selectedbeams.Clear();

            // Select only beams of same staircase
            foreach (CBeamData b in CBD1._Beams)
            {
                if (string.Equals(b.StaircaseName, stairName, StringComparison.OrdinalIgnoreCase))
                {
                    b.beamSelectionsts = true;

                    if (!CBD1.CBS1._Selectedbeams.Contains(b.Beamname))
                        CBD1.CBS1._Selectedbeams.Add(b.Beamname);
                }
            }

            selectedbeam = clicked.Beamname;
            Clickedbeam = clicked;

            _stsSelectStaircaseBeam = false;
        }

        /// <summary>
        /// Projects the cursor onto the segment's 2D line. t is the position along the segment, and
        /// values outside 0..1 mean the click is beyond an end. Example: start (0,0), end (100,0),
        /// mouse (50,4) gives t=0.5, foot (50,0) and distance 4, a hit for margin 5. Segments
        /// shorter than 1e-6 pixels are rejected.
        /// </summary>
        private bool IsPointOnBeam(float mouseX, float mouseY, Vector3 start, Vector3 end, float margin)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;

            double lenSq = dx * dx + dy * dy;
            if (lenSq < 1e-12)
                return false;

            double t = ((mouseX - start.X) * dx + (mouseY - start.Y) * dy) / lenSq;

            if (t < 0 || t > 1)
                return false;

            double projX = start.X + t * dx;
            double projY = start.Y + t * dy;

            double dist = Math.Sqrt(Math.Pow(mouseX - projX, 2) + Math.Pow(mouseY - projY, 2));

            return dist <= margin;
        }
        /// <summary>
        /// Returns the first beam, in list order, whose endpoints match nodes and whose on-screen
        /// segment passes within 5 pixels of the point, or null.
        /// </summary>
        private CBeamData FindClickedBeam(float AMX, float AMY)
        {
            float Btol = 5f;
            Vector3 mousePos = new Vector3(AMX, AMY, 0f);

            foreach (CBeamData b in CBD1._Beams)
            {
                Vector3 startcord = b.Startcord;
                Vector3 endcords = b.Endcord;

                Vector3 A = Vector3.Zero;
                Vector3 B = Vector3.Zero;

                bool foundA = false, foundB = false;

                foreach (CNodeData n in CND1._Nodes)
                {
                    if (!foundA && Vector3.DistanceSquared(n.Coordinates, startcord) < 0.000001f)
                    {
                        A = n.Scoords;
                        foundA = true;
                    }

                    if (!foundB && Vector3.DistanceSquared(n.Coordinates, endcords) < 0.000001f)
                    {
                        B = n.Scoords;
                        foundB = true;
                    }

                    if (foundA && foundB)
                        break;
                }

                if (!foundA) continue;

                if (foundB)
                {
                    if (IsPointOnBeam(AMX, AMY, A, B, Btol))
                        return b;
                }
            }

            return null;
        }


        // --------- Selection rectangle ------------- //
        public void DrawSelectionRectangle()
        {
            // Draws a dashed outline only while a rectangle is being dragged. If both are somehow
            // active, the node rectangle takes priority.
            if (!IsSelecting && !IsnodeSelecting)
                return;

            float x1, y1, x2, y2;

            if (IsnodeSelecting)
            {
                x1 =  NRectStartX;
                y1 =  NRectStartY;
                x2 =  NRectEndX;
                y2 =  NRectEndY;
            }
            else // IsSelecting must be true
            {
                x1 = RectStartX;
                y1 = RectStartY;
                x2 = RectEndX;
                y2 = RectEndY;
            }
           
            // Sorting the corners lets the drag go in any direction.
            float minX = Math.Min(x1, x2);
            float maxX = Math.Max(x1, x2);
            float minY = Math.Min(y1, y2);
            float maxY = Math.Max(y1, y2);

            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            // Pixel projection with the origin at top-left, matching the mouse coordinates stored
            // by the handlers.
            GL.Ortho(0, Vpw, Vph, 0, -1, 1);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            GL.Disable(EnableCap.DepthTest);
            GL.Color3(0f, 0f, 1f); // blue
            GL.LineWidth(1f);

            // Pattern 0xFF with factor 1 gives dashes of 8 pixels on and 8 pixels off.
            GL.Enable(EnableCap.LineStipple);
            GL.LineStipple(1, 0xFF);

            GL.Begin(PrimitiveType.LineLoop);
            GL.Vertex2(minX, minY);
            GL.Vertex2(maxX, minY);
            GL.Vertex2(maxX, maxY);
            GL.Vertex2(minX, maxY);
            GL.End();

            GL.Disable(EnableCap.LineStipple);
            GL.Enable(EnableCap.DepthTest);

            // Restores the modelview and projection matrices pushed above, leaving modelview as
            // the active mode.
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);



        }


        //---------------------------------------------------//

        private System.Collections.Generic.List<OpenTK.Vector3> _nodeVertices = new System.Collections.Generic.List<OpenTK.Vector3>();
        /// <summary>
        /// Raw endpoint lists, rebuilt by RebuildFromModel alongside the node and beam tables.
        /// </summary>
        private System.Collections.Generic.List<Tuple<OpenTK.Vector3, OpenTK.Vector3>> _beamLines = new System.Collections.Generic.List<Tuple<OpenTK.Vector3, OpenTK.Vector3>>();
        /// <summary>
        /// Stores the model for renderF to take at the start of the next frame. If several are
        /// queued before then, only the last one is applied.
        /// </summary>
        public void QueueRebuild(WELRENEX.CSaveModel model)
        {
            _pendingRebuildModel = model;
        }
        WELRENEX.CSaveModel _pendingRebuildModel;

        /// <summary>
        /// Replaces the whole scene with the saved model. Both tables and the raw lists are cleared
        /// first, then refilled from model.Nodes and model.Beams. Beam endpoints and offsets come
        /// from text vectors, and flags and sizes from text values. A null model returns and leaves
        /// the current scene as it is.
        /// </summary>
        public void RebuildFromModel(WELRENEX.CSaveModel model)
        {
            if (model == null)
                return;

            // Ensure we have a valid camera/screen volume before transforming nodes.
            if (_Cww <= 0 || _Cwh <= 0)
            {
                _Cww = 100;
                _Cwh = 100;
                _Dnear = -1000F;
                _Dfar = 1000F;
            }

            _nodeVertices.Clear();
            _beamLines.Clear();
            CND1._Nodes.Clear();
            CBD1._Beams.Clear();
            // Rebuild node vertices and hook into CNodeData table.
            foreach (var n in model.Nodes)
            {
                var v = new OpenTK.Vector3((float)n.X, (float)n.Y, (float)n.Z);
                _nodeVertices.Add(v);
                if (CND1 != null)
                {
                    var nd = new CNodeData
                    {
                        ID = n.ID,
                        Nodeno = n.ID,
                        Nodename = n.NODENAME,
                        Site = n.SITE,
                        Zone = n.ZONE,
                        Deptname = n.DEPARTMENTNAME,
                        StructureName = n.STRUCTURENAME,
                        Coordinates = v,
                        Scoords = v,              // filled by CV1, gets recalculated on each MCalculateScreenCo
                        Selectionsts = false,
                        InViewN = true             // always show in 3D view
                    };
                    CND1._Nodes.Add(nd);
                }
            }

            // Rebuild beam lines and hook into CBeamData table.
            foreach (var b in model.Beams)
            {
                // Beam endpoints come from text vectors. A blank or malformed value becomes the
                // origin.
                var p0 = ParseVector3(b.StartNode);
                var p1 = ParseVector3(b.EndNode);
                _beamLines.Add(Tuple.Create(p0, p1));

                if (CBD1 != null)
                {
                    var bm = new CBeamData
                    {
                        ID = b.ID,
                        Site = b.SITE,
                        Zone = b.ZONE,
                        Deptname = b.DEPARTMENTNAME,
                        StructureName = b.STRUCTURENAME,
                        Beamname = b.BeamName,
                        Startcord = p0,
                        Endcord = p1,
                        SectionName = b.SECTIONNAME,
                        ProfileType = b.PROFILETYPE,
                        MaterialName = b.MATERIALNAME,
                        GStartOffset = ParseVector3(b.SOFFSET),
                        GEndOffset = ParseVector3(b.EOFFSET),
                        BetaV = b.BETAVALUE,
                        ViewProfile = ParseBool(b.VIEWPROFILE),
                        beamSelectionsts = ParseBool(b.BEAMSELECTIONSTS),
                        StartReleases = ParseBool(b.SRELEASES),
                        EndReleases = ParseBool(b.ERELEASES),
                        ViewReleases = true,
                        // Section Dimensions
                        D = ParseFloat(b.D),
                        Bf = ParseFloat(b.BF),
                        Tf = ParseFloat(b.TF),
                        Tw = ParseFloat(b.TW),
                        InViewB = true             // always show in 3D view
                    };
                    CBD1._Beams.Add(bm);
                }

                // Reconstruct release points from stored S/E release flags.
                if (!string.IsNullOrWhiteSpace(b.SRELEASES) || !string.IsNullOrWhiteSpace(b.ERELEASES))
                {
                    CD1.MReleasePointsforEditorFile(
                        p0, p1,
                        ParseBool(b.SRELEASES),
                        ParseBool(b.ERELEASES));
                }
            }

            // Counters continue from the loaded maxima, so the next copy does not repeat names.
            CND1._nextID = CND1._Nodes.Select(n => n.ID).DefaultIfEmpty().Max();
            CND1._nextNodeNo = CND1._Nodes.Select(n => n.Nodeno).DefaultIfEmpty().Max();
            CBD1._nextID = CBD1._Beams.Select(b => b.ID).DefaultIfEmpty().Max();

            // CV1 is handed the refilled table, and the volume is refitted to the loaded nodes.
            CV1.MReciveCND1(CND1, this);

            // Update drawing flags so rebuilt geometry is actually rendered
            CV1.MProjvolsize();              // recalculate Cww/Cwh from new node coords
            // Node and beam drawing and I-sections are switched on. Distribution, mid-node and
            // insert modes are switched off, so the loaded model shows with a plain view.
            _stsAddNode = "Yes";
            _stsAddBeam = "Yes";
            _drawIprofile = true;
            _stsBeamDistribution = "No";
            _drawMidNode = false;
            _insertNewNode = false;
        }

        /// <summary>
        /// Parses "(x, y, z)" text. Example: "(1.5, 2, -3)" gives (1.5, 2, -3). Blank input or a
        /// count other than three gives the zero vector. A component that fails to parse becomes 0.
        /// Invariant culture means "." is the decimal mark.
        /// </summary>
        private Vector3 ParseVector3(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return Vector3.Zero;

            input = input.Replace("(", "").Replace(")", "");
            var parts = input.Split(',');

            if (parts.Length != 3)
                return Vector3.Zero;

            float x, y, z;

            float.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out x);
            float.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out y);
            float.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out z);

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Returns 0 for null, blank or unparseable text, using invariant culture.
        /// </summary>
        private float ParseFloat(string input)
        {
            float val;
            return float.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out val) ? val : 0f;
        }

        /// <summary>
        /// Trims and lower-cases the text, then accepts "true", "1" or "yes". Example: " TRUE " is
        /// true, and "no", "2" or null are false.
        /// </summary>
        private bool ParseBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            value = value.Trim().ToLower();

            return value == "true" || value == "1" || value == "yes";
        }
        //-------------------------//
        public void MNodenodisplay()
        {
            // Writes each node's name next to its projection through the current MVP. The
            // projected y is flipped against the window height to give a top-down text position,
            // and nudged 1 pixel right and down. The font is disposed when the method ends.
            CT1.BeginScreenText(MW.Width, MW.Height);
            using Font nodeFont = new Font("Arial", 20, FontStyle.Regular);
            foreach (var node in CND1.MGetallnode())
            {
                Vector3 worldPos = new Vector3(node.Coordinates);
                int[] viewport = { 0, 0, MW.Width, MW.Height };
                Vector3 final = Vector3.Project(
                                                                worldPos,
                                                                0f, 0f,
                                                                MW.Width, MW.Height,
                                                                0f, 1f,
                                                                MVP
                                                            );
                float screenX = final.X;
                float screenY = MW.Height - final.Y;
                screenX += 1;
                screenY += 1;
                CT1.MTextinput(node.Nodename, nodeFont, Color.Black, screenX, screenY);
            }
            CT1.EndScreenText();
        }
        //------------------------//
        public void MBeamnodisplay()
        {
            // Labels each beam at the midpoint of its world endpoints, projected through MVP into
            // a Vpw by Vph viewport, with y flipped for top-down text.
            CT1.BeginScreenText(MW.Width, MW.Height);
            using Font bestFont = new Font("Arial", 10, FontStyle.Regular);
            foreach (CBeamData beam in CBD1.MGetallbeam())
            {
                // Get mid-point of beam
                Vector3 midPoint = (beam.Startcord + beam.Endcord) / 2;

                // Project to screen coordinates
                Vector3 screenPos = Vector3.Project(midPoint,
                    0f, 0f,
                    Vpw, Vph,
                    0f, 1f,
                    MVP);

                Vector2 textPos = new Vector2(screenPos.X, Vph - screenPos.Y);
                CT1.MTextinput(beam.Beamname, bestFont, Color.Black, textPos.X, textPos.Y);


            }
            CT1.EndScreenText();
        }
        //------------------------//
        public void MBeambetadisplay()
        {
            // Called on each frame while _stsbeamBeta is "Yes", and goes over every beam returned
            // by CBD1.MGetallbeam.
            foreach (CBeamData beam in CBD1.MGetallbeam())
            {
                Vector3 midpoint = (beam.Startcord + beam.Endcord) / 4;

               
            }
        }


    }
}
