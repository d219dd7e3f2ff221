/*
 * Hosts the OpenTK window that shows and edits a structural model of nodes, beams, section
 * profiles, plates and an IFC mesh. MMainwindow sizes a borderless window to the gap between three
 * forms, and Start wires the load, resize, render, mouse and key handlers and then blocks in Run
 * until the window closes. Every frame applies any model queued by QueueRebuild, sets the
 * orthographic projection and camera, and draws the IFC mesh, the model and the overlays. Other
 * code drives it through the public mode fields and "Yes"/"No" flags. MDraw applies a pending
 * selection or copy request on the next frame and then resets its flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;
using COMPUTERGRAPHICS3D;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using WELRENEX;
using WELRENEX.IFC;
using Key = OpenTK.Input.Key;
using KeyboardKeyEventArgs = OpenTK.Input.KeyboardKeyEventArgs;
using Mouse = OpenTK.Input.Mouse;
using MouseButton = OpenTK.Input.MouseButton;
using MouseButtonEventArgs = OpenTK.Input.MouseButtonEventArgs;
using MouseEventArgs = OpenTK.Input.MouseEventArgs;
using MouseMoveEventArgs = OpenTK.Input.MouseMoveEventArgs;
using MouseWheelEventArgs = OpenTK.Input.MouseWheelEventArgs;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;
using WELRENEX.Models;





namespace COMPUTERGRAPHICS3D
{
    public class CMainframe
    {
        public CAddnode CA1 =new CAddnode(); //To Add the nodes in the drawing Area.
        public CAddbeam CAB1=new CAddbeam(); //To Add beams in the drawing
        public CNodeData CND1=new CNodeData(); //To store nodes coordinates, nodenames of the nodes in the drawing.
        public CBeamData CBD1 = new CBeamData(); //To store beamnames, code, class, startcoordinate, endcordinate, cut, boq, material, tolerance etc to beams, plates and column
        public CView CV1 = new CView(); //To Display the drawing.
        public CText CT1 = new CText(); //To display text.
        public CEditItems CE1 = new CEditItems(); //To display edit Items. It is used only to edit node position after node is created.
        public CDisplay CD1 = new CDisplay(); //For Display releasepoints and node and beam dimensions.
        public CNodeCopy CNC1 = new CNodeCopy(); //Used for nodecopy.
        public CBeamCopy CBC1=new CBeamCopy(); //Used for beamcopy
        public CDeleteItems CDI1=new CDeleteItems(); //Used for deleting items.
        public CFiles CFS1 = new CFiles();
        public CSaveModel CSM1 = new CSaveModel();
        /// <summary>
        /// The five section drawers receive this frame through MInitialize in loaded. MDraw then
        /// calls each one on every frame while its _draw...profile flag is true.
        /// </summary>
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

        public CSelectBracings CSB1 = new CSelectBracings(); //To Select Cross Bracings which inclined at a particular angle
        public CDrawStaircase CDSC1 = new CDrawStaircase(); //To draw staircase andset cursor points etc

        public IfcImporter CIFCIMP1 = new IfcImporter();
        public CVertexData CVD1 = new CVertexData();
        public CFaceData CFC1 = new CFaceData();

        /// <summary>
        /// MNodeSelectcursor and MBeamSelectcursor use the _VXmin.._VZmax bounds to skip items
        /// outside the box while _ViewVolumeEnabled is set. ApplyViewVolume runs before the model
        /// is drawn, and clip planes 0 to 5 are switched off before the overlays.
        /// </summary>
        public CViewVolume CVV1 = new CViewVolume();


        /// <summary>
        /// Created by MMainwindow and set back to null once Run returns for this same window.
        /// Viewport and label code reads its Width and Height.
        /// </summary>
        public GameWindow MW { get; set; }//the Game window

        /// <summary>
        /// The full width and height of the orthographic volume, passed unchanged to
        /// CreateOrthographic on every frame. The mouse wheel scales both by 0.9 or 1.1 with a
        /// floor of 1, and the pan speed is derived from _Cww.
        /// </summary>
        public float _Cww { get; set; }
        public float _Cwh { get; set; }
        /// <summary>
        /// The depth range of the orthographic volume. RebuildFromModel uses -1000 to 1000 as its
        /// fallback, so the near value may be negative.
        /// </summary>
        public float _Dnear { get;set; }
        public float _Dfar { get; set; }
        public float Aspect { get; set; }

        /// <summary>
        /// MDraw calls Gfn.MPrintnodelist after every node or beam copy and Gfb.MPrintbeamlist
        /// after a beam copy, with no null check on either form.
        /// </summary>
        public Form104 Gfn {get;set;}
        /// <summary>
        /// In beam mode, its startOffset and endOffset go to CAB1.MAddbeamonclick with each clicked
        /// node.
        /// </summary>
        public Form105 _F105 { get; set; }

        public Form106 Gfb {get;set;}
        public WELRENEX.Form111 _F111 { get; set; }

        public int Vpw { get; set; }//width of Viewport
        public int Vph { get; set; }//height of viewport
        /// <summary>
        /// The string flags in this class are compared with the exact text "Yes". Any other value,
        /// including null or "yes", counts as off.
        /// </summary>
        public string _stsSelectedPoint { get; set; } = "No"; //status if program in point selection
        public string _stsSelectBeamPoint { get; set; } = "No"; //status if program in point selection
        /// <summary>
        /// While this is "Yes", MDraw calls CA1.MAddnode with CND1 on every frame. RebuildFromModel
        /// sets it to "Yes".
        /// </summary>
        public string _stsAddNode { get; set; }//status of program in add new node
        public string _stsAddBeam { get; set; }//status of program to add new beam
        public bool _stsnodeText { get; set; }//status of begin text
        public bool _stsbeamText { get; set; }//status of beam text rendering
        /// <summary>
        /// When this is "Yes", each frame draws the beams' BetaV values as blue labels through
        /// MBeambetadisplay.
        /// </summary>
        public string _stsbeamBeta { get; set; }//status of beam beta calculating


        /// <summary>
        /// "Yes" puts clicks into beam-adding mode, where a picked node goes to
        /// CAB1.MAddbeamonclick. It also stops a left press from starting a rotation.
        /// </summary>
        public string _stsMouseactive { get; set; }
        /// <summary>
        /// When this is "Yes" and at least one beam exists, MDraw calls CD1.MBeamdistribution on
        /// every frame.
        /// </summary>
        public string _stsBeamDistribution { get; set; }
        public bool _showReleasePoints {  get; set; }
        public bool _drawMidNode {  get; set; }
        public bool _insertNewNode {  get; set; }
        public bool _showoffset { get; set; }
        /// <summary>
        /// When true, the Select, Unselect, SelectAll and UnselectAll beam requests only change
        /// beams whose InViewB is set. Inverse, and the delegated methods, are not limited this
        /// way.
        /// </summary>
        public bool _viewselecteddata { get; set; }
        /// <summary>
        /// In these two modes each left click picks a node or a screen vertex and hands it to
        /// CDMNS1 to show its dimension.
        /// </summary>
        public bool _nodedimensionmode {  get; set; }
        public bool _vertexdimensionmode {  get; set; }
        /// <summary>
        /// When true, each left click that hits a node passes that node to CP1.MSelectPoints.
        /// </summary>
        public bool _drawplate {  get; set; }
        /// <summary>
        /// When true, the next click that hits a beam with a StaircaseName selects every beam of
        /// that staircase, and then this flag clears itself.
        /// </summary>
        public bool _stsSelectStaircaseBeam {  get; set; }
        /// <summary>
        /// Each profile flag gates one section drawer in MDraw. All of them start true, so every
        /// section type is drawn until it is switched off.
        /// </summary>
        public bool _drawIprofile {  get; set; }=true;
        public bool _drawCprofile {  get; set; }=true ;
        public bool _drawAngleprofile {  get; set; }=true;
        public bool _drawCircleprofile {  get; set; }=true;
        public bool _drawRecprofile { get; set; } = true;
        public bool _drawcenterline { get; set; } = true;
        /// <summary>
        /// When true, DrawIfcModel draws the IFC triangles as 1-pixel outlines. When false it fills
        /// them.
        /// </summary>
        public bool _drawWireframe { get; set; }= true;
        public bool _isIfcVisible { get; set; } = true;
        /// <summary>
        /// Drawn on every frame while it is non-null and _isIfcVisible is true.
        /// </summary>
        public IfcModel _currentIfcModel {  get; set; }
        /// <summary>
        /// Rotation drag state. After a left press, the first move only records _lastMouse, so the
        /// first rotation delta is measured from a point inside the drag rather than from an older
        /// position.
        /// </summary>
        bool _firstMove = true;
        private Vector2 _lastMouse;
        public bool _stsSelectVertex { get; set; }
        public bool _drawVertices { get; set; }
        public bool _showViewVolumn {  get; set; }

        /// <summary>
        /// The world point under the cursor, recomputed on every mouse move through
        /// CV1.MCalculateWorldCo at a fixed screen depth of 0.59.
        /// </summary>
        public float WorldX { get; set; }
        public float WorldY { get; set; }
        public float WorldZ { get; set; }
        public float MX { get; set; } //mouseclick on x
        public float MY { get; set; } //mouseclick on y
        /// <summary>
        /// Set on each mouse move. Wcord and MouseWcord hold the same world point.
        /// </summary>
        public Vector3 Wcord { get; set; }
        public Vector3 MouseWcord { get; set; }
        /// <summary>
        /// Right-button pan state. _lastmousePos holds the previous pixel position, so each move
        /// pans by the pixel difference only.
        /// </summary>
        private bool _isPanning { get; set; }
        private Vector2 _lastmousePos { get; set; }
        public bool _isRotating { get; set; } = false;
        /// <summary>
        /// Names of the last node, beam and vertex picked by the cursor pick methods. They are not
        /// cleared when a later pick misses.
        /// </summary>
        public string selectednode { get; set; }
        public string selectedbeam {  get; set; }
        public string selectedvertex { get; set; }
        /// <summary>
        /// One-shot pick modes. The next left click that hits a node stores it as ReferenceNode
        /// (From) or as CBC1._TargetNode (To) and clears the flag. A click that misses leaves the
        /// flag set and skips all other click handling.
        /// </summary>
        public bool FromSelection { get; set; }
        public bool ToSelection { get; set; }
        /// <summary>
        /// RebuildFromModel clears and refills these two lists with the loaded node positions and
        /// the beam end pairs.
        /// </summary>
        private List<Vector3> _nodeVertices = new List<Vector3>();
        private List<Tuple<Vector3, Vector3>> _beamLines = new List<Tuple<Vector3, Vector3>>();

        /// <summary>
        /// Written by QueueRebuild outside the render loop and taken by MRenderframe with
        /// Interlocked.Exchange, so the rebuild always runs on the window's own thread between
        /// frames.
        /// </summary>
        private CSaveModel _pendingRebuildModel;

        /// <summary>
        /// ScreenClicked fires on each left press unless the press only starts a node rectangle.
        /// ScreenMouseMoved fires on every move. Both pass window pixel coordinates with the origin
        /// at the top-left.
        /// </summary>
        public event EventHandler<ScreenClickevent> ScreenClicked; //event handler
        public event EventHandler<ScreenClickevent> ScreenMouseMoved; //event handler
        /// <summary>
        /// Recomputed on every frame by MProjsettings and MCamsettings. MVP is the product in
        /// OpenTK's row-vector order and is used to place the text labels.
        /// </summary>
        public Matrix4 ProjectionMatrix { get; set; }
        public Matrix4 ViewMatrix { get; set; }
        public Matrix4 MVP { get; set; }
        public Matrix4 invMVP { get; set; }
        /// <summary>
        /// Set by MNodeSelectcursor to the node that was hit, or set to null before each pick that
        /// finds nothing.
        /// </summary>
        public CNodeData Clickednode { get; set;} //selectednode
        public CBeamData Clickedbeam {  get; set;}
        public CNodeData ReferenceNode { get; set; } //referencenode

        /// <summary>
        /// Set by MVertexSelectcursor to the nearest in-view vertex within 15 pixels, or null.
        /// </summary>
        public CVertexData ClickedVertex { get; set; }
        /// <summary>
        /// Invoked with the node name whenever MNodeSelectcursor hits a node.
        /// </summary>
        public System.Action<string> selectednodeback;// call back action

        public float mouseX1;
        public float mouseY1;
        public float mouseX2;
        public float mouseY2;

        //rectangle selection of nodes
        public bool IsnodeSelecting;
        /// <summary>
        /// Node rectangle corners in window pixels. Setting StartNodeSelection arms the tool: the
        /// next left press sets both corners and IsnodeSelecting, each move updates the end corner,
        /// and the release runs the selection.
        /// </summary>
        public float NRectStartX;
        public float NRectStartY;
        public float NRectEndX;
        public float NRectEndY;
        public bool StartNodeSelection;

        //rectangle selection of beams
        public bool IsSelecting;
        /// <summary>
        /// Beam rectangle corners in window pixels, following the same arm, press, drag and release
        /// sequence as the node rectangle, through StartBeamSelection and IsSelecting.
        /// </summary>
        public float RectStartX;
        public float RectStartY;
        public float RectEndX;
        public float RectEndY;
        public bool StartBeamSelection;

        //button status
        public string MBnodesbuttontatus(string ANstatus)
        {
            // Stores the add-node status and returns it unchanged. "Yes" makes MDraw draw the
            // nodes through CA1 on every frame.
            _stsAddNode = ANstatus;
            return ANstatus;
        }
        public string MBlinesbuttontatus(string ABstatus)
        {
            _stsAddBeam = ABstatus;
            return ABstatus;
        }

        public string MBbetatext(string BStatus)
        {
            _stsbeamBeta = BStatus;
            return BStatus;
        }
        /// <summary>
        /// Stores the beam-adding mode flag read by the click and rotation handlers, and returns
        /// it.
        /// </summary>
        public string MSetmouseactive(string Sstatus)
        {
            _stsMouseactive = Sstatus;
            return Sstatus;
        }
        /// <summary>
        /// Stores and returns the flag that makes MDraw call CD1.MBeamdistribution while beams
        /// exist.
        /// </summary>
        public string MBeamendsstatus(string Estatus) //setting the meethod for add beam releases
        {
            _stsBeamDistribution = Estatus;
            return Estatus;
        }
        public void MShowReleasepoints(bool Rstatus)
        {
            _showReleasePoints = Rstatus;
        }
        public void MDrawmidnodes(bool Mstatus)
        {
            _drawMidNode = Mstatus;
        }
        public void MInsertnode(bool Istatus)
        {
            _insertNewNode = Istatus;
        }
        /// <summary>
        /// "Yes" makes every left click try a node pick at the cursor through MNodeSelectcursor.
        /// </summary>
        public string MBbtnsltnode_Click(string Sstatus)
        {
            _stsSelectedPoint = Sstatus;
            return Sstatus;
        }
        /// <summary>
        /// "Yes" makes every left click try a beam pick at the cursor through MBeamSelectcursor.
        /// </summary>
        public string MBbtnsltbeams_Click(string Sstatus)
        {
            _stsSelectBeamPoint = Sstatus;
            return Sstatus;
        }

        /// <summary>
        /// Creates a borderless window that fills the space right of leftForm, left of rightForm
        /// and below topForm, down to the working-area bottom. This call does not return until that
        /// window closes, because Start blocks in Run.
        /// </summary>
        public void MMainwindow(System.Windows.Forms.Form leftForm, Form rightForm, Form topForm )
        {
         
            MW = new GameWindow();
            MW.WindowBorder = WindowBorder.Hidden;
            int left = 0;
            int right = 0;
            int top = 0;
            // Invoke runs the form edge reads on topForm's UI thread and waits for them, so all
            // three values are set before the size is computed.
            topForm.Invoke(new Action(() =>
            {
                left = leftForm.Right;
                right = rightForm.Left;
                top = topForm.Bottom;
            }));
            // Bottom = Screen working area bottom (above taskbar)
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int bottom = workingArea.Bottom;
            // Width and height
            int width = right - left +1;
            // Both edges are counted, hence the +1. For example, left 300 and right 1500 give a
            // width of 1201, and top 100 with bottom 1040 give a height of 941.
            int height = bottom - top+1;
            // Set window position
            MW.Location = new System.Drawing.Point(left, top);
            // Set client size
            MW.ClientSize = new System.Drawing.Size(width, height);
            Start(MW);
        }
        /// <summary>
        /// Subscribes every handler before Run. Handlers of one event run in the order they are
        /// added, so on a left press MMouseclickdown runs before MRMouseclickdown, and the latter
        /// sees the IsSelecting or IsnodeSelecting that the former has just set.
        /// </summary>
        void Start(GameWindow window)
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
            // Run blocks until the window closes. MW is cleared afterwards only if no newer window
            // has replaced it in the meantime.
            window.Run(1.0 / 60.0);
            window.Dispose();
            if (MW == window) MW = null;

        }

      
        /// <summary>
        /// Runs once the GL context exists. It sets the white background and depth testing, builds
        /// the axis label bitmaps that MDrawCornerAxis needs, and hands CND1 and this frame to the
        /// view and to the section drawers.
        /// </summary>
        void loaded(object o, EventArgs e)//load the gamewindow
        {
            
            GL.ClearColor(Color4.White);
            GL.Enable(EnableCap.DepthTest);
            GL.Disable(EnableCap.ColorMaterial);
            CV1.MSelectedview("Iso");
            xBmp = DrawText("X", Color.Red);
            yBmp = DrawText("Y", Color.Green);
            zBmp = DrawText("Z", Color.Blue);
            CV1.MReciveCND1(CND1,this);
            CRS1.MInitialize(this);
            CCRS1.MInitialize(this);
            CAS1.MInitialize(this);
            CCS1.MInitialize(this);
            CIS1.MInitialize(this);
        }
        /// <summary>
        /// Only the latest queued model is kept. A second call before the next frame replaces the
        /// first.
        /// </summary>
        public void QueueRebuild(CSaveModel model)
        {
            _pendingRebuildModel = model;
        }

        /// <summary>
        /// Replaces all nodes and beams with those of the saved model and then refits the view. It
        /// must run on the render thread, which is why MRenderframe calls it through the queue. A
        /// null model changes nothing.
        /// </summary>
        public void RebuildFromModel(CSaveModel model)
        {
            if (model == null) return;

            // A window that has never been sized gets a 100 by 100 volume with depth -1000 to
            // 1000, so the projection is not built from zero or negative sizes.
            if (_Cww <= 0 || _Cwh <= 0)
            {
                _Cww = 100f;
                _Cwh = 100f;
                _Dnear = -1000f;
                _Dfar = 1000f;
            }

            // Everything is cleared before loading, so a model replaces the current one rather
            // than being merged into it.
            _nodeVertices.Clear();
            _beamLines.Clear();

            CND1._Nodes.Clear();
            CBD1._Beams.Clear();

            // Each saved node becomes a visible, unselected CNodeData. Its screen coordinates
            // start equal to its world position.
            foreach (var n in model.Nodes)
            {
                Vector3 pos = new Vector3((float)n.X, (float)n.Y, (float)n.Z);
                _nodeVertices.Add(pos);

                if (CND1 != null)
                {
                    var node = new CNodeData()
                    {
                        ID = n.ID,
                        Nodeno = n.ID,
                        Nodename = n.NODENAME,
                        Site = n.SITE,
                        Zone = n.ZONE,
                        Deptname = n.DEPARTMENTNAME,
                        StructureName = n.STRUCTURENAME,
                        Coordinates = pos,
                        Scoords = pos,
                        Selectionsts = false,
                        InViewN = true
                    };
                    CND1._Nodes.Add(node);
                }
            }

            // Beam ends, offsets and section sizes arrive as text. Ends and offsets go through
            // ParseVector3 and sizes through ParseFloat, so unreadable text becomes zero rather
            // than an error.
            foreach (var b in model.Beams)
            {
                // The beam's ends are its own stored coordinates and are not looked up among the
                // loaded nodes.
                Vector3 start = ParseVector3(b.StartNode);
                Vector3 end = ParseVector3(b.EndNode);
                _beamLines.Add(Tuple.Create(start, end));

                if (CBD1 != null)
                {
                    var beam = new CBeamData()
                    {
                        ID = b.ID,
                        Site = b.SITE,
                        Zone = b.ZONE,
                        Deptname = b.DEPARTMENTNAME,
                        StructureName = b.STRUCTURENAME,
                        Beamname = b.BeamName,
                        Startcord = start,
                        Endcord = end,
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
                        D = ParseFloat(b.D),
                        Bf = ParseFloat(b.BF),
                        Tf = ParseFloat(b.TF),
                        Tw = ParseFloat(b.TW),
                        InViewB = true
                    };
                    CBD1._Beams.Add(beam);
                }

                // If original had release points, re-create them
                if (!string.IsNullOrWhiteSpace(b.SRELEASES) || !string.IsNullOrWhiteSpace(b.ERELEASES))
                {
                    // Release markers are rebuilt when either release text is non-blank, even if
                    // that text parses as false.
                    CD1.MReleasePointsforEditorFile(
                        start,
                        end,
                        ParseBool(b.SRELEASES),
                        ParseBool(b.ERELEASES)
                    );
                }
            }

            // Counters continue from the loaded maxima, so the next copy does not repeat names.
            CND1._nextID = CND1._Nodes.Select(n => n.ID).DefaultIfEmpty().Max();
            // Example: node IDs 3, 7 and 5 leave _nextID at 7, so the next copied node gets ID 8.
            // With no nodes the counters fall back to 0.
            CND1._nextNodeNo = CND1._Nodes.Select(n => n.Nodeno).DefaultIfEmpty().Max();
            CBD1._nextID = CBD1._Beams.Select(b => b.ID).DefaultIfEmpty().Max();

            // fit camera
            CV1.MReciveCND1(CND1, this);
            // MReciveCND1 runs first so that the volume is sized from the freshly loaded nodes.
            CV1.MProjvolsize();

            // re-enable UI logic that was needed after load
            _stsAddNode = "Yes";
            _stsAddBeam = "Yes";
            _drawIprofile = true;
            _stsBeamDistribution = "No";
            _drawMidNode = false;
            _insertNewNode = false;
        }
        /// <summary>
        /// Reads "(x,y,z)" with a dot as the decimal mark, whatever the machine culture. For
        /// example, "(1.5, 2,-3)" gives (1.5, 2, -3). Blank text, or text that does not split into
        /// exactly three parts, gives Vector3.Zero.
        /// </summary>
        private Vector3 ParseVector3(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return Vector3.Zero;
            input = input.Replace("(", "").Replace(")", "");
            var xs = input.Split(',');
            if (xs.Length != 3) return Vector3.Zero;
            // NumberStyles.Any allows the spaces around each part. A part that fails to parse
            // becomes 0, because TryParse sets its out value to 0 on failure.
            float.TryParse(xs[0], NumberStyles.Any, CultureInfo.InvariantCulture, out float x);
            float.TryParse(xs[1], NumberStyles.Any, CultureInfo.InvariantCulture, out float y);
            float.TryParse(xs[2], NumberStyles.Any, CultureInfo.InvariantCulture, out float z);
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Invariant-culture parse. Null, blank or unreadable text gives 0.
        /// </summary>
        private float ParseFloat(string input)
        {
            if (float.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out float v))
                return v;
            return 0f;
        }

        /// <summary>
        /// Case and surrounding spaces are ignored. " TRUE ", "1" and "Yes" give true, and any
        /// other text or a blank gives false.
        /// </summary>
        private bool ParseBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            value = value.Trim().ToLower();
            return value == "true" || value == "1" || value == "yes";
        }
        /// <summary>
        /// Called on every window resize so that the viewport and Vpw/Vph follow the new size.
        /// </summary>
        void resize(object o, EventArgs e)
        {
            
            MViewportsettings();
        }
        /// <summary>
        /// Vpw and Vph are used later for the rectangle overlay, for the label projection and for
        /// flipping mouse Y, so they must track the window size.
        /// </summary>
        private void MViewportsettings() //Creating viewpoint of the drawing area where the viewpoint ans Projection Matrix is set
        {

            Vpw = MW.Width;
            Vph = MW.Height;
            GL.Viewport(0, 0,Vpw, Vph);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
        }

        /// <summary>
        /// Builds a centred orthographic volume _Cww wide and _Cwh tall and loads it as the GL
        /// projection. It must run before MCamsettings, which multiplies by ProjectionMatrix.
        /// </summary>
        public void MProjsettings()
        {
            GL.MatrixMode(MatrixMode.Projection);//set the matrix for Projection
            GL.LoadIdentity();//make it identity

            // Recomputed on every frame from the window size. The projection below takes _Cww and
            // _Cwh as they are.
            Aspect = (float)MW.Width / MW.Height;//calculate the width and height

            Matrix4 projection = Matrix4.CreateOrthographic(_Cww, _Cwh, _Dnear, _Dfar);
            GL.LoadMatrix(ref projection);
            ProjectionMatrix = projection;

        }

        /// <summary>
        /// Loads the LookAt camera from CV1's eye, target and up, then stores MVP and its inverse
        /// for this frame.
        /// </summary>
        public void MCamsettings()
        {
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            
            Matrix4 camera = Matrix4.LookAt(CV1.EYE(), CV1.TARGET(), CV1.UP());
            
            GL.LoadMatrix(ref camera);
            ViewMatrix = camera;
            Matrix4 model = Matrix4.Identity;
            // OpenTK uses row vectors, so the product is written model, view, projection, the
            // reverse of column-vector notation.
            MVP = model * ViewMatrix * ProjectionMatrix;
            invMVP = Matrix4.Invert(model * ViewMatrix * ProjectionMatrix);


        }

        /// <summary>
        /// The UI thread changes the model lists while a frame reads them here. A frame that meets
        /// a list changed under it is dropped and the next frame draws the model again, so the
        /// view's thread does not end.
        /// </summary>
        void renderF(object o, EventArgs e)
        {
            // Only these three exception types are swallowed; any other exception leaves Run. A
            // dropped frame also skips SwapBuffers, so the previous image stays on screen.
            try { MRenderframe(o, e); }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NullReferenceException || ex is ArgumentOutOfRangeException) { }
        }

        /// <summary>
        /// Runs each frame in a fixed order: pending rebuild, clear, projection, camera, view
        /// volume, IFC mesh, vertex data, model, labels, then the unclipped overlays and the buffer
        /// swap.
        /// </summary>
        void MRenderframe(object o, EventArgs e)//The rendering Event
        {

            // Taken and cleared first, so a model queued during the rebuild is kept for the next frame.
            var pending = System.Threading.Interlocked.Exchange(ref _pendingRebuildModel, null);
            // The rebuild happens before any drawing, so this frame already shows the new model.
            if (pending != null)
            {
                RebuildFromModel(pending);
            }
            // Both buffers are cleared because every frame redraws the whole scene with depth
            // testing on.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            MProjsettings();
            MCamsettings();
            // Applied before any model drawing, so the view box can limit the IFC mesh, the beams
            // and the labels.
            CVV1.ApplyViewVolume();

            if (_currentIfcModel != null && _isIfcVisible)
            {
                DrawIfcModel(_currentIfcModel);
            }
            // The flag is set at the end of MDraw. On the first frame that has beams, the update
            // therefore starts one frame later, after the section drawers have run once.
            if (CVD1._profileVertexDataInitialized)
            {
                CVD1.MUpdateVertexDataList();
            }
            if (_drawVertices)
            {
                CE1.DrawVertices(CVD1.VertexDataList);
            }
           
            MDraw();//draw the items
            // Labels are drawn after the model, so they are placed with this frame's MVP and
            // appear on top.
            if (_stsnodeText)//if status of drawing is true
            {
                MNodenodisplay(); //method to dispaly the text for nodenames;
            }
            if (_stsbeamText)
            {
                MBeamnodisplay();
            }
            if (_stsbeamBeta=="Yes")
            {
                MBeambetadisplay();
            }

            // The clip planes are switched off here so that the corner axis and the view box are
            // not clipped by the view volume.
            GL.Disable(EnableCap.ClipPlane0);
            GL.Disable(EnableCap.ClipPlane1);
            GL.Disable(EnableCap.ClipPlane2);
            GL.Disable(EnableCap.ClipPlane3);
            GL.Disable(EnableCap.ClipPlane4);
            GL.Disable(EnableCap.ClipPlane5);

            // Uses its own 150-pixel viewport and restores the previous viewport and matrices
            // before returning.
            MDrawCornerAxis();


            CVV1.DrawBox();

            // The window is double-buffered, so nothing drawn this frame is visible until this
            // swap.
            MW.SwapBuffers();//swap the buffers
        }

        /// <summary>
        /// Draws the model and its overlays, and also applies any pending node selection, beam
        /// selection, node copy or beam copy request on this frame. Requests are flagged by other
        /// code and reset here once applied.
        /// </summary>
        public void MDraw() //rendering the items
        {
            if (_stsAddNode == "Yes")//This is used only for first time to show the nodes from Form2.
            {
                CA1.MAddnode(CND1);
            }
            // Beam drawing and beam distribution are skipped entirely while there are no beams.
            if(CBD1._Beams.Count()>0)
            {
                CAB1.MAddline(CBD1);
                if(_stsBeamDistribution == "Yes")
                {
                    CD1.MBeamdistribution();
                }
            }

            // Applies one node selection request and then resets it. The method name decides how
            // Selectionsts changes.
            if (CND1.CNS1.Isnodeselect == "Yes")
            {
               

                switch (CND1.CNS1._Methodselected)
                {
                    // A replacing select: each node becomes selected exactly when its name is in
                    // _Selectednodes. With the list ["N1","N3"], a previously selected N2 is
                    // cleared.
                    case "Select":
                        foreach (CNodeData node in CND1._Nodes)
                        {
                            node.Selectionsts= CND1.CNS1._Selectednodes.Contains(node.Nodename) ;
                        }
                        break;

                    // Only the listed names are cleared. All other nodes keep their current state.
                    case "Unselect":
                        foreach (CNodeData node in CND1._Nodes)
                        {
                            if (CND1.CNS1._Unselectednodes.Contains(node.Nodename))
                                node.Selectionsts=false;
                        }
                        break;

                    // Also rewrites _Selectednodes with every node name, so the list matches the
                    // marks.
                    case "SelectAll":
                        foreach (var node in CND1._Nodes)
                            node.Selectionsts=true;
                        CND1.CNS1._Selectednodes = CND1._Nodes.Select(n => n.Nodename).ToList();
                        break;

                    case "UnselectAll":
                        foreach (var node in CND1._Nodes)
                            node.Selectionsts=false;
                        CND1.CNS1._Selectednodes.Clear();
                        break;

                    // The rectangle corners are the window-pixel values recorded by the mouse
                    // handlers.
                    case "SelectNodeInRect":
                        CND1.CNS1.MSelectNodeinRect(CV1, CND1, NRectStartX, NRectStartY, NRectEndX, NRectEndY);
                        break;
                }

                CND1.CNS1.Isnodeselect = "No"; // Reset after applying
            }
            // Applies one beam selection request. _Selectedbeams is then rebuilt from the beams'
            // marks, so the list always matches what is shown.
            if (CBD1.CBS1.Isbeamselect == "Yes")
            {
                // Always clear previous beam selection at start, when selecting new
                if (CBD1.CBS1.ClearSelectionEnabled)
                {
                    // With single-selection clearing on, these methods start from an empty
                    // selection instead of adding to the current one.
                    switch (CBD1.CBS1._Methodselected)
                    {
                        // Not "Select": it reads the names in _Selectedbeams, which the clear empties.
                        case "SelectAll":
                        case "SelectDirection":
                        case "SelectBeamInRect":
                        case "SelectBySection":
                            CBD1.CBS1.ClearPreviousSelection(CBD1);
                            break;
                    }
                }

                // Every branch that is not delegated sets beamSelectionsts directly on the beams.
                // Beams hidden by View Selected are skipped where _viewselecteddata is checked.
                switch (CBD1.CBS1._Methodselected)
                {
                    case "Select":
                        foreach (CBeamData beam in CBD1._Beams)
                        {
                            // Replacing select, as for nodes: each in-view beam becomes selected
                            // exactly when its name is listed. Hidden beams keep their state.
                            if (!this._viewselecteddata || beam.InViewB)
                                beam.beamSelectionsts = CBD1.CBS1._Selectedbeams.Contains(beam.Beamname);
                        }
                        break;
                    case "Unselect":
                        foreach (CBeamData beam in CBD1._Beams)
                        {
                            if (!this._viewselecteddata || beam.InViewB)
                            {
                                if (CBD1.CBS1._Unselectedbeams.Contains(beam.Beamname))
                                    beam.beamSelectionsts = false;
                            }
                        }
                        break;

                    case "SelectAll":
                        foreach (var beam in CBD1._Beams)
                        {
                            if (!this._viewselecteddata || beam.InViewB)
                                beam.beamSelectionsts = true;
                        }
                        break;

                    case "UnselectAll":
                        foreach (var beam in CBD1._Beams)
                        {
                            if (!this._viewselecteddata || beam.InViewB)
                                beam.beamSelectionsts = false;
                        }
                        CBD1.CBS1._Selectedbeams.Clear();
                        break;

                    case "SelectDirection":
                        
                        CBD1.CBS1.MSelectBeamByDirection(CBD1);
                        
                        
                        break;

                    // Flips every beam, visible or hidden, because _viewselecteddata is not
                    // checked here.
                    case "Inverse":
                        foreach (var beam in CBD1._Beams)
                        {
                            beam.beamSelectionsts= !beam.beamSelectionsts;
                        }
                        break;
                    case "SelectBeamInRect":
                        CBD1.CBS1.MSelectbeaminRect(CBD1, CND1, CV1, RectStartX, RectStartY, RectEndX, RectEndY);
                        break;
                    case "SelectBySection":
                        CBD1.CBS1.SelectBeamsBySection(CBD1, CBD1.CBS1._SelectedSectionName);
                        break;
                }

                // Only update _Selectedbeams after selection logic
                CBD1.CBS1._Selectedbeams = CBD1._Beams
                    .Where(b => b.beamSelectionsts)
                    .Select(b => b.Beamname)
                    .Distinct()
                    .ToList();

                // The rebuilt name list drops duplicate names with Distinct. Resetting the flag to
                // "No" means the request is applied on this one frame only.
                CBD1.CBS1.Isbeamselect = "No";
            }


            // Applies a node copy request. CNC1 works on the live node list, and each copy is then
            // given the next ID and node number and a name made from that number.
            if (CNC1.Isnodecopy=="Yes")
            {
                CNC1._Nodelist = CND1._Nodes;
                CNC1.MCopy();
                foreach (var n in CNC1._newnodelist)
                {
                    // Example: with both counters at 7, two copies become IDs 8 and 9, named N8
                    // and N9. The counters stay at the highest value used.
                    CND1._nextID++;
                    CND1._nextNodeNo++;
                    n.ID = CND1._nextID;
                    n.Nodeno = CND1._nextNodeNo;
                    n.Nodename = $"N{CND1._nextNodeNo}";
                }
                CND1._Nodes.AddRange(CNC1._newnodelist);
                CNC1.Isnodecopy = "No";

                Gfn.MPrintnodelist();

                // The copies are added unselected, and the selected-name list is emptied.
                foreach (var n in CNC1._newnodelist) 
                {
                    n.Selectionsts = false; 
                }
                CND1.CNS1._Selectednodes.Clear();


                // The volume is refitted so that copies placed outside the current view become
                // visible.
                CV1.MProjvolsize();

            }


            // Applies a beam copy request. Each new beam is renumbered and its two end nodes are
            // added to CND1. All new beams are appended after the loop, then every beam is
            // deselected and the volume is refitted.
            if (CBC1.Isbeamcopy == "Yes")
            {
                CBC1._Beamlist = CBD1._Beams;
                CBC1._Nodelist = CND1._Nodes;
                CBC1.MCopy();
                // Example: with _nextID at 12, the first copy becomes ID 13 named B13 and the
                // second becomes ID 14 named B14.
                foreach (var beam in CBC1._newbeamlist)
                {
                    CBD1._nextID++;
                    beam.ID = CBD1._nextID;
                    beam.Beamname = $"B{beam.ID}";
                    // The end node is added at the beam's start coordinate first.
                    // FindNodeByCoordinates then looks it up so it can take the beam's
                    // StaircaseName.
                    CND1.MAddnodeinlist(beam.Site, beam.Zone, beam.Deptname, beam.StructureName, beam.Startcord, Vector3.Zero, false, true);
                    var startNode = CBC1.FindNodeByCoordinates(beam.Startcord);
                    if (startNode != null)
                    {
                        startNode.StaircaseName = beam.StaircaseName;
                        // End nodes found by coordinate are added to the new-node list only once,
                        // even when beams share ends. MAddnodeinlist has already put them in CND1._Nodes.
                        if (!CBC1._newnodelist.Contains(startNode))
                        {
                            CBC1._newnodelist.Add(startNode); // Only if not already in the list
                        }
                    }
                    CND1.MAddnodeinlist(beam.Site, beam.Zone, beam.Deptname, beam.StructureName, beam.Endcord, Vector3.Zero, false, true);
                    var endNode = CBC1.FindNodeByCoordinates(beam.Endcord);
                    if (endNode != null)
                    {
                        endNode.StaircaseName = beam.StaircaseName;
                        if (!CBC1._newnodelist.Contains(endNode))
                        {
                            CBC1._newnodelist.Add(endNode);
                        }
                    }

                    // Called for each beam before the beam is added to CBD1._Beams.
                    CBD1.MUpdateTreeView(beam);
                }

                CBD1._Beams.AddRange(CBC1._newbeamlist);
                CBC1.Isbeamcopy = "No";
                Gfn.MPrintnodelist();
                
                Gfb.MPrintbeamlist();

                // Unlike a node copy, a beam copy deselects every beam, not only the new ones.
                foreach (var b in CBD1._Beams) 
                {
                    b.beamSelectionsts = false; 
                }
                CBD1.CBS1._Selectedbeams.Clear();


                CV1.MProjvolsize();

            }
            // The optional overlays and each section type are drawn only while their flags are on.
            // They all read the same CBD1 beams.
            if (_showReleasePoints)
            {
                CD1.MDrawReleasePoints();
            }
            if (_showoffset)
            {
                CD1.MDrawBeamOffsets();
            }
            if(_drawIprofile)
            {
                CIS1.MDrawISection();
            }
            if(_drawRecprofile)
            {
                CRS1.MDrawRecSection();
            }
            if(_drawCprofile)
            {
                CCS1.MDrawCSection();
            }
            if(_drawAngleprofile)
            {
                CAS1.MDrawAngleSection();
            }
            if(_drawCircleprofile)
            {
                CCRS1.MDrawCircleSection();
            }
            // The section drawers have stored their vertices once, so they are kept until the beams change.
            CVD1._profileVertexDataInitialized = CBD1._Beams.Count > 0;
            // Temporary lines for dimensions, plates and beams are drawn after the model. The
            // selection rectangle comes last, drawn in screen space with depth testing off.
            if (_drawMidNode) CE1.MDrawMidNodes();

            CDMNS1.MDrawtempline1();
            CDMNS1.MDrawTempVertexLine();
            CP1.MDrawPlate();
            CP1.MDrawtempline2();

            CAB1.MDrawtempline();
            DrawSelectionRectangle();
        }

        /// <summary>
        /// Axis label images created once in loaded. MDrawCornerAxis draws them without checking
        /// for null.
        /// </summary>
        private Bitmap xBmp, yBmp, zBmp;

        /// <summary>
        /// Draws an X/Y/Z gizmo in a 150-pixel square at the window's bottom-left corner. It
        /// follows the camera's rotation but not its position or zoom, and both matrix stacks and
        /// the viewport are restored afterwards.
        /// </summary>
        public void MDrawCornerAxis()
        {
            int sizePx = 150;

            // --- SAVE CURRENT STATE ---
            int[] prevViewport = new int[4];
            // The current viewport is read back so that it can be restored exactly, whatever size
            // the window has.
            GL.GetInteger(GetPName.Viewport, prevViewport);

            GL.Viewport(0, 0, sizePx, sizePx);

            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();

            // The depth buffer is cleared and depth testing is turned off, so the model can never
            // hide the gizmo.
            GL.Clear(ClearBufferMask.DepthBufferBit);
            GL.Disable(EnableCap.DepthTest);

            // --- SETUP ORTHO for axis ---
            Matrix4 ortho = Matrix4.CreateOrthographic(2f, 2f, 0.1f, 10f);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref ortho);

            // Copy view, but override translation
            Matrix4 modelView = this.ViewMatrix;
            // In OpenTK's row-major matrices, Row3 holds the translation. Replacing it keeps only
            // the camera's rotation and sets the axes 5 units in front of the eye, inside the 0.1
            // to 10 depth range of the ortho above.
            modelView.Row3 = new Vector4(0, 0, -5f, 1);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref modelView);
            GL.Disable(EnableCap.Lighting);

            // --- DRAW AXES ---
            MDrawAxis();

            // --- PROJECT LABEL POSITIONS ---
            Vector3 xAxis = new Vector3(0.9f, 0, 0);
            Vector3 yAxis = new Vector3(0, 0.9f, 0);
            Vector3 zAxis = new Vector3(0, 0, 0.9f);

            // Labels sit at 0.9, just beyond the 0.8 arrow tips. Project gives pixels with Y
            // growing downward, matching the flipped GL.Ortho set next.
            Vector2 xScreen = Project(xAxis, modelView, ortho, new int[] { 0, 0, sizePx, sizePx });
            Vector2 yScreen = Project(yAxis, modelView, ortho, new int[] { 0, 0, sizePx, sizePx });
            Vector2 zScreen = Project(zAxis, modelView, ortho, new int[] { 0, 0, sizePx, sizePx });

            // --- DRAW LABELS 2D ---
            // Save state
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.Ortho(0, sizePx, sizePx, 0, -1, 1);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            // GL.DrawPixels fills upward from the raster position, which is toward smaller Y in
            // this flipped ortho. Starting at y + height/2 therefore centres each label on its
            // projected point.
            DrawBitmap(xBmp, xScreen.X - xBmp.Width / 2, xScreen.Y + xBmp.Height / 2);
            DrawBitmap(yBmp, yScreen.X - yBmp.Width / 2, yScreen.Y + yBmp.Height / 2);
            DrawBitmap(zBmp, zScreen.X - zBmp.Width / 2, zScreen.Y + zBmp.Height / 2);

            // Restore
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.Enable(EnableCap.DepthTest);

            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PopMatrix();

            // --- RESTORE VIEWPORT ---
            GL.Viewport(prevViewport[0], prevViewport[1], prevViewport[2], prevViewport[3]);
        }

        // Projection helper
        Vector2 Project(Vector3 point, Matrix4 modelview, Matrix4 projection, int[] viewport)
        {
            // Maps a point to pixels in the given viewport with Y measured from the top. In a
            // 150-pixel square, normalised X = 0.5 gives (0.5 + 1) × 150 / 2 = 112.5, and
            // normalised Y = 0.5 gives (1 − 0.5) × 75 = 37.5.
            Vector4 v = Vector4.Transform(new Vector4(point, 1.0f), modelview);
            v = Vector4.Transform(v, projection);
            // The W divide is skipped when W is 0. The orthographic matrices used here give a W of
            // 1.
            if (v.W != 0)
            {
                v.X /= v.W;
                v.Y /= v.W;
                v.Z /= v.W;
            }
            Vector2 result;
            result.X = viewport[0] + (v.X + 1.0f) * viewport[2] / 2.0f;
            result.Y = viewport[1] + (1.0f - v.Y) * viewport[3] / 2.0f;
            return result;
        }

        /// <summary>
        /// Draws three unit-length axes as 0.8-long lines with flat triangle heads whose half-width
        /// is 0.1, in red, green and blue.
        /// </summary>
        public void MDrawAxis()
        {
            float arrow = 0.1f;

            // GL.LineWidth stays at 3 after this returns, because it is GL state.
            GL.LineWidth(3f);

            // LINE
            GL.Begin(PrimitiveType.Lines);
            GL.Color3(1d, 0, 0); // X
            GL.Vertex3(0.0f, 0.0f, 0.0f); GL.Vertex3(0.8f, 0.0f, 0.0f);

            GL.Color3(0, 1d, 0); // Y
            GL.Vertex3(0.0f, 0.0f, 0.0f); GL.Vertex3(0.0f, 0.8f, 0.0f);

            GL.Color3(0, 0, 1d); // Z
            GL.Vertex3(0.0f, 0.0f, 0.0f); GL.Vertex3(0.0f, 0.0f, 0.8f);
            GL.End();

            // ARROW HEADS (flat)
            GL.Begin(PrimitiveType.Triangles);
            // X
            GL.Color3(1d, 0, 0);
            // Each head is a single flat triangle: X and Y lie in the XY plane and Z in the XZ
            // plane. A head seen edge-on therefore shows as a thin line.
            GL.Vertex3(0.8f, 0.0f, 0.0f);
            GL.Vertex3(0.8f - arrow, arrow, 0.0f);
            GL.Vertex3(0.8f - arrow, -arrow, 0.0f);

            // Y
            GL.Color3(0, 1d, 0);
            GL.Vertex3(0.0f, 0.8f, 0.0f);
            GL.Vertex3(arrow, 0.8f - arrow, 0.0f);
            GL.Vertex3(-arrow, 0.8f - arrow, 0.0f);

            // Z
            GL.Color3(0, 0, 1d);
            GL.Vertex3(0.0f, 0.0f, 0.8f);
            GL.Vertex3(arrow, 0.0f, 0.8f - arrow);
            GL.Vertex3(-arrow, 0.0f, 0.8f - arrow);

            GL.End();
        }
        /// <summary>
        /// Renders one string in Arial 12 onto a transparent bitmap sized by MeasureString, with
        /// the size truncated to whole pixels.
        /// </summary>
        private Bitmap DrawText(string text, System.Drawing.Color color)
        {
            Font font = new Font("Arial", 12);
            SizeF textSize;

            // A 1 by 1 bitmap only supplies a Graphics object to measure the text with, before the
            // real bitmap size is known.
            using (Bitmap dummy = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(dummy))
            {
                textSize = g.MeasureString(text, font);
            }
            // 2. Draw text in the right place of new Bitmap
            Bitmap flippedBmp = new Bitmap((int)textSize.Width, (int)textSize.Height);
            using (Graphics g = Graphics.FromImage(flippedBmp))
            {
                g.Clear(System.Drawing.Color.FromArgb(0, 0, 0, 0));
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text, font, new SolidBrush(color), 0, 0);
            }
            
            // 3. Flip the Bitmap vertically (Rotate180 + FlipX)
            flippedBmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            // Rotate180FlipX amounts to a vertical flip. GL.DrawPixels fills rows from the bottom
            // up, so the flip makes the text appear upright.
            return flippedBmp;
        }

        /// <summary>
        /// Draws an ARGB bitmap at a raster position under the current matrices. Alpha blending
        /// stops the transparent background from covering what is behind it.
        /// </summary>
        private void DrawBitmap(Bitmap bmp, float x, float y)
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            // Format32bppArgb is stored in memory as B, G, R, A on little-endian machines, which
            // is why the pixels are passed as Bgra.
            BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // If this raster position falls outside the viewport, GL marks it invalid and
            // DrawPixels draws nothing.
            GL.RasterPos2(x, y);
            GL.DrawPixels(bmp.Width, bmp.Height, PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
            bmp.UnlockBits(data);
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Draws each element's mesh as lit triangles in steel grey, taking the vertices three at a
        /// time. A null model, a model with no elements, or an element without vertices draws
        /// nothing.
        /// </summary>
        public void DrawIfcModel(IfcModel model)
        {
            if (model == null || model.Elements.Count == 0)
                return;
            // Enable things needed for lighting/depth
            GL.Enable(EnableCap.DepthTest);
            GL.Enable(EnableCap.Normalize);
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);
            GL.LightModel(LightModelParameter.LightModelTwoSide, 1);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            // The light is set while the modelview is the identity, so its position (100, 200,
            // 300) is fixed relative to the eye and does not move with the model. A W of 1 makes
            // it a point light.
            Vector4 lightPos = new Vector4(100, 200, 300, 1);
            Vector4 ambient = new Vector4(0.3f, 0.3f, 0.3f, 1.0f);
            Vector4 diffuse = new Vector4(0.8f, 0.8f, 0.8f, 1.0f);

            GL.Light(LightName.Light0, LightParameter.Position, lightPos);
            GL.Light(LightName.Light0, LightParameter.Ambient, ambient);
            GL.Light(LightName.Light0, LightParameter.Diffuse, diffuse);

            GL.PopMatrix();
            // With ColorMaterial on, GL.Color3 sets both ambient and diffuse material colour. The
            // state is still enabled when this method returns.
            GL.Enable(EnableCap.ColorMaterial);
            GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);

            GL.Color3(0.45f, 0.45f, 0.45f); // Default: steelgray

            // Wireframe draws only the triangle edges. PolygonMode is reset to Fill at the end, so
            // later drawing is not affected.
            if (_drawWireframe)
            {
                GL.LineWidth(1.0f);
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            }

            GL.Begin(PrimitiveType.Triangles);
            foreach (var element in model.Elements)
            {
                if (element.Mesh == null || element.Mesh.Vertices.Count == 0)
                    continue;
                // Loop through mesh as triangles
                for (int i = 0; i < element.Mesh.Vertices.Count; i += 3)
                {
                    // A single Begin/End covers every element. Normals are set per triangle, which
                    // GL allows between Begin and End.
                    Vector3 v1 = element.Mesh.Vertices[i];
                    Vector3 v2 = element.Mesh.Vertices[i + 1];
                    Vector3 v3 = element.Mesh.Vertices[i + 2];

                    // Calculate face normal
                    Vector3 edge0 = v2 - v1;
                    Vector3 edge1 = v3 - v1;
                    var normal = Vector3.Cross(edge0, edge1);
                    // The face normal is the cross product of two edges. A nearly degenerate
                    // triangle, with a squared length of 1e-5 or less, keeps the previous normal
                    // instead of being given a zero one.
                    if (normal.LengthSquared > 1e-5f)
                    {
                        normal = Vector3.Normalize(normal);
                        GL.Normal3(normal.X, normal.Y, normal.Z);
                    }

                    GL.Vertex3(v1.X, v1.Y, v1.Z);
                    GL.Vertex3(v2.X, v2.Y, v2.Z);
                    GL.Vertex3(v3.X, v3.Y, v3.Z);
                }
            }
            GL.End();

            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            GL.Disable(EnableCap.Lighting);
            GL.Disable(EnableCap.Light0);
        }




        /// <summary>
        /// Zooms by scaling the projection volume. Wheel up shrinks it by 10% (100 → 90) and wheel
        /// down grows it by 10% (100 → 110). The change shows on the next frame through
        /// MProjsettings.
        /// </summary>
        public void MMousezoom(object sender, MouseWheelEventArgs e)
        {

            // A Delta of exactly 0 is treated as zooming out.
            float factor = (e.Delta > 0) ? 0.9f : 1.1f;

            _Cww *= factor;
            _Cwh *= factor;

            // Prevent too-small projection size
            _Cww = Math.Max(_Cww, 1.0f);
            // The floor of 1 keeps repeated zoom-in from shrinking the volume toward zero.
            _Cwh = Math.Max(_Cwh, 1.0f);

        }
        /// <summary>
        /// Only Escape is handled. It cancels an unfinished beam in CAB1; all other keys are
        /// ignored.
        /// </summary>
        private void MKeyDown(object sender, KeyboardKeyEventArgs e)
        {
            if (e.Key == Key.Escape) 
            {
                // Cancel beam mode
                CAB1.CancelBeamMode();

            }
        }

        /// <summary>
        /// Handles a left press. An armed rectangle start comes first, then the one-shot reference
        /// and target picks, and then every active pick mode in turn. Several modes can act on the
        /// same click.
        /// </summary>
        public void MMouseclickdown(object sender, MouseButtonEventArgs e) 
        {
            if(e.Button!=MouseButton.Left)
            {
                return;
            }

            // Starting a node rectangle uses up the click: no pick, event or beam action follows
            // it.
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
            // Starting a beam rectangle does not return, so the same click still goes through the
            // normal pick handling below.
            if (StartBeamSelection )
            {
                RectStartX = e.X;
                RectStartY = e.Y;
                RectEndX = e.X;
                RectEndY = e.Y;
                IsSelecting = true;
                StartBeamSelection = false;
            }

            // CV1.MCalculateScreenCo runs before the picks below, which compare the click with
            // stored screen positions such as node.Scoords.
            MX = e.X;
            MY = e.Y;
            CV1.MCalculateScreenCo();
            ScreenClicked?.Invoke(this,new ScreenClickevent(){X=e.X,Y=e.Y});
            if (FromSelection)
            {
                    Clickednode = null;
                    MNodeSelectcursor(MX, MY);
                    if (Clickednode != null)
                    {
                    ReferenceNode = Clickednode;
                    Clickednode.Selectionsts = true;
                    FromSelection = false;
                    
                    // MessageBox.Show is modal and blocks this window's thread, so no frames
                    // render until it is dismissed.
                    MessageBox.Show("Reference node successfully stored.");
                    }
                return;
            }
            if (ToSelection)
            {
                Clickednode = null;
                MNodeSelectcursor(MX, MY);
                if (Clickednode != null)
                {
                    CBC1._TargetNode = Clickednode;
                    Clickednode.Selectionsts = !Clickednode.Selectionsts;
                    ToSelection = false;
                    MessageBox.Show( $"Target node selected at (" + Clickednode.Nodename );
                }
                return;
            }
            // Each active mode below picks independently, so two enabled modes can both act on one
            // click.
            if (_stsSelectedPoint == "Yes")
            {
                
                MNodeSelectcursor(MX, MY);            
            }

            if(_stsSelectBeamPoint=="Yes")
            {
                MBeamSelectcursor(MX, MY);
            }

            if(_stsSelectStaircaseBeam)
            {
                MStaircaseBeamSelectcursor(MX, MY);
            }
            if (_stsSelectVertex)
            {
                MSelectVertex(MX, MY);
            }
            // Beam mode uses Clickednode as the picks above left it. A click on empty space
            // cancels a half-finished beam, when one node is already chosen, and skips the
            // dimension and plate modes.
            if (_stsMouseactive == "Yes")
            {
                if (Clickednode == null)
                {
                    if (CAB1.nodeclickcounter == 1)
                    {
                        CAB1.CancelBeamMode();
                    }
                    return;
                }
                else
                {
                    // Both offsets come from _F105 and the two extra vectors are passed as zero.
                    CAB1.MAddbeamonclick(Clickednode,_F105.startOffset,_F105.endOffset,Vector3.Zero,Vector3.Zero);
                }
            }
            // Each of these modes runs its own pick, so the result does not depend on whether node
            // picking is also on.
            if (_nodedimensionmode)
            {
                MNodeSelectcursor(MX, MY);
                if(Clickednode!=null)
                {
                    CDMNS1.MShowDimension(Clickednode);
                }
            }
            if (_vertexdimensionmode)
            {
                MVertexSelectcursor(MX, MY); // Set ClickedVertex
                if (ClickedVertex != null)
                {
                    CDMNS1.MShowVertexDimension(ClickedVertex);
                }
            }

            if(_drawplate)
            {
                MNodeSelectcursor(MX,MY);
                if(Clickednode !=null)
                {
                    CP1.MSelectPoints(Clickednode);
                }
            }
        }

        /// <summary>
        /// Updates an active rectangle's end corner, then converts the cursor to a world point for
        /// ScreenMouseMoved listeners.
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


            // GL window coordinates count Y from the bottom. For example, with Vph at 900 a mouse
            // Y of 100 becomes 800.
            Vector3 mScreen = new Vector3(e.X, Vph - e.Y, 0.59f);
            Wcord = CV1.MCalculateWorldCo(mScreen);

            WorldX = Wcord.X;
            WorldY = Wcord.Y;
            WorldZ = Wcord.Z;

            MouseWcord = new Vector3(WorldX, WorldY, WorldZ);


            ScreenMouseMoved?.Invoke(this, new ScreenClickevent() { X = e.X, Y = e.Y });

        }

        /// <summary>
        /// Finishes a rectangle on left release. Node rectangles select directly through CNS1 and
        /// do not go through the Isnodeselect request in MDraw.
        /// </summary>
        public void MMouseclickUp(object sender, MouseButtonEventArgs e)
        {
            if (e.Button != MouseButton.Left)
            {
                return;
            }

            if (IsnodeSelecting)
            {
                NRectEndX = e.X;
                NRectEndY = e.Y;
                CV1.MCalculateScreenCo();
                CND1.CNS1.MSelectNodeinRect(CV1, CND1, NRectStartX, NRectStartY, NRectEndX, NRectEndY);
                IsnodeSelecting = false;
                return;
            }
            else if (IsSelecting)
            {
                // The rectangle is applied at release with refreshed screen positions, after
                // clearing the old selection if single-selection clearing is on.
                RectEndX = e.X;
                RectEndY = e.Y;
                CV1.MCalculateScreenCo();

                // Clear selection before new rectangle select (if enabled)
                if (CBD1.CBS1.ClearSelectionEnabled)
                {
                    CBD1.CBS1.ClearPreviousSelection(CBD1);
                }

                CBD1.CBS1.MSelectbeaminRect(CBD1, CND1, CV1, RectStartX, RectStartY, RectEndX, RectEndY);
                IsSelecting = false;
            }
        }

        // Track Mouse Buttons
        public void MMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A right press starts panning from the current pixel position.
            if (e.Button != MouseButton.Right) return;
            _isPanning = true;
            _lastmousePos = new Vector2(e.X, e.Y);
        }

        public void MMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.Button != MouseButton.Right) return;
            _isPanning = false;
        }


        // Track Mouse Movement
        public void MouseMovePan(object sender, MouseMoveEventArgs e)
        {
            // Moves the eye and the target together across the screen plane, so the view direction
            // stays the same while the scene follows the mouse.
            if (!_isPanning) return;

            // The speed is proportional to the volume width. With _Cww at 100, one pixel moves the
            // camera 0.1 world units, so a drag covers about the same screen share at any zoom.
            float panSpeed = _Cww / 1000f; // Adjust pan speed
            float deltaX = e.X - _lastmousePos.X;
            float deltaY = e.Y - _lastmousePos.Y;
            _lastmousePos = new Vector2(e.X, e.Y);

            // Camera-relative view direction
            Vector3 viewDir = new Vector3(CV1.Vx1 - CV1.Cx, CV1.Vy1 - CV1.Cy, CV1.Vz1 - CV1.Cz);
            // viewDir runs from the eye (Cx, Cy, Cz) to the target (Vx1, Vy1, Vz1). Crossing it
            // with up gives the screen's right direction, and crossing right with viewDir gives a
            // true screen up.
            float len = (float)Math.Sqrt(viewDir.X * viewDir.X + viewDir.Y * viewDir.Y + viewDir.Z * viewDir.Z);
            viewDir /= len;
            Vector3 up = CV1.V3up;

            // Right vector = viewDir x up
            Vector3 right = Vector3.Cross(viewDir, up);
            len = (float)Math.Sqrt(right.X * right.X + right.Y * right.Y + right.Z * right.Z);
            right /= len;

            // Recompute up = right x viewDir (to make it orthogonal)
            up = Vector3.Cross(right, viewDir);

            // Move camera along right and up, negative for "natural" feel
            float moveX = (-deltaX * right.X + deltaY * up.X) * panSpeed;
            // The signs make the scene follow the cursor. A drag to the right moves the camera
            // left, and a downward drag in pixels moves it up.
            float moveY = (-deltaX * right.Y + deltaY * up.Y) * panSpeed;
            float moveZ = (-deltaX * right.Z + deltaY * up.Z) * panSpeed;

            CV1.Cx += moveX;
            CV1.Cy += moveY;
            CV1.Cz += moveZ;
            CV1.Vx1 += moveX;
            CV1.Vy1 += moveY;
            CV1.Vz1 += moveZ;

            // The derived eye, target and offset fields in CV1 are written again, so later camera
            // calls see the panned position.
            CV1.V1eye = new Vector3(CV1.Cx, CV1.Cy, CV1.Cz);
            CV1.V2target = new Vector3(CV1.Vx1, CV1.Vy1, CV1.Vz1);
            CV1._target = CV1.V2target;
            CV1._offset = CV1.V1eye - CV1.V2target;
        }





        // Mouse Rotation
        public void MRMouseclickdown(object sender, MouseButtonEventArgs e)
        {
            // Runs after MMouseclickdown on the same press. A rectangle that has just started is
            // already visible here through IsnodeSelecting or IsSelecting.
            if (e.Button != MouseButton.Left) return;

            // Rotation is refused while any rectangle or beam mode is active, so dragging in those
            // modes does not also turn the view.
            if(StartNodeSelection || StartBeamSelection || _stsMouseactive == "Yes" || IsnodeSelecting||IsSelecting)
            {
                _isRotating = false;
                return;
            }
            _isRotating = true;
            _firstMove = true;
        }

        public void MRMousemove(object sender, MouseMoveEventArgs e)
        {
            // The live button state is checked too, so rotation ends when the left button is no
            // longer down even if no MouseUp reached this window.
            var mouseState = Mouse.GetState();
            if (!_isRotating || !mouseState.IsButtonDown(MouseButton.Left))
            {
                _isRotating = false;
                return;
            }

            Vector2 currMouse = new Vector2(e.X, e.Y);

            // The first move after a press only records its position, so the first delta comes
            // from within the drag.
            if (_firstMove)
            {
                _lastMouse = currMouse;
                _firstMove = false;
                return;
            }

            Vector2 delta = currMouse - _lastMouse;
            _lastMouse = currMouse;

            // The pixel delta since the last move is handed to CV1, which turns it into the
            // rotation.
            CV1.ApplyQuaternionRotation(delta);
        }

        /// <summary>
        /// Releasing the left button ends rotation. The next press sets _firstMove again.
        /// </summary>
        public void MRMouseclickup(object sender, MouseButtonEventArgs e)
        {
            if (e.Button != MouseButton.Left) return;
            _isRotating = false;
        }




        /// <summary>
        /// A middle click refits the volume to the model and reapplies the current named view.
        /// </summary>
        private void MMouseWheelReset(object sender, MouseButtonEventArgs e)
        {
            if (e.Button == MouseButton.Middle)
            {
                // The view name is read before MProjvolsize, so the same view is selected again
                // afterwards.
                var CuView = CV1._View;
                CV1.MProjvolsize();
                CV1.MSelectedview(CuView);
            }
        }

        /// <summary>
        /// Picks the first in-view node whose screen position is within 3 units of the click, in
        /// list order rather than the nearest one. It notifies CNS1 and the callback, and leaves
        /// Clickednode null on a miss.
        /// </summary>
        public void MNodeSelectcursor(float AMX, float AMY)
        {

            float proximityThreshold = 3.0f; // Distance of 3 screen units
            MX = AMX;
            MY = AMY;
            Vector3 mouseScreenPos = new Vector3(MX, MY, 0);
            Clickednode = null;
            foreach (var node in CND1._Nodes)
            {
                // Only consider nodes that are marked as in-view
                if(node.InViewN)
                {
                    Vector3 nodeWC = node.Coordinates;
                    // With the view volume on, a node outside its box on any axis cannot be
                    // picked.
                    if (!CVV1._ViewVolumeEnabled ||
               (!(nodeWC.X < CVV1._VXmin) && !(nodeWC.X > CVV1._VXmax) &&
                !(nodeWC.Y < CVV1._VYmin) && !(nodeWC.Y > CVV1._VYmax) &&
                !(nodeWC.Z < CVV1._VZmin) && !(nodeWC.Z > CVV1._VZmax)))
                    {
                        // The distance uses all three components of Scoords, measured against (MX,
                        // MY, 0).
                        float distance = (node.Scoords - mouseScreenPos).Length;
                        if (distance < proximityThreshold)
                        {
                            selectednode = node.Nodename;
                            Clickednode = node;
                            CND1.CNS1.MSelectnodes(selectednode);
                            selectednodeback?.Invoke(selectednode);
                            return;
                        }
                    }
                }
            }

           
        }

        /// <summary>
        /// Single-vertex selection: a hit clears all other vertex marks and leaves only this
        /// vertex's name in _Selectedvertices. A miss changes nothing.
        /// </summary>
        public void MSelectVertex(float AMX, float AMY)
        {
            MX = AMX;
            MY = AMY;

            MVertexSelectcursor(AMX, AMY);

            if (ClickedVertex == null) return;

            // Clear previous selection
            foreach (var v in CVD1.VertexDataList)
                v.Selectionsts = false;
            CVD1._Selectedvertices.Clear();

            // Mark and store the selected vertex
            ClickedVertex.Selectionsts = true;
            CVD1._Selectedvertices.Add(ClickedVertex.VertexName);

            selectedvertex = ClickedVertex.VertexName;
        }

        /// <summary>
        /// Finds and sets ClickedVertex if a vertex is near the mouse pointer.
        /// </summary>
        public void MVertexSelectcursor(float AMX, float AMY)
        {
            // Picks the nearest in-view vertex within 15 pixels in 2D. Because the test is <=, a
            // tie goes to the later vertex in the list. For example, vertices 4 and 9 pixels away
            // give the one at 4.
            float tolerance = 15f;
            MX = AMX;
            MY = AMY;

            ClickedVertex = null;
            float minDist = tolerance;

            foreach (var v in CVD1.VertexDataList)
            {
                if (v == null || !v.InViewV) continue;

                float dx = v.VScoords.X - AMX;
                float dy = v.VScoords.Y - AMY;
                float dist = (float)Math.Sqrt(dx * dx + dy * dy);

                if (dist <= minDist)
                {
                    minDist = dist;
                    ClickedVertex = v;
                }
            }
        }


        /// <summary>
        /// Picks the first beam in list order whose screen segment passes near the click, selects
        /// it and adds its name once to _Selectedbeams. Beams outside an enabled view box are
        /// skipped.
        /// </summary>
        public void MBeamSelectcursor(float AMX, float AMY)
        {
            float margin = 1;
            MX = AMX; MY = AMY;

            foreach (var beam in CBD1._Beams)
            {
                // Each end is placed on screen through the node at that coordinate, matched within
                // 0.001 (a squared distance of 1e-6). A beam with either end node missing cannot
                // be picked.
                if(CVV1._ViewVolumeEnabled)
                {
                    if(!CVV1.IsBeamInBox(beam.Startcord, beam.Endcord,CVV1._VXmin,CVV1._VXmax,CVV1._VYmin,CVV1._VYmax,CVV1._VZmin, CVV1._VZmax))
                    {
                        continue;
                    }
                }

                Vector3 sc = beam.Startcord, ec = beam.Endcord;
                Vector3 st = new Vector3(0, 0, 0), et = new Vector3(0, 0, 0);
                bool stFound = false, etFound = false;

                foreach (var node in CND1._Nodes)
                {
                    if (!stFound && (node.Coordinates - sc).LengthSquared < 1e-6f)
                    {
                        st = node.Scoords;
                        stFound = true;
                    }
                    if (!etFound && (node.Coordinates - ec).LengthSquared < 1e-6f)
                    {
                        et = node.Scoords;
                        etFound = true;
                    }
                    if (stFound && etFound) break;
                }
                if (stFound && etFound)
                {
                    double d1 = Math.Sqrt(Math.Pow(st.X - MX, 2) + Math.Pow(st.Y - MY, 2));
                    double d2 = Math.Sqrt(Math.Pow(MX - et.X, 2) + Math.Pow(MY - et.Y, 2));
                    double lineLength = Math.Sqrt(Math.Pow(st.X - et.X, 2) + Math.Pow(st.Y - et.Y, 2));
                    // The click hits when going start → click → end is at most 1 pixel longer than
                    // the segment. For the segment (0,0)–(100,0), a click at (50,5) gives 2 ×
                    // 50.25 − 100 = 0.5, a hit, while (50,8) gives 1.28, a miss.
                    if (Math.Abs(lineLength - d1 - d2) <= margin)
                    {
                        selectedbeam = beam.Beamname;
                        Clickedbeam = beam;

                        //if in single select mode, clear all previous
                        if (CBD1.CBS1.ClearSelectionEnabled)
                        {
                            // With single-selection clearing on, a hit first clears every beam and
                            // the name list, so only this beam remains selected.
                            foreach (CBeamData b in CBD1._Beams)
                                b.beamSelectionsts = false;
                            CBD1.CBS1._Selectedbeams.Clear();
                        }
                        beam.beamSelectionsts = true;
                        if (!CBD1.CBS1._Selectedbeams.Contains(beam.Beamname))
                            CBD1.CBS1._Selectedbeams.Add(beam.Beamname);
                        break;

                    }
                }

            }
        }

        /// <summary>
        /// Selects, case-insensitively, every beam that shares the clicked beam's StaircaseName.
        /// This replaces the whole beam selection and leaves staircase mode.
        /// </summary>
        public void MStaircaseBeamSelectcursor(float AMX, float AMY)
        {
            MX = AMX;
            MY = AMY;


            // Find the closest beam under the cursor
            CBeamData clicked = FindClickedBeam(AMX, AMY);
            // A miss, or a hit on a beam with no staircase name, leaves the selection and the
            // staircase mode unchanged.
            if (clicked == null) return;
            if (string.IsNullOrWhiteSpace(clicked.StaircaseName)) return;

            string staircaseName = clicked.StaircaseName;
           
            // The previous selection is cleared whatever ClearSelectionEnabled says.
            foreach (var b in CBD1._Beams)
                b.beamSelectionsts = false;
            CBD1.CBS1._Selectedbeams.Clear();

            // Select all beams with the same staircase
            foreach (var beam in CBD1._Beams)
            {
                if (string.Equals(beam.StaircaseName, staircaseName, StringComparison.OrdinalIgnoreCase))
                {
                    beam.beamSelectionsts = true;
                    if (!CBD1.CBS1._Selectedbeams.Contains(beam.Beamname))
                        CBD1.CBS1._Selectedbeams.Add(beam.Beamname);
                }
               
            }

            selectedbeam = clicked.Beamname;
            Clickedbeam = clicked;
            // The mode ends only after a staircase has been selected.
            _stsSelectStaircaseBeam = false;
        }

        /// <summary>
        /// Tests whether a screen point lies within margin pixels of the segment between start and
        /// end, using only their X and Y.
        /// </summary>
        private bool IsPointOnBeam(float mouseX, float mouseY, Vector3 start, Vector3 end, float margin)
        {
            // Vector from start to end
            double beamDX = end.X - start.X;
            // A segment shorter than 1e-6 pixels, with a squared length under 1e-12, is never hit.
            double beamDY = end.Y - start.Y;
            double beamLenSq = beamDX * beamDX + beamDY * beamDY;
            if (beamLenSq < 1e-12) return false;

            // Projection factor for "clamped segment"
            double t = ((mouseX - start.X) * beamDX + (mouseY - start.Y) * beamDY) / beamLenSq;
            // t is the projection along the segment. A point beyond either end (t < 0 or t > 1)
            // misses even if it is close to that end.
            if (t < 0.0 || t > 1.0) return false;

            // Closest point on the segment
            double projX = start.X + t * beamDX;
            // Example: for the segment (0,0)–(100,0) and the point (50,4), t = 0.5, the closest
            // point is (50,0), and the distance of 4 is within a margin of 5.
            double projY = start.Y + t * beamDY;
            double dist = Math.Sqrt(Math.Pow(mouseX - projX, 2) + Math.Pow(mouseY - projY, 2));
            return dist <= margin;
        }
        /// <summary>
        /// Returns the first beam in list order whose screen segment is within 5 pixels of the
        /// point, or null. Beam ends are found through nodes at matching coordinates, as in
        /// MBeamSelectcursor, but the view box is not checked.
        /// </summary>
        private CBeamData FindClickedBeam(float AMX, float AMY)
        {
            float margin = 5;

            foreach (var beam in CBD1._Beams)
            {
                Vector3 sc = beam.Startcord, ec = beam.Endcord;
                Vector3 st = Vector3.Zero, et = Vector3.Zero;
                bool stFound = false, etFound = false;

                foreach (var node in CND1._Nodes)
                {
                    if (!stFound && (node.Coordinates - sc).LengthSquared < 1e-6f)
                    {
                        st = node.Scoords;
                        stFound = true;
                    }
                    if (!etFound && (node.Coordinates - ec).LengthSquared < 1e-6f)
                    {
                        et = node.Scoords;
                        etFound = true;
                    }
                    if (stFound && etFound) break;
                }
                if (stFound && etFound)
                {
                    // Point-to-segment test in screen space
                    if (IsPointOnBeam(AMX, AMY, st, et, margin))
                        return beam;
                }
            }
            return null;
        }





        /// <summary>
        /// Draws the active rectangle as a dashed blue outline in window pixels. When both
        /// rectangles are active, the node rectangle is drawn.
        /// </summary>
        public void DrawSelectionRectangle()
        {
            
            if (!IsSelecting && !IsnodeSelecting )
                return;
            float startX, startY, endX, endY;
            if(IsnodeSelecting)
            {
                startX = NRectStartX;
                startY = NRectStartY;
                endX = NRectEndX;
                endY = NRectEndY;
            }
            else
            {
                 startX = RectStartX;
                 startY = RectStartY;
                 endX = RectEndX;
                 endY = RectEndY;
            }

            // Normalize box coordinates
            float x1 = Math.Min(startX, endX);
            // Min and max make the outline correct whichever way the user drags.
            float x2 = Math.Max(startX, endX);
            float y1 = Math.Min(startY, endY);
            float y2 = Math.Max(startY, endY);




            // Set orthographic 2D projection for screen coordinates
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            // Y runs downward from the top, so the stored mouse coordinates can be drawn without
            // conversion.
            GL.Ortho(0, Vpw, Vph, 0, -1, 1);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            // Depth testing is off for the outline so the model never hides it. It is switched
            // back on afterwards.
            GL.Disable(EnableCap.DepthTest);
            GL.Color3(0f, 0f, 1f); // Blue
            GL.LineWidth(1.0f);
            GL.Enable(EnableCap.LineStipple);
            GL.LineStipple(1, 0x00FF);





            GL.Begin(PrimitiveType.LineLoop);
            GL.Vertex2(x1, y1);
            GL.Vertex2(x2, y1);
            GL.Vertex2(x2, y2);
            GL.Vertex2(x1, y2);
            GL.End();

            GL.Disable(EnableCap.LineStipple);
            GL.Enable(EnableCap.DepthTest);

            // Pops both matrices pushed above and leaves the modelview mode current, as the rest
            // of the frame expects.
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            
        }



        /// <summary>
        /// Writes each visible node's name just beside its projected position, using this frame's
        /// MVP.
        /// </summary>
        public void MNodenodisplay()
        {
            CT1.BeginScreenText(MW.Width, MW.Height);
            using Font font = new Font("Arial", 20, System.Drawing.FontStyle.Regular);

             IEnumerable<CNodeData> AllNodes = CND1.MGetallnode();//getallnode

            foreach (var node in AllNodes)
            {
                // Nodes hidden by View > View Selected get no label.
                if (!node.InViewN) continue;
                // Nodes are projected with MW's size. Beam labels use Vpw and Vph, which resize
                // keeps equal to it.
                Vector3 worldPos = new Vector3(node.Coordinates);
                Vector3 screenPos = Vector3.Project(
                    worldPos,
                    0, 0,
                    MW.Width,
                    MW.Height,
                    0.0f, 1.0f,
                    MVP
                );
                
                float screenX = screenPos.X;
                // The projection gives Y from the bottom, while the text layer counts from the
                // top. The extra pixel offsets the name from the node's marker.
                float screenY = MW.Height - screenPos.Y; // Flip Y
                screenX += 1;
                screenY += 1;
                CT1.MTextinput(node.Nodename, font, System.Drawing.Color.Black, screenX, screenY);
            }
            CT1.EndScreenText();
        }
        /// <summary>
        /// Writes each visible beam's name at the projected midpoint of its two stored ends.
        /// </summary>
        public void MBeamnodisplay() 
        {
            CT1.BeginScreenText(MW.Width, MW.Height);
            IEnumerable<CBeamData> AllBeam = CBD1.MGetallbeam();
            using Font font = new Font("Arial", 10, System.Drawing.FontStyle.Regular);

            foreach (var beam in AllBeam)
            {
                if (!beam.InViewB) continue;
                // Calculate beam midpoint
                Vector3 midWorld = (beam.Startcord + beam.Endcord) / 2.0f;

                // Project midpoint to screen
                Vector3 midScreen = Vector3.Project(
                    midWorld,
                    0, 0, Vpw, Vph, 0.0f, 1.0f, MVP
                );

                // Flip Y for image coordinates (OpenTK, y goes bottom to top)
                Vector2 screenPos = new Vector2(midScreen.X, Vph - midScreen.Y);

                // Draw the beam name at the midpoint of the beam
                CT1.MTextinput(beam.Beamname,font, System.Drawing.Color.Black, screenPos.X, screenPos.Y);
            }
            // The text layer is closed once all beam labels have been added.
            CT1.EndScreenText();
        }

        public void MBeambetadisplay()
        {
            CT1.BeginScreenText(MW.Width, MW.Height);
            IEnumerable<CBeamData> AllBeam = CBD1.MGetallbeam();
            using Font font = new Font("Arial", 10, System.Drawing.FontStyle.Regular);

            foreach (CBeamData beam in AllBeam)
            {
                if (!beam.InViewB) continue;
                // A quarter along the beam, so the beta does not cover the beam number at the midpoint.
                Vector3 startLocation = beam.Startcord + (beam.Endcord - beam.Startcord) / 4;
                Vector3 screen = Vector3.Project(startLocation, 0, 0, Vpw, Vph, 0.0f, 1.0f, MVP);
                // Example: a beam from (0,0,0) to (8,0,0) gets its beta at (2,0,0), and the
                // label's Y is flipped as for the beam names.
                CT1.MTextinput(beam.BetaV, font, System.Drawing.Color.Blue, screen.X, Vph - screen.Y);
            }
            CT1.EndScreenText();
        }
        /// <summary>
        /// Event data for ScreenClicked and ScreenMouseMoved. X and Y are window pixels from the
        /// mouse event.
        /// </summary>
        public class ScreenClickevent : EventArgs
        {
            public float X { get; set; }
            public float Y { get; set; }
            /// <summary>
            /// Neither event sets Z, so it stays 0.
            /// </summary>
            public float Z {  get; set; }

        }
    }

}
