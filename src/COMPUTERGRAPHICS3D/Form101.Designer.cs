namespace COMPUTERGRAPHICS3D
{
    partial class Form101
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IFCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aTOPFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editorFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.beamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stairsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.beamToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beamToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.stairsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prepareForATOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dimensionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeToNodeDistanceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.verticesDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.view1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayWholeStructureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sTAIRCASEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.displayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeNumberToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.beamNumberToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.displayBeamEndsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beamReleasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.beamBetaDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beamOffsetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.iFCStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.displaySelectedItemDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beamDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plateDataTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.beamToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.stairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectVerticesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblscreen = new System.Windows.Forms.Label();
            this.lblworld = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblZ = new System.Windows.Forms.Label();
            this.lblScreenX = new System.Windows.Forms.Label();
            this.lblScreenY = new System.Windows.Forms.Label();
            this.lblScreenZ = new System.Windows.Forms.Label();
            this.lblWorldX = new System.Windows.Forms.Label();
            this.lblWorldY = new System.Windows.Forms.Label();
            this.lblWorldZ = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ViewSelector = new System.Windows.Forms.ComboBox();
            this.displayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.onToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.view1ToolStripMenuItem,
            this.addToolStripMenuItem1,
            this.displayToolStripMenuItem,
            this.selectToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1584, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "Add";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newFileToolStripMenuItem
            // 
            this.newFileToolStripMenuItem.Name = "newFileToolStripMenuItem";
            this.newFileToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.newFileToolStripMenuItem.Text = "New";
            this.newFileToolStripMenuItem.Click += new System.EventHandler(this.newFileToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.projectToolStripMenuItem.Text = "File";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IFCToolStripMenuItem,
            this.aTOPFileToolStripMenuItem,
            this.xLSToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // IFCToolStripMenuItem
            // 
            this.IFCToolStripMenuItem.Name = "IFCToolStripMenuItem";
            this.IFCToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.IFCToolStripMenuItem.Text = "IFC";
            this.IFCToolStripMenuItem.Click += new System.EventHandler(this.IFCToolStripMenuItem_Click);
            // 
            // aTOPFileToolStripMenuItem
            // 
            this.aTOPFileToolStripMenuItem.Name = "aTOPFileToolStripMenuItem";
            this.aTOPFileToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aTOPFileToolStripMenuItem.Text = "ATOP File";
            this.aTOPFileToolStripMenuItem.Click += new System.EventHandler(this.aTOPFileToolStripMenuItem_Click);
            // 
            // xLSToolStripMenuItem
            // 
            this.xLSToolStripMenuItem.Name = "xLSToolStripMenuItem";
            this.xLSToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.xLSToolStripMenuItem.Text = "XLS";
            this.xLSToolStripMenuItem.Click += new System.EventHandler(this.xLSToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editorFileToolStripMenuItem,
            this.iFCToolStripMenuItem1});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.importToolStripMenuItem.Text = "Import";
            // 
            // editorFileToolStripMenuItem
            // 
            this.editorFileToolStripMenuItem.Name = "editorFileToolStripMenuItem";
            this.editorFileToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.editorFileToolStripMenuItem.Text = "Editor File";
            this.editorFileToolStripMenuItem.Click += new System.EventHandler(this.editorFileToolStripMenuItem_Click);
            // 
            // iFCToolStripMenuItem1
            // 
            this.iFCToolStripMenuItem1.Name = "iFCToolStripMenuItem1";
            this.iFCToolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.iFCToolStripMenuItem1.Text = "IFC";
            this.iFCToolStripMenuItem1.Click += new System.EventHandler(this.iFCToolStripMenuItem1_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.moveToolStripMenuItem,
            this.rotateToolStripMenuItem,
            this.insertNodesToolStripMenuItem,
            this.prepareForATOPToolStripMenuItem,
            this.dimensionToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeToolStripMenuItem1,
            this.beamToolStripMenuItem,
            this.stairsToolStripMenuItem1});
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // nodeToolStripMenuItem1
            // 
            this.nodeToolStripMenuItem1.Name = "nodeToolStripMenuItem1";
            this.nodeToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.nodeToolStripMenuItem1.Text = "Node";
            this.nodeToolStripMenuItem1.Click += new System.EventHandler(this.nodeToolStripMenuItem1_Click);
            // 
            // beamToolStripMenuItem
            // 
            this.beamToolStripMenuItem.Name = "beamToolStripMenuItem";
            this.beamToolStripMenuItem.Size = new System.Drawing.Size(104, 22);
            this.beamToolStripMenuItem.Text = "Beam";
            this.beamToolStripMenuItem.Click += new System.EventHandler(this.beamToolStripMenuItem_Click);
            // 
            // stairsToolStripMenuItem1
            // 
            this.stairsToolStripMenuItem1.Name = "stairsToolStripMenuItem1";
            this.stairsToolStripMenuItem1.Size = new System.Drawing.Size(104, 22);
            this.stairsToolStripMenuItem1.Text = "Stairs";
            this.stairsToolStripMenuItem1.Click += new System.EventHandler(this.stairsToolStripMenuItem1_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeToolStripMenuItem3,
            this.beamToolStripMenuItem2});
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // nodeToolStripMenuItem3
            // 
            this.nodeToolStripMenuItem3.Name = "nodeToolStripMenuItem3";
            this.nodeToolStripMenuItem3.Size = new System.Drawing.Size(104, 22);
            this.nodeToolStripMenuItem3.Text = "Node";
            this.nodeToolStripMenuItem3.Click += new System.EventHandler(this.nodeToolStripMenuItem3_Click);
            // 
            // beamToolStripMenuItem2
            // 
            this.beamToolStripMenuItem2.Name = "beamToolStripMenuItem2";
            this.beamToolStripMenuItem2.Size = new System.Drawing.Size(104, 22);
            this.beamToolStripMenuItem2.Text = "Beam";
            this.beamToolStripMenuItem2.Click += new System.EventHandler(this.beamToolStripMenuItem2_Click);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodesToolStripMenuItem,
            this.beamToolStripMenuItem3,
            this.stairsToolStripMenuItem2});
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.moveToolStripMenuItem.Text = "Move";
            // 
            // nodesToolStripMenuItem
            // 
            this.nodesToolStripMenuItem.Name = "nodesToolStripMenuItem";
            this.nodesToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.nodesToolStripMenuItem.Text = "Nodes";
            this.nodesToolStripMenuItem.Click += new System.EventHandler(this.nodesToolStripMenuItem_Click);
            // 
            // beamToolStripMenuItem3
            // 
            this.beamToolStripMenuItem3.Name = "beamToolStripMenuItem3";
            this.beamToolStripMenuItem3.Size = new System.Drawing.Size(108, 22);
            this.beamToolStripMenuItem3.Text = "Beam";
            this.beamToolStripMenuItem3.Click += new System.EventHandler(this.beamToolStripMenuItem3_Click);
            // 
            // stairsToolStripMenuItem2
            // 
            this.stairsToolStripMenuItem2.Name = "stairsToolStripMenuItem2";
            this.stairsToolStripMenuItem2.Size = new System.Drawing.Size(108, 22);
            this.stairsToolStripMenuItem2.Text = "Stairs";
            this.stairsToolStripMenuItem2.Click += new System.EventHandler(this.stairsToolStripMenuItem2_Click);
            // 
            // rotateToolStripMenuItem
            // 
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            this.rotateToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.rotateToolStripMenuItem.Text = "Rotate";
            this.rotateToolStripMenuItem.Click += new System.EventHandler(this.rotateToolStripMenuItem_Click);
            // 
            // insertNodesToolStripMenuItem
            // 
            this.insertNodesToolStripMenuItem.Name = "insertNodesToolStripMenuItem";
            this.insertNodesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.insertNodesToolStripMenuItem.Text = "Insert Nodes";
            this.insertNodesToolStripMenuItem.Click += new System.EventHandler(this.insertNodesToolStripMenuItem_Click);
            // 
            // prepareForATOPToolStripMenuItem
            // 
            this.prepareForATOPToolStripMenuItem.Name = "prepareForATOPToolStripMenuItem";
            this.prepareForATOPToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.prepareForATOPToolStripMenuItem.Text = "Prepare For ATOP / Export";
            this.prepareForATOPToolStripMenuItem.Click += new System.EventHandler(this.prepareForATOPToolStripMenuItem_Click);
            // 
            // dimensionToolStripMenuItem
            // 
            this.dimensionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeToNodeDistanceToolStripMenuItem1,
            this.verticesDistanceToolStripMenuItem});
            this.dimensionToolStripMenuItem.Name = "dimensionToolStripMenuItem";
            this.dimensionToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.dimensionToolStripMenuItem.Text = "Measure";
            // 
            // nodeToNodeDistanceToolStripMenuItem1
            // 
            this.nodeToNodeDistanceToolStripMenuItem1.Name = "nodeToNodeDistanceToolStripMenuItem1";
            this.nodeToNodeDistanceToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            this.nodeToNodeDistanceToolStripMenuItem1.Text = "Node To Node";
            this.nodeToNodeDistanceToolStripMenuItem1.Click += new System.EventHandler(this.nodeToNodeDistanceToolStripMenuItem1_Click);
            // 
            // verticesDistanceToolStripMenuItem
            // 
            this.verticesDistanceToolStripMenuItem.Name = "verticesDistanceToolStripMenuItem";
            this.verticesDistanceToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.verticesDistanceToolStripMenuItem.Text = "Vertices To Vertices";
            this.verticesDistanceToolStripMenuItem.Click += new System.EventHandler(this.verticesDistanceToolStripMenuItem_Click);
            // 
            // view1ToolStripMenuItem
            // 
            this.view1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setCameraToolStripMenuItem,
            this.viewSelectedToolStripMenuItem,
            this.displayWholeStructureToolStripMenuItem,
            this.viewVolumeToolStripMenuItem});
            this.view1ToolStripMenuItem.Name = "view1ToolStripMenuItem";
            this.view1ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.view1ToolStripMenuItem.Text = "View";
            // 
            // setCameraToolStripMenuItem
            // 
            this.setCameraToolStripMenuItem.Name = "setCameraToolStripMenuItem";
            this.setCameraToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.setCameraToolStripMenuItem.Text = "Set Camera";
            this.setCameraToolStripMenuItem.Click += new System.EventHandler(this.setCameraToolStripMenuItem_Click);
            // 
            // viewSelectedToolStripMenuItem
            // 
            this.viewSelectedToolStripMenuItem.Name = "viewSelectedToolStripMenuItem";
            this.viewSelectedToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewSelectedToolStripMenuItem.Text = "View Selected ";
            this.viewSelectedToolStripMenuItem.Click += new System.EventHandler(this.viewSelectedToolStripMenuItem_Click);
            // 
            // displayWholeStructureToolStripMenuItem
            // 
            this.displayWholeStructureToolStripMenuItem.Name = "displayWholeStructureToolStripMenuItem";
            this.displayWholeStructureToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.displayWholeStructureToolStripMenuItem.Text = "Display Whole Structure";
            this.displayWholeStructureToolStripMenuItem.Click += new System.EventHandler(this.displayWholeStructureToolStripMenuItem_Click);
            // 
            // viewVolumeToolStripMenuItem
            // 
            this.viewVolumeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayToolStripMenuItem1,
            this.editToolStripMenuItem1});
            this.viewVolumeToolStripMenuItem.Name = "viewVolumeToolStripMenuItem";
            this.viewVolumeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.viewVolumeToolStripMenuItem.Text = "View Volume";
            // 
            // addToolStripMenuItem1
            // 
            this.addToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeToolStripMenuItem,
            this.lineToolStripMenuItem,
            this.groupToolStripMenuItem1,
            this.plateToolStripMenuItem,
            this.sTAIRCASEToolStripMenuItem1});
            this.addToolStripMenuItem1.Name = "addToolStripMenuItem1";
            this.addToolStripMenuItem1.Size = new System.Drawing.Size(71, 20);
            this.addToolStripMenuItem1.Text = "Geometry";
            // 
            // nodeToolStripMenuItem
            // 
            this.nodeToolStripMenuItem.Name = "nodeToolStripMenuItem";
            this.nodeToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.nodeToolStripMenuItem.Text = "Node";
            this.nodeToolStripMenuItem.Click += new System.EventHandler(this.nodeToolStripMenuItem_Click);
            // 
            // lineToolStripMenuItem
            // 
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.lineToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.lineToolStripMenuItem.Text = "Beam";
            this.lineToolStripMenuItem.Click += new System.EventHandler(this.lineToolStripMenuItem_Click);
            // 
            // groupToolStripMenuItem1
            // 
            this.groupToolStripMenuItem1.Name = "groupToolStripMenuItem1";
            this.groupToolStripMenuItem1.Size = new System.Drawing.Size(120, 22);
            this.groupToolStripMenuItem1.Text = "Group";
            this.groupToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem1_Click);
            // 
            // plateToolStripMenuItem
            // 
            this.plateToolStripMenuItem.Name = "plateToolStripMenuItem";
            this.plateToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.plateToolStripMenuItem.Text = "Plate";
            this.plateToolStripMenuItem.Click += new System.EventHandler(this.plateToolStripMenuItem_Click);
            // 
            // sTAIRCASEToolStripMenuItem1
            // 
            this.sTAIRCASEToolStripMenuItem1.Name = "sTAIRCASEToolStripMenuItem1";
            this.sTAIRCASEToolStripMenuItem1.Size = new System.Drawing.Size(120, 22);
            this.sTAIRCASEToolStripMenuItem1.Text = "Staircase";
            this.sTAIRCASEToolStripMenuItem1.Click += new System.EventHandler(this.sTAIRCASEToolStripMenuItem1_Click);
            // 
            // displayToolStripMenuItem
            // 
            this.displayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeNumberToolStripMenuItem1,
            this.beamNumberToolStripMenuItem1,
            this.displayBeamEndsToolStripMenuItem,
            this.beamReleasesToolStripMenuItem,
            this.beamBetaDisplayToolStripMenuItem,
            this.beamOffsetsToolStripMenuItem,
            this.iFCStatusToolStripMenuItem,
            this.displaySelectedItemDataToolStripMenuItem,
            this.nodeDataToolStripMenuItem,
            this.beamDataToolStripMenuItem,
            this.plateDataTableToolStripMenuItem});
            this.displayToolStripMenuItem.Name = "displayToolStripMenuItem";
            this.displayToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.displayToolStripMenuItem.Text = "Display";
            // 
            // nodeNumberToolStripMenuItem1
            // 
            this.nodeNumberToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem2,
            this.hideToolStripMenuItem2});
            this.nodeNumberToolStripMenuItem1.Name = "nodeNumberToolStripMenuItem1";
            this.nodeNumberToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.nodeNumberToolStripMenuItem1.Text = "Node Number";
            // 
            // showToolStripMenuItem2
            // 
            this.showToolStripMenuItem2.Name = "showToolStripMenuItem2";
            this.showToolStripMenuItem2.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem2.Text = "Show";
            this.showToolStripMenuItem2.Click += new System.EventHandler(this.showToolStripMenuItem2_Click);
            // 
            // hideToolStripMenuItem2
            // 
            this.hideToolStripMenuItem2.Name = "hideToolStripMenuItem2";
            this.hideToolStripMenuItem2.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem2.Text = "Hide";
            this.hideToolStripMenuItem2.Click += new System.EventHandler(this.hideToolStripMenuItem2_Click);
            // 
            // beamNumberToolStripMenuItem1
            // 
            this.beamNumberToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem3,
            this.hideToolStripMenuItem3});
            this.beamNumberToolStripMenuItem1.Name = "beamNumberToolStripMenuItem1";
            this.beamNumberToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.beamNumberToolStripMenuItem1.Text = "Beam Number";
            // 
            // showToolStripMenuItem3
            // 
            this.showToolStripMenuItem3.Name = "showToolStripMenuItem3";
            this.showToolStripMenuItem3.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem3.Text = "Show";
            this.showToolStripMenuItem3.Click += new System.EventHandler(this.showToolStripMenuItem3_Click);
            // 
            // hideToolStripMenuItem3
            // 
            this.hideToolStripMenuItem3.Name = "hideToolStripMenuItem3";
            this.hideToolStripMenuItem3.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem3.Text = "Hide";
            this.hideToolStripMenuItem3.Click += new System.EventHandler(this.hideToolStripMenuItem3_Click);
            // 
            // displayBeamEndsToolStripMenuItem
            // 
            this.displayBeamEndsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.hideToolStripMenuItem});
            this.displayBeamEndsToolStripMenuItem.Name = "displayBeamEndsToolStripMenuItem";
            this.displayBeamEndsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.displayBeamEndsToolStripMenuItem.Text = "Display Beam Ends";
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // beamReleasesToolStripMenuItem
            // 
            this.beamReleasesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem4,
            this.hideToolStripMenuItem1});
            this.beamReleasesToolStripMenuItem.Name = "beamReleasesToolStripMenuItem";
            this.beamReleasesToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.beamReleasesToolStripMenuItem.Text = "Beam Releases";
            // 
            // showToolStripMenuItem4
            // 
            this.showToolStripMenuItem4.Name = "showToolStripMenuItem4";
            this.showToolStripMenuItem4.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem4.Text = "Show";
            this.showToolStripMenuItem4.Click += new System.EventHandler(this.showToolStripMenuItem4_Click);
            // 
            // hideToolStripMenuItem1
            // 
            this.hideToolStripMenuItem1.Name = "hideToolStripMenuItem1";
            this.hideToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem1.Text = "Hide";
            this.hideToolStripMenuItem1.Click += new System.EventHandler(this.hideToolStripMenuItem1_Click);
            // 
            // beamBetaDisplayToolStripMenuItem
            // 
            this.beamBetaDisplayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem1,
            this.hodeToolStripMenuItem});
            this.beamBetaDisplayToolStripMenuItem.Name = "beamBetaDisplayToolStripMenuItem";
            this.beamBetaDisplayToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.beamBetaDisplayToolStripMenuItem.Text = "Beam Beta";
            // 
            // showToolStripMenuItem1
            // 
            this.showToolStripMenuItem1.Name = "showToolStripMenuItem1";
            this.showToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem1.Text = "Show";
            this.showToolStripMenuItem1.Click += new System.EventHandler(this.showToolStripMenuItem1_Click);
            // 
            // hodeToolStripMenuItem
            // 
            this.hodeToolStripMenuItem.Name = "hodeToolStripMenuItem";
            this.hodeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.hodeToolStripMenuItem.Text = "Hide";
            this.hodeToolStripMenuItem.Click += new System.EventHandler(this.hodeToolStripMenuItem_Click);
            // 
            // beamOffsetsToolStripMenuItem
            // 
            this.beamOffsetsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem6,
            this.hideToolStripMenuItem5});
            this.beamOffsetsToolStripMenuItem.Name = "beamOffsetsToolStripMenuItem";
            this.beamOffsetsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.beamOffsetsToolStripMenuItem.Text = "Beam Offsets";
            // 
            // showToolStripMenuItem6
            // 
            this.showToolStripMenuItem6.Name = "showToolStripMenuItem6";
            this.showToolStripMenuItem6.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem6.Text = "Show";
            this.showToolStripMenuItem6.Click += new System.EventHandler(this.showToolStripMenuItem6_Click);
            // 
            // hideToolStripMenuItem5
            // 
            this.hideToolStripMenuItem5.Name = "hideToolStripMenuItem5";
            this.hideToolStripMenuItem5.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem5.Text = "Hide";
            this.hideToolStripMenuItem5.Click += new System.EventHandler(this.hideToolStripMenuItem5_Click);
            // 
            // iFCStatusToolStripMenuItem
            // 
            this.iFCStatusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem5,
            this.hideToolStripMenuItem4});
            this.iFCStatusToolStripMenuItem.Name = "iFCStatusToolStripMenuItem";
            this.iFCStatusToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.iFCStatusToolStripMenuItem.Text = "IFC Status";
            // 
            // showToolStripMenuItem5
            // 
            this.showToolStripMenuItem5.Name = "showToolStripMenuItem5";
            this.showToolStripMenuItem5.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem5.Text = "Show";
            this.showToolStripMenuItem5.Click += new System.EventHandler(this.showToolStripMenuItem5_Click);
            // 
            // hideToolStripMenuItem4
            // 
            this.hideToolStripMenuItem4.Name = "hideToolStripMenuItem4";
            this.hideToolStripMenuItem4.Size = new System.Drawing.Size(103, 22);
            this.hideToolStripMenuItem4.Text = "Hide";
            this.hideToolStripMenuItem4.Click += new System.EventHandler(this.hideToolStripMenuItem4_Click);
            // 
            // displaySelectedItemDataToolStripMenuItem
            // 
            this.displaySelectedItemDataToolStripMenuItem.Name = "displaySelectedItemDataToolStripMenuItem";
            this.displaySelectedItemDataToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.displaySelectedItemDataToolStripMenuItem.Text = "Selected Item Table";
            this.displaySelectedItemDataToolStripMenuItem.Click += new System.EventHandler(this.displaySelectedItemDataToolStripMenuItem_Click);
            // 
            // nodeDataToolStripMenuItem
            // 
            this.nodeDataToolStripMenuItem.Name = "nodeDataToolStripMenuItem";
            this.nodeDataToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.nodeDataToolStripMenuItem.Text = "Node Data Table";
            this.nodeDataToolStripMenuItem.Click += new System.EventHandler(this.nodeDataToolStripMenuItem_Click);
            // 
            // beamDataToolStripMenuItem
            // 
            this.beamDataToolStripMenuItem.Name = "beamDataToolStripMenuItem";
            this.beamDataToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.beamDataToolStripMenuItem.Text = "Beam Data Table";
            this.beamDataToolStripMenuItem.Click += new System.EventHandler(this.beamDataToolStripMenuItem_Click);
            // 
            // plateDataTableToolStripMenuItem
            // 
            this.plateDataTableToolStripMenuItem.Name = "plateDataTableToolStripMenuItem";
            this.plateDataTableToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.plateDataTableToolStripMenuItem.Text = "Plate Data Table";
            this.plateDataTableToolStripMenuItem.Click += new System.EventHandler(this.plateDataTableToolStripMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeToolStripMenuItem2,
            this.beamToolStripMenuItem1,
            this.stairsToolStripMenuItem,
            this.verticesToolStripMenuItem,
            this.unselectVerticesToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // nodeToolStripMenuItem2
            // 
            this.nodeToolStripMenuItem2.Name = "nodeToolStripMenuItem2";
            this.nodeToolStripMenuItem2.Size = new System.Drawing.Size(162, 22);
            this.nodeToolStripMenuItem2.Text = "Node";
            this.nodeToolStripMenuItem2.Click += new System.EventHandler(this.nodeToolStripMenuItem2_Click);
            // 
            // beamToolStripMenuItem1
            // 
            this.beamToolStripMenuItem1.Name = "beamToolStripMenuItem1";
            this.beamToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.beamToolStripMenuItem1.Text = "Beam";
            this.beamToolStripMenuItem1.Click += new System.EventHandler(this.beamToolStripMenuItem1_Click);
            // 
            // stairsToolStripMenuItem
            // 
            this.stairsToolStripMenuItem.Name = "stairsToolStripMenuItem";
            this.stairsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.stairsToolStripMenuItem.Text = "Stairs";
            this.stairsToolStripMenuItem.Click += new System.EventHandler(this.stairsToolStripMenuItem_Click);
            // 
            // verticesToolStripMenuItem
            // 
            this.verticesToolStripMenuItem.Name = "verticesToolStripMenuItem";
            this.verticesToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.verticesToolStripMenuItem.Text = "Vertices";
            this.verticesToolStripMenuItem.Click += new System.EventHandler(this.verticesToolStripMenuItem_Click);
            // 
            // unselectVerticesToolStripMenuItem
            // 
            this.unselectVerticesToolStripMenuItem.Name = "unselectVerticesToolStripMenuItem";
            this.unselectVerticesToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.unselectVerticesToolStripMenuItem.Text = "Unselect Vertices";
            this.unselectVerticesToolStripMenuItem.Click += new System.EventHandler(this.unselectVerticesToolStripMenuItem_Click);
            // 
            // lblscreen
            // 
            this.lblscreen.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblscreen.AutoSize = true;
            this.lblscreen.Location = new System.Drawing.Point(1317, 52);
            this.lblscreen.Name = "lblscreen";
            this.lblscreen.Size = new System.Drawing.Size(51, 13);
            this.lblscreen.TabIndex = 3;
            this.lblscreen.Text = "SCREEN";
            // 
            // lblworld
            // 
            this.lblworld.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblworld.AutoSize = true;
            this.lblworld.Location = new System.Drawing.Point(1317, 75);
            this.lblworld.Name = "lblworld";
            this.lblworld.Size = new System.Drawing.Size(48, 13);
            this.lblworld.TabIndex = 4;
            this.lblworld.Text = "WORLD";
            // 
            // lblX
            // 
            this.lblX.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(1393, 27);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(14, 13);
            this.lblX.TabIndex = 5;
            this.lblX.Text = "X";
            // 
            // lblY
            // 
            this.lblY.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(1458, 27);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(14, 13);
            this.lblY.TabIndex = 6;
            this.lblY.Text = "Y";
            // 
            // lblZ
            // 
            this.lblZ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblZ.AutoSize = true;
            this.lblZ.Location = new System.Drawing.Point(1518, 27);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(14, 13);
            this.lblZ.TabIndex = 7;
            this.lblZ.Text = "Z";
            // 
            // lblScreenX
            // 
            this.lblScreenX.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblScreenX.AutoSize = true;
            this.lblScreenX.Location = new System.Drawing.Point(1382, 57);
            this.lblScreenX.Name = "lblScreenX";
            this.lblScreenX.Size = new System.Drawing.Size(0, 13);
            this.lblScreenX.TabIndex = 8;
            // 
            // lblScreenY
            // 
            this.lblScreenY.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblScreenY.AutoSize = true;
            this.lblScreenY.Location = new System.Drawing.Point(1447, 57);
            this.lblScreenY.Name = "lblScreenY";
            this.lblScreenY.Size = new System.Drawing.Size(0, 13);
            this.lblScreenY.TabIndex = 9;
            // 
            // lblScreenZ
            // 
            this.lblScreenZ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblScreenZ.AutoSize = true;
            this.lblScreenZ.Location = new System.Drawing.Point(1508, 57);
            this.lblScreenZ.Name = "lblScreenZ";
            this.lblScreenZ.Size = new System.Drawing.Size(0, 13);
            this.lblScreenZ.TabIndex = 10;
            // 
            // lblWorldX
            // 
            this.lblWorldX.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWorldX.AutoSize = true;
            this.lblWorldX.Location = new System.Drawing.Point(1382, 85);
            this.lblWorldX.Name = "lblWorldX";
            this.lblWorldX.Size = new System.Drawing.Size(0, 13);
            this.lblWorldX.TabIndex = 11;
            // 
            // lblWorldY
            // 
            this.lblWorldY.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWorldY.AutoSize = true;
            this.lblWorldY.Location = new System.Drawing.Point(1447, 85);
            this.lblWorldY.Name = "lblWorldY";
            this.lblWorldY.Size = new System.Drawing.Size(0, 13);
            this.lblWorldY.TabIndex = 12;
            // 
            // lblWorldZ
            // 
            this.lblWorldZ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWorldZ.AutoSize = true;
            this.lblWorldZ.Location = new System.Drawing.Point(1508, 85);
            this.lblWorldZ.Name = "lblWorldZ";
            this.lblWorldZ.Size = new System.Drawing.Size(0, 13);
            this.lblWorldZ.TabIndex = 13;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(1189, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 13);
            this.label17.TabIndex = 42;
            this.label17.Text = "SELECT VIEW";
            // 
            // ViewSelector
            // 
            this.ViewSelector.FormattingEnabled = true;
            this.ViewSelector.Location = new System.Drawing.Point(1192, 49);
            this.ViewSelector.Name = "ViewSelector";
            this.ViewSelector.Size = new System.Drawing.Size(87, 21);
            this.ViewSelector.TabIndex = 59;
            this.ViewSelector.SelectedIndexChanged += new System.EventHandler(this.ViewSelector_SelectedIndexChanged);
            // 
            // displayToolStripMenuItem1
            // 
            this.displayToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onToolStripMenuItem,
            this.offToolStripMenuItem});
            this.displayToolStripMenuItem1.Name = "displayToolStripMenuItem1";
            this.displayToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.displayToolStripMenuItem1.Text = "Display";
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.editToolStripMenuItem1.Text = "Edit";
            this.editToolStripMenuItem1.Click += new System.EventHandler(this.editToolStripMenuItem1_Click);
            // 
            // onToolStripMenuItem
            // 
            this.onToolStripMenuItem.Name = "onToolStripMenuItem";
            this.onToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.onToolStripMenuItem.Text = "On";
            this.onToolStripMenuItem.Click += new System.EventHandler(this.onToolStripMenuItem_Click_1);
            // 
            // offToolStripMenuItem
            // 
            this.offToolStripMenuItem.Name = "offToolStripMenuItem";
            this.offToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.offToolStripMenuItem.Text = "Off";
            this.offToolStripMenuItem.Click += new System.EventHandler(this.offToolStripMenuItem_Click_1);
            // 
            // Form101
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1584, 116);
            this.Controls.Add(this.ViewSelector);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lblWorldZ);
            this.Controls.Add(this.lblWorldY);
            this.Controls.Add(this.lblWorldX);
            this.Controls.Add(this.lblScreenZ);
            this.Controls.Add(this.lblScreenY);
            this.Controls.Add(this.lblScreenX);
            this.Controls.Add(this.lblZ);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblworld);
            this.Controls.Add(this.lblscreen);
            this.Controls.Add(this.menuStrip1);
            this.Name = "Form101";
            this.Text = "Form101";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form101_FormClosed);
            this.Load += new System.EventHandler(this.Form101_Load);
            this.Resize += new System.EventHandler(this.Form101_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem view1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem beamToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodeNumberToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem beamNumberToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem beamToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nodeDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beamDataToolStripMenuItem;
        private System.Windows.Forms.Label lblscreen;
        private System.Windows.Forms.Label lblworld;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblZ;
        private System.Windows.Forms.Label lblScreenX;
        private System.Windows.Forms.Label lblScreenY;
        private System.Windows.Forms.Label lblScreenZ;
        public System.Windows.Forms.Label lblWorldX;
        public System.Windows.Forms.Label lblWorldY;
        public System.Windows.Forms.Label lblWorldZ;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem beamToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayBeamEndsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displaySelectedItemDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beamToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem beamBetaDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IFCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editorFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beamReleasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayWholeStructureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beamOffsetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aTOPFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertNodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plateDataTableToolStripMenuItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox ViewSelector;
        private System.Windows.Forms.ToolStripMenuItem xLSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prepareForATOPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sTAIRCASEToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem stairsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stairsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem stairsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem iFCToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dimensionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodeToNodeDistanceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem verticesDistanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectVerticesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewVolumeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFCStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem onToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem1;
    }
}
