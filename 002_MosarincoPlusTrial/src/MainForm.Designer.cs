namespace MosarincoPlus
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.outputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repeatCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.skipFramesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plus10framesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minus10framesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.plus100FramesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minus100FramesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skipNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prevNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prevLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllLayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.layerSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.halfSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doubleSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layerPropertyGroup = new System.Windows.Forms.GroupBox();
            this.mosaicSizeNum = new System.Windows.Forms.NumericUpDown();
            this.interpolationLabel = new System.Windows.Forms.Label();
            this.interpolationCombo = new System.Windows.Forms.ComboBox();
            this.checkZeroLoop = new System.Windows.Forms.CheckBox();
            this.layerNoNum = new System.Windows.Forms.Label();
            this.nextLayerButton = new System.Windows.Forms.Button();
            this.prevLayerButton = new System.Windows.Forms.Button();
            this.mosaicSizeLabel = new System.Windows.Forms.Label();
            this.layerNoLabel = new System.Windows.Forms.Label();
            this.nodePropertyGroup = new System.Windows.Forms.GroupBox();
            this.frameNum = new System.Windows.Forms.Label();
            this.nextNodeButton = new System.Windows.Forms.Button();
            this.prevNodeButton = new System.Windows.Forms.Button();
            this.frameLabel = new System.Windows.Forms.Label();
            this.frameNumeric = new System.Windows.Forms.NumericUpDown();
            this.frameBar = new System.Windows.Forms.TrackBar();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.outputGroup = new System.Windows.Forms.GroupBox();
            this.formatTypeCombo = new System.Windows.Forms.ComboBox();
            this.formatTypeLabel = new System.Windows.Forms.Label();
            this.verticesNum = new System.Windows.Forms.Label();
            this.verticesLabel = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.layerPropertyGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mosaicSizeNum)).BeginInit();
            this.nodePropertyGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frameNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameBar)).BeginInit();
            this.outputGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.layerToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(484, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.openProjectToolStripMenuItem,
            this.closeProjectToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveProjectToolStripMenuItem,
            this.saveAsProjectToolStripMenuItem,
            this.toolStripMenuItem3,
            this.outputToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitApplicationToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.newProjectToolStripMenuItem.Text = "&New";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectNToolStripMenuItem_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openProjectToolStripMenuItem.Text = "&Open";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.closeProjectToolStripMenuItem.Text = "&Close";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveProjectToolStripMenuItem.Text = "&Save";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // saveAsProjectToolStripMenuItem
            // 
            this.saveAsProjectToolStripMenuItem.Name = "saveAsProjectToolStripMenuItem";
            this.saveAsProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.saveAsProjectToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveAsProjectToolStripMenuItem.Text = "Save &As";
            this.saveAsProjectToolStripMenuItem.Click += new System.EventHandler(this.saveAsProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(178, 6);
            // 
            // outputToolStripMenuItem
            // 
            this.outputToolStripMenuItem.Name = "outputToolStripMenuItem";
            this.outputToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.outputToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.outputToolStripMenuItem.Text = "Out&put";
            this.outputToolStripMenuItem.Click += new System.EventHandler(this.outputToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(178, 6);
            // 
            // exitApplicationToolStripMenuItem
            // 
            this.exitApplicationToolStripMenuItem.Name = "exitApplicationToolStripMenuItem";
            this.exitApplicationToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exitApplicationToolStripMenuItem.Text = "E&xit";
            this.exitApplicationToolStripMenuItem.Click += new System.EventHandler(this.exitApplicationToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutNodeToolStripMenuItem,
            this.copyNodeToolStripMenuItem,
            this.pasteNodeToolStripMenuItem,
            this.repeatCopyToolStripMenuItem,
            this.toolStripMenuItem10,
            this.deleteNodeToolStripMenuItem,
            this.toolStripMenuItem8,
            this.skipFramesToolStripMenuItem,
            this.skipNodeToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // cutNodeToolStripMenuItem
            // 
            this.cutNodeToolStripMenuItem.Name = "cutNodeToolStripMenuItem";
            this.cutNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.cutNodeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cutNodeToolStripMenuItem.Text = "Cu&t Node";
            this.cutNodeToolStripMenuItem.Click += new System.EventHandler(this.cutNodeToolStripMenuItem_Click);
            // 
            // copyNodeToolStripMenuItem
            // 
            this.copyNodeToolStripMenuItem.Name = "copyNodeToolStripMenuItem";
            this.copyNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.copyNodeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyNodeToolStripMenuItem.Text = "&Copy Node";
            this.copyNodeToolStripMenuItem.Click += new System.EventHandler(this.copyNodeToolStripMenuItem_Click);
            // 
            // pasteNodeToolStripMenuItem
            // 
            this.pasteNodeToolStripMenuItem.Name = "pasteNodeToolStripMenuItem";
            this.pasteNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.pasteNodeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteNodeToolStripMenuItem.Text = "&Paste Node";
            this.pasteNodeToolStripMenuItem.Click += new System.EventHandler(this.pasteNodeToolStripMenuItem_Click);
            // 
            // repeatCopyToolStripMenuItem
            // 
            this.repeatCopyToolStripMenuItem.Name = "repeatCopyToolStripMenuItem";
            this.repeatCopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.repeatCopyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.repeatCopyToolStripMenuItem.Text = "&Repeat Copy";
            this.repeatCopyToolStripMenuItem.Click += new System.EventHandler(this.repeatCopyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(177, 6);
            // 
            // deleteNodeToolStripMenuItem
            // 
            this.deleteNodeToolStripMenuItem.Name = "deleteNodeToolStripMenuItem";
            this.deleteNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.deleteNodeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteNodeToolStripMenuItem.Text = "&Delete Node";
            this.deleteNodeToolStripMenuItem.Click += new System.EventHandler(this.deleteNodeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(177, 6);
            // 
            // skipFramesToolStripMenuItem
            // 
            this.skipFramesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plus10framesToolStripMenuItem,
            this.minus10framesToolStripMenuItem,
            this.toolStripMenuItem6,
            this.plus100FramesToolStripMenuItem,
            this.minus100FramesToolStripMenuItem});
            this.skipFramesToolStripMenuItem.Name = "skipFramesToolStripMenuItem";
            this.skipFramesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.skipFramesToolStripMenuItem.Text = "Skip &Frame";
            // 
            // plus10framesToolStripMenuItem
            // 
            this.plus10framesToolStripMenuItem.Name = "plus10framesToolStripMenuItem";
            this.plus10framesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.plus10framesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.plus10framesToolStripMenuItem.Text = "+10 Frames";
            this.plus10framesToolStripMenuItem.Click += new System.EventHandler(this.plus10framesToolStripMenuItem_Click);
            // 
            // minus10framesToolStripMenuItem
            // 
            this.minus10framesToolStripMenuItem.Name = "minus10framesToolStripMenuItem";
            this.minus10framesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.minus10framesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.minus10framesToolStripMenuItem.Text = "-10 Frames";
            this.minus10framesToolStripMenuItem.Click += new System.EventHandler(this.minus10framesToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(222, 6);
            // 
            // plus100FramesToolStripMenuItem
            // 
            this.plus100FramesToolStripMenuItem.Name = "plus100FramesToolStripMenuItem";
            this.plus100FramesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.plus100FramesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.plus100FramesToolStripMenuItem.Text = "+100 Frames";
            this.plus100FramesToolStripMenuItem.Click += new System.EventHandler(this.plus100FramesToolStripMenuItem2_Click);
            // 
            // minus100FramesToolStripMenuItem
            // 
            this.minus100FramesToolStripMenuItem.Name = "minus100FramesToolStripMenuItem";
            this.minus100FramesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.minus100FramesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.minus100FramesToolStripMenuItem.Text = "-100 Frames";
            this.minus100FramesToolStripMenuItem.Click += new System.EventHandler(this.minus100FramesToolStripMenuItem3_Click);
            // 
            // skipNodeToolStripMenuItem
            // 
            this.skipNodeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nextNodeToolStripMenuItem,
            this.prevNodeToolStripMenuItem});
            this.skipNodeToolStripMenuItem.Name = "skipNodeToolStripMenuItem";
            this.skipNodeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.skipNodeToolStripMenuItem.Text = "Skip &Node";
            // 
            // nextNodeToolStripMenuItem
            // 
            this.nextNodeToolStripMenuItem.Name = "nextNodeToolStripMenuItem";
            this.nextNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Control)));
            this.nextNodeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.nextNodeToolStripMenuItem.Text = "Next Node";
            this.nextNodeToolStripMenuItem.Click += new System.EventHandler(this.nextNodeToolStripMenuItem_Click);
            // 
            // prevNodeToolStripMenuItem
            // 
            this.prevNodeToolStripMenuItem.Name = "prevNodeToolStripMenuItem";
            this.prevNodeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.prevNodeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.prevNodeToolStripMenuItem.Text = "Prev Node";
            this.prevNodeToolStripMenuItem.Click += new System.EventHandler(this.prevNodeToolStripMenuItem_Click);
            // 
            // layerToolStripMenuItem
            // 
            this.layerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewLayerToolStripMenuItem,
            this.changeLayerToolStripMenuItem,
            this.showAllLayersToolStripMenuItem,
            this.toolStripMenuItem7,
            this.deleteLayerToolStripMenuItem,
            this.toolStripMenuItem9,
            this.layerSortToolStripMenuItem});
            this.layerToolStripMenuItem.Name = "layerToolStripMenuItem";
            this.layerToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.layerToolStripMenuItem.Text = "&Layer";
            // 
            // createNewLayerToolStripMenuItem
            // 
            this.createNewLayerToolStripMenuItem.Name = "createNewLayerToolStripMenuItem";
            this.createNewLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt)));
            this.createNewLayerToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.createNewLayerToolStripMenuItem.Text = "&Create New Layer";
            this.createNewLayerToolStripMenuItem.Click += new System.EventHandler(this.createNewLayerToolStripMenuItem_Click);
            // 
            // changeLayerToolStripMenuItem
            // 
            this.changeLayerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prevLayerToolStripMenuItem,
            this.nextLayerToolStripMenuItem});
            this.changeLayerToolStripMenuItem.Name = "changeLayerToolStripMenuItem";
            this.changeLayerToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.changeLayerToolStripMenuItem.Text = "Change &Layer";
            // 
            // prevLayerToolStripMenuItem
            // 
            this.prevLayerToolStripMenuItem.Name = "prevLayerToolStripMenuItem";
            this.prevLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
             | System.Windows.Forms.Keys.Alt)));
            this.prevLayerToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.prevLayerToolStripMenuItem.Text = "&Prev Layer";
            this.prevLayerToolStripMenuItem.Click += new System.EventHandler(this.prevLayerToolStripMenuItem_Click);
            // 
            // nextLayerToolStripMenuItem
            // 
            this.nextLayerToolStripMenuItem.Name = "nextLayerToolStripMenuItem";
            this.nextLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
             | System.Windows.Forms.Keys.Space)
             | System.Windows.Forms.Keys.Alt)));
            this.nextLayerToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.nextLayerToolStripMenuItem.Text = "&Next Layer";
            this.nextLayerToolStripMenuItem.Click += new System.EventHandler(this.nextLayerToolStripMenuItem_Click);
            // 
            // showAllLayersToolStripMenuItem
            // 
            this.showAllLayersToolStripMenuItem.CheckOnClick = true;
            this.showAllLayersToolStripMenuItem.Name = "showAllLayersToolStripMenuItem";
            this.showAllLayersToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt)));
            this.showAllLayersToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.showAllLayersToolStripMenuItem.Text = "Show &All Layers";
            this.showAllLayersToolStripMenuItem.Click += new System.EventHandler(this.showAllLayersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(221, 6);
            // 
            // deleteLayerToolStripMenuItem
            // 
            this.deleteLayerToolStripMenuItem.Name = "deleteLayerToolStripMenuItem";
            this.deleteLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.deleteLayerToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.deleteLayerToolStripMenuItem.Text = "&Delete Layer";
            this.deleteLayerToolStripMenuItem.Click += new System.EventHandler(this.deleteLayerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(221, 6);
            // 
            // layerSortToolStripMenuItem
            // 
            this.layerSortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downLayerToolStripMenuItem,
            this.upLayerToolStripMenuItem});
            this.layerSortToolStripMenuItem.Name = "layerSortToolStripMenuItem";
            this.layerSortToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.layerSortToolStripMenuItem.Text = "&Sort Layer";
            // 
            // downLayerToolStripMenuItem
            // 
            this.downLayerToolStripMenuItem.Name = "downLayerToolStripMenuItem";
            this.downLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt)));
            this.downLayerToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.downLayerToolStripMenuItem.Text = "&Down Layer";
            this.downLayerToolStripMenuItem.Click += new System.EventHandler(this.downLayerToolStripMenuItem1_Click);
            // 
            // upLayerToolStripMenuItem
            // 
            this.upLayerToolStripMenuItem.Name = "upLayerToolStripMenuItem";
            this.upLayerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt)));
            this.upLayerToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.upLayerToolStripMenuItem.Text = "&Up Layer";
            this.upLayerToolStripMenuItem.Click += new System.EventHandler(this.upLayerToolStripMenuItem1_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPreviewToolStripMenuItem,
            this.scaleToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // showPreviewToolStripMenuItem
            // 
            this.showPreviewToolStripMenuItem.CheckOnClick = true;
            this.showPreviewToolStripMenuItem.Name = "showPreviewToolStripMenuItem";
            this.showPreviewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt)));
            this.showPreviewToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.showPreviewToolStripMenuItem.Text = "Show &Preview";
            this.showPreviewToolStripMenuItem.Click += new System.EventHandler(this.showPreviewToolStripMenuItem_Click);
            // 
            // scaleToolStripMenuItem
            // 
            this.scaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.realSizeToolStripMenuItem,
            this.toolStripMenuItem4,
            this.halfSizeToolStripMenuItem,
            this.doubleSizeToolStripMenuItem});
            this.scaleToolStripMenuItem.Name = "scaleToolStripMenuItem";
            this.scaleToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.scaleToolStripMenuItem.Text = "Scale";
            // 
            // realSizeToolStripMenuItem
            // 
            this.realSizeToolStripMenuItem.Name = "realSizeToolStripMenuItem";
            this.realSizeToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.realSizeToolStripMenuItem.Text = "Real Size";
            this.realSizeToolStripMenuItem.Click += new System.EventHandler(this.realSizeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(126, 6);
            // 
            // halfSizeToolStripMenuItem
            // 
            this.halfSizeToolStripMenuItem.Name = "halfSizeToolStripMenuItem";
            this.halfSizeToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.halfSizeToolStripMenuItem.Text = "Half Size";
            this.halfSizeToolStripMenuItem.Click += new System.EventHandler(this.halfSizeToolStripMenuItem_Click);
            // 
            // doubleSizeToolStripMenuItem
            // 
            this.doubleSizeToolStripMenuItem.Name = "doubleSizeToolStripMenuItem";
            this.doubleSizeToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.doubleSizeToolStripMenuItem.Text = "Double Size";
            this.doubleSizeToolStripMenuItem.Click += new System.EventHandler(this.doubleSizeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // layerPropertyGroup
            // 
            this.layerPropertyGroup.Controls.Add(this.mosaicSizeNum);
            this.layerPropertyGroup.Controls.Add(this.interpolationLabel);
            this.layerPropertyGroup.Controls.Add(this.interpolationCombo);
            this.layerPropertyGroup.Controls.Add(this.checkZeroLoop);
            this.layerPropertyGroup.Controls.Add(this.layerNoNum);
            this.layerPropertyGroup.Controls.Add(this.nextLayerButton);
            this.layerPropertyGroup.Controls.Add(this.prevLayerButton);
            this.layerPropertyGroup.Controls.Add(this.mosaicSizeLabel);
            this.layerPropertyGroup.Controls.Add(this.layerNoLabel);
            this.layerPropertyGroup.Location = new System.Drawing.Point(0, 27);
            this.layerPropertyGroup.Name = "layerPropertyGroup";
            this.layerPropertyGroup.Size = new System.Drawing.Size(180, 152);
            this.layerPropertyGroup.TabIndex = 1;
            this.layerPropertyGroup.TabStop = false;
            this.layerPropertyGroup.Text = "Layer Property";
            // 
            // mosaicSizeNum
            // 
            this.mosaicSizeNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.mosaicSizeNum.Location = new System.Drawing.Point(97, 42);
            this.mosaicSizeNum.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.mosaicSizeNum.Name = "mosaicSizeNum";
            this.mosaicSizeNum.Size = new System.Drawing.Size(70, 19);
            this.mosaicSizeNum.TabIndex = 0;
            this.mosaicSizeNum.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.mosaicSizeNum.ValueChanged += new System.EventHandler(this.mosaicSizeNum_ValueChanged);
            // 
            // interpolationLabel
            // 
            this.interpolationLabel.AutoSize = true;
            this.interpolationLabel.Location = new System.Drawing.Point(7, 70);
            this.interpolationLabel.Name = "interpolationLabel";
            this.interpolationLabel.Size = new System.Drawing.Size(68, 12);
            this.interpolationLabel.TabIndex = 13;
            this.interpolationLabel.Text = "Interpolation";
            // 
            // interpolationCombo
            // 
            this.interpolationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interpolationCombo.Items.AddRange(new object[] {
            "Flat",
            "Liner",
            "Smooth"});
            this.interpolationCombo.Location = new System.Drawing.Point(98, 67);
            this.interpolationCombo.Name = "interpolationCombo";
            this.interpolationCombo.Size = new System.Drawing.Size(69, 20);
            this.interpolationCombo.TabIndex = 2;
            this.interpolationCombo.SelectedIndexChanged += new System.EventHandler(this.interpolationCombo_SelectedIndexChanged);
            // 
            // checkZeroLoop
            // 
            this.checkZeroLoop.AutoSize = true;
            this.checkZeroLoop.Location = new System.Drawing.Point(9, 94);
            this.checkZeroLoop.Name = "checkZeroLoop";
            this.checkZeroLoop.Size = new System.Drawing.Size(72, 16);
            this.checkZeroLoop.TabIndex = 3;
            this.checkZeroLoop.Text = "Zero loop";
            this.checkZeroLoop.UseVisualStyleBackColor = true;
            this.checkZeroLoop.CheckedChanged += new System.EventHandler(this.checkZeroLoop_CheckedChanged);
            // 
            // layerNoNum
            // 
            this.layerNoNum.Location = new System.Drawing.Point(96, 19);
            this.layerNoNum.Name = "layerNoNum";
            this.layerNoNum.Size = new System.Drawing.Size(72, 12);
            this.layerNoNum.TabIndex = 8;
            this.layerNoNum.Text = "Layer No.";
            // 
            // nextLayerButton
            // 
            this.nextLayerButton.Location = new System.Drawing.Point(97, 116);
            this.nextLayerButton.Name = "nextLayerButton";
            this.nextLayerButton.Size = new System.Drawing.Size(74, 26);
            this.nextLayerButton.TabIndex = 5;
            this.nextLayerButton.Text = "Next Layer";
            this.nextLayerButton.UseVisualStyleBackColor = true;
            this.nextLayerButton.Click += new System.EventHandler(this.nextLayerButton_Click);
            // 
            // prevLayerButton
            // 
            this.prevLayerButton.Location = new System.Drawing.Point(9, 116);
            this.prevLayerButton.Name = "prevLayerButton";
            this.prevLayerButton.Size = new System.Drawing.Size(74, 26);
            this.prevLayerButton.TabIndex = 4;
            this.prevLayerButton.Text = "Prev Layer";
            this.prevLayerButton.UseVisualStyleBackColor = true;
            this.prevLayerButton.Click += new System.EventHandler(this.prevLayerButton_Click);
            // 
            // mosaicSizeLabel
            // 
            this.mosaicSizeLabel.AutoSize = true;
            this.mosaicSizeLabel.Location = new System.Drawing.Point(6, 44);
            this.mosaicSizeLabel.Name = "mosaicSizeLabel";
            this.mosaicSizeLabel.Size = new System.Drawing.Size(66, 12);
            this.mosaicSizeLabel.TabIndex = 2;
            this.mosaicSizeLabel.Text = "Mosaic Size";
            // 
            // layerNoLabel
            // 
            this.layerNoLabel.AutoSize = true;
            this.layerNoLabel.Location = new System.Drawing.Point(7, 19);
            this.layerNoLabel.Name = "layerNoLabel";
            this.layerNoLabel.Size = new System.Drawing.Size(53, 12);
            this.layerNoLabel.TabIndex = 0;
            this.layerNoLabel.Text = "Layer No.";
            // 
            // nodePropertyGroup
            // 
            this.nodePropertyGroup.Controls.Add(this.verticesNum);
            this.nodePropertyGroup.Controls.Add(this.verticesLabel);
            this.nodePropertyGroup.Controls.Add(this.frameNum);
            this.nodePropertyGroup.Controls.Add(this.nextNodeButton);
            this.nodePropertyGroup.Controls.Add(this.prevNodeButton);
            this.nodePropertyGroup.Controls.Add(this.frameLabel);
            this.nodePropertyGroup.Location = new System.Drawing.Point(0, 185);
            this.nodePropertyGroup.Name = "nodePropertyGroup";
            this.nodePropertyGroup.Size = new System.Drawing.Size(180, 217);
            this.nodePropertyGroup.TabIndex = 2;
            this.nodePropertyGroup.TabStop = false;
            this.nodePropertyGroup.Text = "Node Property";
            // 
            // frameNum
            // 
            this.frameNum.Location = new System.Drawing.Point(96, 25);
            this.frameNum.Name = "frameNum";
            this.frameNum.Size = new System.Drawing.Size(72, 12);
            this.frameNum.TabIndex = 18;
            this.frameNum.Text = "Frame";
            // 
            // nextNodeButton
            // 
            this.nextNodeButton.Location = new System.Drawing.Point(93, 181);
            this.nextNodeButton.Name = "nextNodeButton";
            this.nextNodeButton.Size = new System.Drawing.Size(74, 26);
            this.nextNodeButton.TabIndex = 16;
            this.nextNodeButton.Text = "Next Node";
            this.nextNodeButton.UseVisualStyleBackColor = true;
            this.nextNodeButton.Click += new System.EventHandler(this.nextNodeButton_Click);
            // 
            // prevNodeButton
            // 
            this.prevNodeButton.Location = new System.Drawing.Point(5, 181);
            this.prevNodeButton.Name = "prevNodeButton";
            this.prevNodeButton.Size = new System.Drawing.Size(74, 26);
            this.prevNodeButton.TabIndex = 15;
            this.prevNodeButton.Text = "Prev Node";
            this.prevNodeButton.UseVisualStyleBackColor = true;
            this.prevNodeButton.Click += new System.EventHandler(this.prevNodeButton_Click);
            // 
            // frameLabel
            // 
            this.frameLabel.AutoSize = true;
            this.frameLabel.Location = new System.Drawing.Point(7, 25);
            this.frameLabel.Name = "frameLabel";
            this.frameLabel.Size = new System.Drawing.Size(64, 12);
            this.frameLabel.TabIndex = 10;
            this.frameLabel.Text = "Node frame";
            // 
            // frameNumeric
            // 
            this.frameNumeric.Enabled = false;
            this.frameNumeric.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.frameNumeric.Location = new System.Drawing.Point(186, 27);
            this.frameNumeric.Name = "frameNumeric";
            this.frameNumeric.Size = new System.Drawing.Size(98, 19);
            this.frameNumeric.TabIndex = 20;
            this.frameNumeric.ValueChanged += new System.EventHandler(this.frameNumeric_ValueChanged);
            // 
            // frameBar
            // 
            this.frameBar.Location = new System.Drawing.Point(290, 27);
            this.frameBar.Maximum = 100;
            this.frameBar.Name = "frameBar";
            this.frameBar.Size = new System.Drawing.Size(192, 42);
            this.frameBar.TabIndex = 21;
            this.frameBar.Scroll += new System.EventHandler(this.frameBar_Scroll);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "mosar";
            this.openFileDialog.FileName = "mosarinco.mosar";
            this.openFileDialog.Filter = "Mosarinco project(*.mosar)|*.mosar|All files(*.*)|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "mosar";
            this.saveFileDialog.FileName = "mosarinco.mosar";
            this.saveFileDialog.Filter = "Mosarinco project(*.mosar)|*.mosar|All files(*.*)|*.*";
            // 
            // outputGroup
            // 
            this.outputGroup.Controls.Add(this.formatTypeCombo);
            this.outputGroup.Controls.Add(this.formatTypeLabel);
            this.outputGroup.Location = new System.Drawing.Point(0, 408);
            this.outputGroup.Name = "outputGroup";
            this.outputGroup.Size = new System.Drawing.Size(180, 58);
            this.outputGroup.TabIndex = 22;
            this.outputGroup.TabStop = false;
            this.outputGroup.Text = "Output setting";
            // 
            // formatTypeCombo
            // 
            this.formatTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatTypeCombo.Items.AddRange(new object[] {
            "PNG",
            "BMP",
            "JPG"});
            this.formatTypeCombo.Location = new System.Drawing.Point(97, 22);
            this.formatTypeCombo.Name = "formatTypeCombo";
            this.formatTypeCombo.Size = new System.Drawing.Size(69, 20);
            this.formatTypeCombo.TabIndex = 14;
            // 
            // formatTypeLabel
            // 
            this.formatTypeLabel.AutoSize = true;
            this.formatTypeLabel.Location = new System.Drawing.Point(7, 25);
            this.formatTypeLabel.Name = "formatTypeLabel";
            this.formatTypeLabel.Size = new System.Drawing.Size(41, 12);
            this.formatTypeLabel.TabIndex = 0;
            this.formatTypeLabel.Text = "Format";
            // 
            // verticesNum
            // 
            this.verticesNum.Location = new System.Drawing.Point(96, 56);
            this.verticesNum.Name = "verticesNum";
            this.verticesNum.Size = new System.Drawing.Size(72, 12);
            this.verticesNum.TabIndex = 20;
            this.verticesNum.Text = "vertices";
            // 
            // verticesLabel
            // 
            this.verticesLabel.AutoSize = true;
            this.verticesLabel.Location = new System.Drawing.Point(7, 56);
            this.verticesLabel.Name = "verticesLabel";
            this.verticesLabel.Size = new System.Drawing.Size(48, 12);
            this.verticesLabel.TabIndex = 19;
            this.verticesLabel.Text = "Vertices";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 507);
            this.Controls.Add(this.outputGroup);
            this.Controls.Add(this.frameBar);
            this.Controls.Add(this.frameNumeric);
            this.Controls.Add(this.nodePropertyGroup);
            this.Controls.Add(this.layerPropertyGroup);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Mosarionco";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.layerPropertyGroup.ResumeLayout(false);
            this.layerPropertyGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mosaicSizeNum)).EndInit();
            this.nodePropertyGroup.ResumeLayout(false);
            this.nodePropertyGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frameNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameBar)).EndInit();
            this.outputGroup.ResumeLayout(false);
            this.outputGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitApplicationToolStripMenuItem;

        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem outputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem layerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createNewLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prevLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem skipFramesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plus10framesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minus10framesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem plus100FramesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minus100FramesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllLayersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem skipNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prevNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem deleteNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem layerSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downLayerToolStripMenuItem;
        private System.Windows.Forms.GroupBox layerPropertyGroup;
        private System.Windows.Forms.GroupBox nodePropertyGroup;
        private System.Windows.Forms.Label mosaicSizeLabel;
        private System.Windows.Forms.Label layerNoLabel;
        private System.Windows.Forms.Button prevLayerButton;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showPreviewToolStripMenuItem;
        private System.Windows.Forms.Button nextLayerButton;
        private System.Windows.Forms.Label frameLabel;
        private System.Windows.Forms.Button nextNodeButton;
        private System.Windows.Forms.Button prevNodeButton;
        private System.Windows.Forms.NumericUpDown frameNumeric;
        private System.Windows.Forms.TrackBar frameBar;

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label layerNoNum;
        private System.Windows.Forms.Label frameNum;
        private System.Windows.Forms.ToolStripMenuItem cutNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repeatCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.CheckBox checkZeroLoop;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label interpolationLabel;
        private System.Windows.Forms.ComboBox interpolationCombo;
        private System.Windows.Forms.NumericUpDown mosaicSizeNum;

        private System.Windows.Forms.GroupBox outputGroup;
        private System.Windows.Forms.Label formatTypeLabel;
        private System.Windows.Forms.ComboBox formatTypeCombo;
        private System.Windows.Forms.ToolStripMenuItem scaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem halfSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doubleSizeToolStripMenuItem;
        private System.Windows.Forms.Label verticesNum;
        private System.Windows.Forms.Label verticesLabel;
    }
}
