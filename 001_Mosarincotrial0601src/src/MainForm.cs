/*
 * Runs an editor that places mosaic rectangles over a folder of equally sized images, treating
 * each image as one frame. Each MosLayer keeps nodes keyed by frame number. The current frame
 * (frameBar.Value) and the current layer (currentLayer) decide what the side panel shows and what
 * MosBox draws. Menus, buttons, mouse drags and numeric fields feed a small set of methods, and
 * nearly every edit ends in JumpFrame, which re-reads the nodes, refreshes the controls and
 * repaints. OpenProject parses a text project into layers and then hands off to CreateProject,
 * which loads the images, sizes the window and validates the layers. While no project is open,
 * images and layers are null, so many handlers test them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace Mosarinco
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Header line that SaveProject writes first and OpenProject compares exactly; a file whose
        /// first non-'#' line differs is rejected as unsupported.
        /// </summary>
        public static string UNIQUESTRING = "MOSARINCO0003";
        /// <summary>
        /// Number of mosaic types; CheckLayerBroken requires a layer's type to be in 0..MOSTYPES-1,
        /// matching the two entries of mosaicTypeCombo.
        /// </summary>
        public static int MOSTYPES = 2;
        /// <summary>
        /// Number of interpolation modes; CheckLayerBroken requires 0..INTERPOLATIONTYPES-1,
        /// matching the three entries of interpolationCombo.
        /// </summary>
        public static int INTERPOLATIONTYPES = 3;

        /// <summary>
        /// Folder the frames were loaded from; it is written into the project file so OpenProject
        /// can reload the same images.
        /// </summary>
        string imageFolder;
        /// <summary>
        /// One bitmap per frame, indexed by frame number; null while no project is open, which
        /// handlers use as the "nothing loaded" test.
        /// </summary>
        Bitmap[] images;
        /// <summary>
        /// Sorted image paths, where files[i] is frame i.
        /// </summary>
        string[] files;
        /// <summary>
        /// Size of the first image; every frame must match it, and node coordinates are limited to
        /// -size..2*size from it.
        /// </summary>
        int imgWidth, imgHeight;
        /// <summary>
        /// Layers in list order, which the up/down layer commands reorder by swapping neighbours.
        /// </summary>
        List<MosLayer> layers;
        /// <summary>
        /// Mouse positions recorded on MouseDown for the left, middle and right buttons; middle and
        /// right are moved forward on each MouseMove so moves and rotation apply as per-step
        /// deltas.
        /// </summary>
        Point ml, mc, mr;
        /// <summary>
        /// Index into layers; -1 before the first project and 0 after a close.
        /// </summary>
        int currentLayer;
        /// <summary>
        /// Preview drawer for the current frame; null while no project is open.
        /// </summary>
        MosBox mosBox;
        /// <summary>
        /// Path used by Save; empty until a save or a successful open sets it.
        /// </summary>
        string projectFile;
        /// <summary>
        /// True only when the current frame holds exactly one node, as decided by JumpFrame;
        /// ChangeRectangle edits a node only in that case.
        /// </summary>
        bool overNode;
        /// <summary>
        /// The open repeat-copy dialog, or null; RepeatCopy opens at most one at a time.
        /// </summary>
        RepeatCopyDialog rcDialog;
        /// <summary>
        /// Image formats in the same order as the formatTypeCombo items PNG, BMP and JPG.
        /// </summary>
        ImageFormat[] formats;

        public MainForm()
        {
            // Must run first, because every control touched below is created here.
            InitializeComponent();

            frameBar.Enabled = false;
            layers = null;
            currentLayer = -1;
            // Editing controls stay disabled until CreateProject succeeds and re-enables them.
            SetEnableAll(false);
            projectFile = "";

            // images is still null, so the SelectedIndexChanged handlers fired by these
            // assignments do not touch any layer.
            mosaicTypeCombo.SelectedIndex = 0;
            interpolationCombo.SelectedIndex = 1;

            rcDialog = null;

            // layers is null here, so mosaicSizeNum_ValueChanged returns without writing to a
            // layer.
            mosaicSizeNum.Value = 16;
            formatTypeCombo.SelectedIndex = 0;

            // The designer size becomes the floor for the window; CreateProject and
            // MainForm_Resize measure growth from it.
            this.MinimumSize = this.Size;
            // Base width that MainForm_Resize adds the window's extra width to.
            this.frameBar.MinimumSize = frameBar.Size;

            formats = new ImageFormat[3] { System.Drawing.Imaging.ImageFormat.Png, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Jpeg };
        }

        #region イベント
        private void newProjectNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void outputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows only a message box; no images are written.
            System.Windows.Forms.MessageBox.Show("You cannot use Output method.\nThis is trial version.", "Output");
        }

        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseProject();
        }

        private void exitApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitApplication();
        }

        private void saveAsProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save happens only when the dialog returns OK.
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                SaveProject(saveFileDialog.FileName);
            }
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save is disabled for a new project by CreateProject and enabled only after
            // SaveProject or OpenProject has set projectFile.
            SaveProject(projectFile);
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void cutRectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy must come first: DeleteNode calls JumpFrame, which rewrites the numeric fields
            // that CopyNode reads.
            CopyNode();
            DeleteNode();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyNode();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteNode();
        }

        private void deleteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteNode();
        }

        private void plus10framesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clamps to the last frame, e.g. at frame 95 of 100 images, 95+10=105 becomes 99.
            int newp = (frameBar.Value + 10);
            JumpFrame(newp < images.Length ? newp : (images.Length - 1));
        }

        private void minus10framesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int newp = (frameBar.Value - 10);
            // Clamps to frame 0 instead of going negative.
            JumpFrame(newp >= 0 ? newp : 0);
        }

        private void plus100FramesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            int newp = (frameBar.Value + 100);
            // Same clamp as the +10 case, e.g. frame 50 of 120 images becomes 119.
            JumpFrame(newp < images.Length ? newp : (images.Length - 1));
        }

        private void minus100FramesToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            int newp = (frameBar.Value - 100);
            // Clamps to frame 0, e.g. frame 40 becomes 0.
            JumpFrame(newp >= 0 ? newp : 0);
        }

        private void nextNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NextNode();
        }

        private void prevNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrevNode();
        }

        private void repeatCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RepeatCopy();
        }

        private void showPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The preview is switched from the check state that CheckOnClick has already toggled,
            // then drawn immediately instead of waiting for a Paint event.
            mosBox.SetEnable(showPreviewToolStripMenuItem.Checked);

            Graphics g = this.CreateGraphics();
            mosBox.paint(g);
            g.Dispose();
        }

        private void createNewLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new layer copies the current layer's settings and is appended, so its index is
            // layers.Count-1; SetLayer selects it and JumpFrame redraws.
            CreateNewLayer();
            SetLayer(layers.Count-1);
            JumpFrame(frameBar.Value);
        }

        private void showAllLayersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JumpFrame(frameBar.Value);
        }

        private void upLayerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The last layer has no neighbour above to swap with.
            if (currentLayer >= layers.Count - 1)
            {
                return;
            }

            // Reverse(currentLayer, 2) swaps the current layer with the next one, e.g. [A,B,C]
            // with currentLayer 1 becomes [A,C,B], and the selection follows B to index 2.
            layers.Reverse(currentLayer, 2);
            SetLayer(currentLayer+1);

            JumpFrame(frameBar.Value);
        }

        private void downLayerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (currentLayer <= 0)
            {
                return;
            }

            // Swaps the current layer with the previous one, and the selection follows it down one
            // index.
            layers.Reverse(currentLayer-1,2);
            SetLayer(currentLayer-1);

            JumpFrame(frameBar.Value);
        }

        private void deleteLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteLayer();
        }

        private void prevLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrevLayer();
        }

        private void nextLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NextLayer();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally with the form's icon and disposed once it closes.
            Version v = new Version(this.Icon);
            v.ShowDialog(this);
            v.Dispose();
        }

        private void frameBar_Scroll(object sender, EventArgs e)
        {
            // frameBar.Value has already been moved by the scroll, so it is the target frame.
            JumpFrame(frameBar.Value);
        }

        private void mosaicSizeNum_ValueChanged(object sender, EventArgs e)
        {
            if (layers != null)
            {
                // Makes sure at least one layer exists before layers[currentLayer] is indexed.
                LayerReady();
                // The field's range is 2..100 (designer minimum and default maximum), the same
                // range CheckLayerBroken accepts.
                layers[currentLayer].size = (int)mosaicSizeNum.Value;
                JumpFrame(frameBar.Value);
            }
        }

        private void prevNodeButton_Click(object sender, EventArgs e)
        {
            PrevNode();
        }

        private void nextNodeButton_Click(object sender, EventArgs e)
        {
            NextNode();
        }

        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            // Redraws the preview through RefreshImage, which uses its own Graphics rather than
            // e.Graphics.
            RefreshImage();
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse input is ignored until frames are loaded.
            if (images == null) return;
            if (e.Button == MouseButtons.Left)
            {
                ml = e.Location;
            }
            else if (e.Button == MouseButtons.Right)
            {
                mr = e.Location;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                mc = e.Location;
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (images == null) return;
            if (e.Button == MouseButtons.Left)
            {
                Point p1 = ml;
                Point p2 = new Point(e.X, e.Y);

                // A left drag counts only when both its start and end points lie inside the
                // preview box; otherwise nothing changes.
                if (mosBox != null && mosBox.Contains(p1)
                    && mosBox.Contains(p2))
                {
                    Point offset = mosBox.GetLocation();
                    // ps takes the smaller corner and sz the larger; sz then becomes width/height,
                    // and ps moves into image coordinates. Example: box at (186,69), drag from
                    // (300,200) to (250,260) gives ps (250,200) and sz (300,260)→(50,60); ps
                    // becomes (64,131), so the node is 64,131,114,191.
                    Point ps = new Point((p1.X < p2.X ? p1.X : p2.X),
                        (p1.Y < p2.Y ? p1.Y : p2.Y));
                    Point sz = new Point((p1.X < p2.X ? p2.X : p1.X),
                        (p1.Y < p2.Y ? p2.Y : p1.Y));
                    sz.Offset(-ps.X, -ps.Y);
                    ps.Offset(-offset.X, -offset.Y);

                    Rectangle r = new Rectangle(ps, new Size(sz));
                    // The panel fields are filled first and then read back into SetNode, so panel
                    // and node agree.
                    this.leftNumeric.Value = r.Left;
                    this.topNumeric.Value = r.Top;
                    this.rightNumeric.Value = r.Right;
                    this.bottomNumeric.Value = r.Bottom;
                    LayerReady();
                    // Creates or replaces the node on the current frame, keeping the rotation
                    // already in the panel.
                    layers[currentLayer].SetNode(frameBar.Value,
                        (int)leftNumeric.Value, (int)topNumeric.Value, (int)rightNumeric.Value, (int)bottomNumeric.Value, (int)rotationNumeric.Value);
                    JumpFrame(frameBar.Value);
                }
            }
        }
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (images == null) return;
            if (e.Button == MouseButtons.Right)
            {
                if (layers != null)
                {
                    // As in JumpFrame, nodes[0] set with nodes[1] null means this frame holds
                    // exactly one node; only then can a drag edit it.
                    MosNode[] nodes = layers[currentLayer].GetCurrentNodes(frameBar.Value);

                    if (nodes[0] != null && nodes[1] == null)
                    {
                        // Dragging up rotates forward one degree per pixel. Example: field 350,
                        // mouse up 20 px gives 370, which %360 turns into 10; field 10, mouse down
                        // 30 px gives -20.
                        int rot = (int)rotationNumeric.Value + mr.Y - e.Y;

                        // Negative values are raised by 360 until non-negative, e.g. -20 becomes
                        // 340; this keeps rotation in 0..359, as rotationNumeric and
                        // CheckNodeBroken require.
                        for (; rot < 0; rot += 360) { }
                        rot %= 360;

                        // The reference point moves each step, so the next delta counts from here.
                        mr = e.Location;
                        layers[currentLayer].SetNode(frameBar.Value,
                            nodes[0].left, nodes[0].top, nodes[0].right, nodes[0].bottom, rot);
                        JumpFrame(frameBar.Value);
                    }
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                if (layers != null)
                {
                    MosNode[] nodes = layers[currentLayer].GetCurrentNodes(frameBar.Value);

                    if (nodes[0] != null && nodes[1] == null)
                    {
                        // The node is shifted by how far the middle-dragged mouse moved since the
                        // last accepted step.
                        Point offset = new Point(e.X - mc.X, e.Y - mc.Y);
                        Rectangle rect = nodes[0].ToRectangle();

                        rect.Offset(offset);
                        // Moves outside the -size..2*size range are dropped before mc is updated,
                        // so the offset keeps counting from the last accepted point.
                        if (rect.Left < -imgWidth || rect.Top < -imgHeight
                            || rect.Right >= imgWidth * 2 || rect.Bottom >= imgHeight * 2)
                        {
                            return;
                        }

                        layers[currentLayer].SetNode(frameBar.Value, rect.Left, rect.Top, rect.Right, rect.Bottom, nodes[0].rotation);
                        JumpFrame(frameBar.Value);

                        mc = e.Location;
                    }
                }
            }
        }

        private void prevLayerButton_Click(object sender, EventArgs e)
        {
            PrevLayer();
        }

        private void nextLayerButton_Click(object sender, EventArgs e)
        {
            NextLayer();
        }

        private void frameNumeric_ValueChanged(object sender, EventArgs e)
        {
            int frame = (int)frameNumeric.Value;
            // Out-of-range values snap back to the bar's frame. JumpFrame also sets frameNumeric,
            // which re-enters here once with the same frame; that second pass sets equal values,
            // so no further ValueChanged fires.
            if (frame < 0 || frame >= images.Length)
            {
                frameNumeric.Value = frameBar.Value;    // 直接変える訳にいかないので
                return;
            }

            JumpFrame(frame);
        }

        private void mosaicTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // JumpFrame sets this combo from the layer, which can re-enter here with the layer's
            // own value; that write changes nothing.
            if (images != null)
            {
                layers[currentLayer].type = mosaicTypeCombo.SelectedIndex;
                JumpFrame(frameBar.Value);
            }
        }

        private void interpolationCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (images != null)
            {
                // Stores the chosen mode index (0..2) on the current layer, then redraws so the
                // preview uses it.
                layers[currentLayer].interpolation = interpolationCombo.SelectedIndex;
                JumpFrame(frameBar.Value);
            }
        }

        private void leftNumeric_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits all five node fields at once through ChangeRectangle; typing alone
            // does not change the node.
            if (e.KeyCode == Keys.Return)
            {
                ChangeRectangle();
            }
        }

        private void topNumeric_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChangeRectangle();
            }
        }

        private void rightNumeric_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChangeRectangle();
            }
        }

        private void bottomNumeric_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChangeRectangle();
            }
        }

        private void rotationNumeric_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChangeRectangle();
            }
        }

        private void checkZeroLoop_CheckedChanged(object sender, EventArgs e)
        {
            if (layers != null)
            {
                // The redraw below runs even with no layers, in which case JumpFrame only moves
                // the frame controls.
                layers[currentLayer].zeroLoop = checkZeroLoop.Checked;
            }

            JumpFrame(frameBar.Value);
        }
        #endregion

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled unless the user confirms in ExitApplication.
            e.Cancel = !ExitApplication();
        }

        #region メソッド
        private void SetLayer(int layer_index)
        {
            try
            {
                // These throws are caught below and shown in a message box, so the caller carries
                // on with currentLayer unchanged.
                if (layers == null) throw new Exception("No layers");
                if (layers.Count == 0) throw new Exception("No layers");

                // MosBox is told about the layer before currentLayer changes.
                mosBox.SetLayer(layer_index);

                // Must be set before mosaicSizeNum.Value below: that assignment fires
                // ValueChanged, which writes the size to layers[currentLayer]. With the old index,
                // the previous layer would take the new layer's size.
                currentLayer = layer_index;

                // Shows a 1-based position, e.g. "2 / 3" for index 1 of three layers.
                layerNoNum.Text = (currentLayer + 1).ToString() + " / " + layers.Count;
                mosaicSizeNum.Value = layers[currentLayer].size;
                checkZeroLoop.Checked = layers[currentLayer].zeroLoop;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ERROR - Set layer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RefreshImage()
        {
            if (mosBox != null)
            {
                // Draws on a temporary Graphics, which is disposed right away.
                Graphics g = this.CreateGraphics();
                mosBox.paint(g);
                g.Dispose();
            }
        }

        /// <summary>
        /// ノード情報の有効状態を設定します。
        /// </summary>
        /// <param name="enable"></param>
        private void SetNodeStatusEnable(bool enable)
        {
            // The node fields are editable only while the frame sits on a single node; JumpFrame
            // switches them.
            leftNumeric.Enabled = enable;
            topNumeric.Enabled = enable;
            rightNumeric.Enabled = enable;
            bottomNumeric.Enabled = enable;
            rotationNumeric.Enabled = enable;
        }

        /// <summary>
        /// フレームを変更します。
        /// </summary>
        /// <param name="frame">変更するフレーム</param>
        private void JumpFrame(int frame)
        {
            // Both frame controls follow the target frame; frame must already be within
            // 0..images.Length-1.
            frameBar.Value = frame;
            frameNumeric.Value = frame;

            if (images != null)
            {
                LayerReady();

                // Setting these combos may fire their handlers, which write the same values back.
                mosaicTypeCombo.SelectedIndex = layers[currentLayer].type;
                interpolationCombo.SelectedIndex = layers[currentLayer].interpolation;

                MosNode[] currentNodes = layers[currentLayer].GetCurrentNodes(frame);

                // Three cases: no node ("-", fields locked), exactly one node on this frame
                // (fields editable), or two surrounding nodes (fields locked). When the first
                // node's frame is larger, the text reads like "... 10 | 80 ..." for nodes 80 and
                // 10.
                if (currentNodes[0] == null)
                {
                    frameNum.Text = "-";
                    SetNodeStatusEnable(false);
                    overNode = false;
                }
                else
                {
                    if (currentNodes[1] == null)
                    {
                        frameNum.Text = (currentNodes[0].frame).ToString();
                        SetNodeStatusEnable(true);
                        overNode = true;
                    }
                    else
                    {
                        if (currentNodes[0].frame <= currentNodes[1].frame)
                        {
                            frameNum.Text = currentNodes[0].frame + " ... " + currentNodes[1].frame;
                            SetNodeStatusEnable(false);
                            overNode = false;
                        }
                        else
                        {
                            frameNum.Text = "... " + currentNodes[1].frame + " | " + currentNodes[0].frame + " ...";
                            SetNodeStatusEnable(false);
                            overNode = false;
                        }
                    }
                }

                MosInfo[] mosInfo;
                int targetIndex;
                // With Show All Layers on, mosInfo has one entry per layer (null where a layer has
                // nothing) and targetIndex is the current layer; otherwise it has a single entry
                // at index 0.
                if (showAllLayersToolStripMenuItem.Checked)
                {
                    mosInfo = new MosInfo[layers.Count];
                    for (int i = 0; i < layers.Count; i++)
                    {
                        mosInfo[i] = layers[i].GetMosInfo(frame, images.Length);
                        if (mosInfo[i] != null)
                        {
                            mosInfo[i].layer = i;
                        }
                    }
                    targetIndex = currentLayer;
                }
                else
                {
                    mosInfo = new MosInfo[1];
                    mosInfo[0] = layers[currentLayer].GetMosInfo(frame, images.Length);
                    if (mosInfo[0] != null)
                    {
                        mosInfo[0].layer = currentLayer;
                    }
                    targetIndex = 0;
                }

                // The panel shows the current layer's info, or zeros when it has none at this
                // frame.
                if (mosInfo[targetIndex] == null)
                {
                    leftNumeric.Value = 0;
                    topNumeric.Value = 0;
                    rightNumeric.Value = 0;
                    bottomNumeric.Value = 0;
                    rotationNumeric.Value = 0;
                }
                else
                {
                    // Values come from GetMosInfo for this exact frame, so between nodes the
                    // fields show what MosBox is given while staying disabled.
                    leftNumeric.Value = mosInfo[targetIndex].rect.Left;
                    topNumeric.Value = mosInfo[targetIndex].rect.Top;
                    rightNumeric.Value = mosInfo[targetIndex].rect.Right;
                    bottomNumeric.Value = mosInfo[targetIndex].rect.Bottom;
                    rotationNumeric.Value = mosInfo[targetIndex].rotation;
                }

                // MosBox receives this frame's bitmap and the infos, then RefreshImage paints
                // them.
                mosBox.SetFrame(images[frame], mosInfo);

                RefreshImage();
            }
        }

        /// <summary>
        /// 新規プロジェクトを開きます。
        /// </summary>
        private void NewProject()
        {
            // CloseProject may ask for confirmation; answering No aborts creating a new project.
            if (CloseProject())
            {
                DialogResult result = folderBrowserDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // layers is null after the close, so CreateProject starts a fresh single
                    // layer.
                    imageFolder = folderBrowserDialog.SelectedPath;
                    CreateProject();
                }
            }
        }

        /// <summary>
        /// プロジェクトを作成します。
        /// </summary>
        private void CreateProject()
        {
            List<string> files_list = new List<string>();
            string[] buff;

            // Frames are gathered from png, jpg and bmp files in the chosen folder.
            buff = Directory.GetFiles(imageFolder, "*.png");
            foreach (string file in buff)
            {
                // Keeps only files whose extension is exactly three characters (".png" is 4
                // characters counting the dot). A three-character pattern in Directory.GetFiles
                // can also match longer extensions such as ".pngx", and this drops them.
                if (file.Length - file.LastIndexOf('.') == 4)
                {
                    files_list.Add(file);
                }
            }
            buff = Directory.GetFiles(imageFolder, "*.jpg");
            foreach (string file in buff)
            {
                if (file.Length - file.LastIndexOf('.') == 4)
                {
                    files_list.Add(file);
                }
            }
            buff = Directory.GetFiles(imageFolder, "*.bmp");
            foreach (string file in buff)
            {
                if (file.Length - file.LastIndexOf('.') == 4)
                {
                    files_list.Add(file);
                }
            }

            // Frame order is plain string order of the paths, so img10.png comes before img2.png.
            files_list.Sort();
            try
            {
                files = files_list.ToArray();
                if (files.Length == 0)
                {
                    throw new Exception("No images");
                }

                // The first image sets the size all other frames must match; this bitmap is
                // disposed once measured.
                Image img = new Bitmap(files[0]);
                imgWidth = img.Width;
                imgHeight = img.Height;

                // These ranges must be set before the layers are validated below, because
                // CheckNodeBroken checks nodes against them.
                leftNumeric.Minimum = -imgWidth;
                topNumeric.Minimum = -imgHeight;
                rightNumeric.Minimum = -imgWidth;
                bottomNumeric.Minimum = -imgHeight;

                leftNumeric.Maximum = imgWidth * 2;
                topNumeric.Maximum = imgHeight * 2;
                rightNumeric.Maximum = imgWidth * 2;
                bottomNumeric.Maximum = imgHeight * 2;

                // The preview sits at x 186 (frameNumeric's left edge) and y 69 (frameBar's top 27
                // plus its height 42).
                mosBox = new MosBox(186, 69, imgWidth, imgHeight);
                // PointToScreen of a client point, minus the window top and the control's client
                // top, gives the height of the title bar and top border.
                int bar_y = this.PointToScreen(frameBar.Location).Y - this.Top - frameBar.Top;
                // Width is the image plus 206 (186 offset plus 20 margin); height is image plus 69
                // plus 20 plus the non-client height. For 640x480 that is 846 x (569 + bar_y), and
                // both are raised to MinimumSize if smaller.
                Size window_size = new Size(206 + imgWidth, imgHeight + 69 + 20 + bar_y);
                window_size.Width = ((window_size.Width < this.MinimumSize.Width) ? this.MinimumSize.Width : window_size.Width);
                window_size.Height = ((window_size.Height < this.MinimumSize.Height) ? this.MinimumSize.Height : window_size.Height);
                this.Size = window_size;

                img.Dispose();

                // 画像取り込み中に触れて、万が一プロジェクトを閉じた時に落ちるのを防ぐためDisable
                this.Enabled = false;
                images = new Bitmap[files.Length];
                for (int i = 0; i < files.Length; i++)
                {
                    // Every frame is loaded into memory; any size mismatch throws into the catch,
                    // which closes the project.
                    images[i] = new Bitmap(files[i]);
                    if (imgWidth != images[i].Width || imgHeight != images[i].Height)
                    {
                        throw new Exception("The size of these images are different.");
                    }
                    // Yields the rest of the thread's time slice between loads; it does not
                    // process window messages.
                    Thread.Sleep(0);
                }
                this.Enabled = true;

                frameBar.Minimum = 0;
                // The frame range becomes 0..files.Length-1 on both controls.
                frameBar.Maximum = files.Length - 1;
                frameBar.Value = 0;
                frameBar.Enabled = true;

                frameNumeric.Minimum = frameBar.Minimum;
                frameNumeric.Maximum = frameBar.Maximum;
                frameNumeric.Value = 0;

                mosBox.SetEnable(showPreviewToolStripMenuItem.Checked);

                // After OpenProject, layers already holds the parsed layers; only a new project
                // gets a default layer.
                if (layers == null)
                {
                    layers = new List<MosLayer>();
                    layers.Add(new MosLayer());
                    currentLayer = 0;
                }

                foreach (MosLayer l in layers)
                {
                    // Any out-of-range layer or node throws here and aborts the whole load.
                    CheckLayerBroken(l);
                }

                // SetLayer must run before JumpFrame, which indexes layers[currentLayer].
                SetLayer(0);
                JumpFrame(0);
                SetEnableAll(true);
                
                // A new project has no file yet, so plain Save stays off; OpenProject turns it
                // back on after success.
                saveProjectToolStripMenuItem.Enabled = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ERROR : Create/Open project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Discards everything loaded so far. Enabled is restored because the loading loop
                // may have thrown while the form was disabled.
                UnsafeCloseProject();
                SetEnableAll(false);
                this.Enabled = true;
            }
        }

        /// <summary>
        /// レイヤーを用意する
        /// </summary>
        private void LayerReady()
        {
            // Guarantees at least one layer and a valid currentLayer before callers index layers.
            if (layers == null)
            {
                layers = new List<MosLayer>();
            }

            if (layers.Count <= 0)
            {
                layers.Add(new MosLayer());
                currentLayer = 0;
            }
        }

        /// <summary>
        /// 編集部分をすべて使用可能、もしくは不能にします。
        /// </summary>
        /// <param name="enable"></param>
        private void SetEnableAll(bool enable)
        {
            mosaicSizeNum.Enabled = enable;
            leftNumeric.Enabled = enable;
            topNumeric.Enabled = enable;
            rightNumeric.Enabled = enable;
            bottomNumeric.Enabled = enable;
            rotationNumeric.Enabled = enable;

            frameNumeric.Enabled = enable;
            frameBar.Enabled = enable;

            // New, Open and Exit are not in this list, so they stay usable with no project.
            editEToolStripMenuItem.Enabled = enable;
            layerToolStripMenuItem.Enabled = enable;
            viewToolStripMenuItem.Enabled = enable;
            closeProjectToolStripMenuItem.Enabled = enable;
            saveProjectToolStripMenuItem.Enabled = enable;
            saveAsProjectToolStripMenuItem.Enabled = enable;
            outputToolStripMenuItem.Enabled = enable;

            nextLayerButton.Enabled = enable;
            prevLayerButton.Enabled = enable;
            nextNodeButton.Enabled = enable;
            prevNodeButton.Enabled = enable;

            mosaicTypeCombo.Enabled = enable;
            interpolationCombo.Enabled = enable;
            checkZeroLoop.Enabled = enable;
        }

        /// <summary>
        /// レイヤーを一つ前に戻します。
        /// </summary>
        private void PrevLayer()
        {
            int prevLayer = currentLayer - 1;
            // At the first layer nothing happens; selection does not wrap.
            if (prevLayer >= 0)
            {
                this.SetLayer(prevLayer);
                JumpFrame(frameBar.Value);
            }
        }

        /// <summary>
        /// レイヤーを一つ進めます。
        /// </summary>
        private void NextLayer()
        {
            int nextLayer = currentLayer + 1;
            // Moving past the last layer creates a new one with the current layer's settings, so
            // Next always lands on a layer.
            if (nextLayer >= layers.Count)
            {
                CreateNewLayer();
            }
            
            this.SetLayer(nextLayer);
            JumpFrame(frameBar.Value);
        }

        /// <summary>
        /// ノードを一つ前まで戻します。
        /// </summary>
        private void PrevNode()
        {
            if (layers != null && layers.Count > 0)
            {
                // MosLayer decides which node comes before the current frame; the view jumps there
                // only if one exists.
                MosNode node = layers[currentLayer].PrevNode(frameBar.Value);
                if (node != null)
                {
                    JumpFrame(node.frame);
                }
            }
        }

        /// <summary>
        /// ノードを一つ進めます。
        /// </summary>
        private void NextNode()
        {
            if (layers != null && layers.Count > 0)
            {
                // Same as PrevNode, but in the forward direction.
                MosNode node = layers[currentLayer].NextNode(frameBar.Value);
                if (node != null)
                {
                    JumpFrame(node.frame);
                }
            }
        }

        /// <summary>
        /// 新規レイヤーを作成します。
        /// </summary>
        private void CreateNewLayer()
        {
            // The new layer inherits size, type, interpolation and zeroLoop from the current layer
            // and is appended at the end.
            layers.Add(new MosLayer(layers[currentLayer].size, layers[currentLayer].type, layers[currentLayer].interpolation, layers[currentLayer].zeroLoop));
        }

        /// <summary>
        /// レイヤーを削除します。
        /// </summary>
        private void DeleteLayer()
        {
            // At least one layer must remain, so deleting the only layer is refused.
            if (layers.Count <= 1)
            {
                MessageBox.Show("This is a last layer", "ERROR - Delete layer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DialogResult ans = MessageBox.Show(
                    "Do you DELETE this layer?\n(The restoration is impossible.)",
                    "QUESTION - Delete layer", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ans == DialogResult.Yes)
                {
                    layers.RemoveAt(currentLayer);
                    // Selection moves to the previous layer, or stays at 0; e.g. deleting index 2
                    // of three selects 1, deleting index 0 selects the new index 0.
                    SetLayer(currentLayer == 0 ? 0 : (currentLayer - 1));
                }
            }
            // Redraws in every branch, including a refusal or a No answer.
            JumpFrame(frameBar.Value);
        }

        /// <summary>
        /// プロジェクトを保存します。
        /// </summary>
        /// <param name="fname">ファイル名</param>
        private void SaveProject(string fname)
        {
            try
            {
                // Overwrites the file. Layout: header, a '#' comment line, image folder, layer
                // count, then each layer's ToString text, which MosLayer(StreamReader) reads back.
                using (StreamWriter sw = new StreamWriter(fname, false))
                {
                    sw.WriteLine(UNIQUESTRING);
                    sw.WriteLine("# Mosarinco, Copyright(C)Sample Author");
                    sw.WriteLine(imageFolder);
                    sw.WriteLine(layers.Count);
                    foreach (MosLayer l in layers)
                    {
                        sw.Write(l.ToString());
                    }
                    // The path becomes the Save target only after all layers have been written.
                    projectFile = fname;
                    this.saveProjectToolStripMenuItem.Enabled = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ERROR : Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 行を読み込みます。'#'で始まる行は読み飛ばします。
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        public static string ReadLine(StreamReader sr)
        {
            // Lines starting with '#' are skipped; an empty line is returned as it is.
            String text;
            do
            {
                text = sr.ReadLine();
            } while (text.Length > 0 && text[0] == '#');
            return text;
        }

        /// <summary>
        /// レイヤーがとんでもないことになっていないかチェックする。
        /// </summary>
        /// <param name="l"></param>
        private void CheckLayerBroken(MosLayer l)
        {
            // Size must be 2..100 (the range of mosaicSizeNum), and type and interpolation must
            // fall within their combo ranges.
            if (l.size < 2 || l.size > 100
                || l.type < 0 || l.type >= MOSTYPES
                || l.interpolation < 0 || l.interpolation >= INTERPOLATIONTYPES
                || l.nodes == null)
            {
                throw new Exception("Layer is broken");
            }

            foreach (MosNode n in l.nodes)
            {
                CheckNodeBroken(n);
            }
        }

        /// <summary>
        /// ノードがとんでもないことになっていないかチェックする。
        /// </summary>
        /// <param name="n"></param>
        private void CheckNodeBroken(MosNode n)
        {
            // Bounds come from the numeric fields and frameBar.Maximum, so this can only run after
            // CreateProject has set them for the loaded images.
            if (n.left < leftNumeric.Minimum || n.left > leftNumeric.Maximum
                || n.top < topNumeric.Minimum || n.top > topNumeric.Maximum
                || n.right < rightNumeric.Minimum || n.right > rightNumeric.Maximum
                || n.bottom < bottomNumeric.Minimum || n.bottom > bottomNumeric.Maximum
                || n.rotation < 0 || n.rotation >= 360
                || n.frame < 0 || n.frame > frameBar.Maximum)
            {
                throw new Exception("Node is broken");
            }
        }

        /// <summary>
        /// プロジェクトを開きます。
        /// </summary>
        private void OpenProject()
        {
            // Any open project is closed first; declining the close cancels the open.
            if (!CloseProject())
            {
                return;
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }

            string fname = openFileDialog.FileName;
            
            try
            {
                if (!File.Exists(fname))
                {
                    throw new Exception("The file is not found");
                }

                using (StreamReader sr = new StreamReader(fname))
                {
                    // The first meaningful line must equal UNIQUESTRING.
                    string buff = ReadLine(sr);
                    if (buff != UNIQUESTRING)
                    {
                        throw new Exception("Unsupported file");
                    }

                    // The second meaningful line is the image folder, which must still exist.
                    buff = ReadLine(sr);
                    if (!Directory.Exists(buff))
                    {
                        throw new Exception("This image folder is not found");
                    }

                    string sLayercnt = ReadLine(sr);
                    // A non-numeric count throws here and is reported by the outer catch.
                    int layercnt = int.Parse(sLayercnt);
                    if (layercnt < 0)
                    {
                        throw new Exception("Layer count is not found");
                    }

                    // Shared state is replaced only after the header checks pass.
                    imageFolder = buff;
                    layers = new List<MosLayer>();
                    for (int i = 0; i < layercnt; i++)
                    {
                        try
                        {
                            // Each layer reads its own lines from the reader; a failure clears all
                            // state and is reported with a 1-based layer number.
                            layers.Add(new MosLayer(sr));
                        }
                        catch (Exception)
                        {
                            UnsafeCloseProject();
                            throw new Exception("Failed at layer" + (i + 1));
                        }
                    }

                    projectFile = fname;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ERROR : Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Runs after the reader is closed. It loads images from imageFolder and validates the
            // parsed layers, closing the project itself on failure.
            CreateProject();
            // images is non-null only if CreateProject succeeded, and only then is Save
            // re-enabled.
            if (images != null)
            {
                this.saveProjectToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// プロジェクトを閉じます。
        /// </summary>
        /// <returns></returns>
        private bool CloseProject()
        {
            // Returns true when nothing is open or the user agrees to close; false means the
            // caller must stop.
            if (images != null || layers != null)
            {
                DialogResult ans = MessageBox.Show("Do you CLOSE this project?", "QUESTION : Close", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ans == DialogResult.Yes)
                {
                    UnsafeCloseProject();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// プロジェクトを強制的に閉じます。
        /// </summary>
        private void UnsafeCloseProject()
        {
            // Clears state without asking, disposes the frame bitmaps and disables editing;
            // CreateProject and OpenProject call it on failure.
            imageFolder = "";
            if (images != null)
            {
                foreach (Bitmap img in images)
                {
                    if (img != null)
                    {
                        img.Dispose();
                        images = null;
                    }
                }
            }
            imgWidth = -1;
            imgHeight = -1;
            layers = null;
            currentLayer = 0;
            mosBox = null;
            this.saveProjectToolStripMenuItem.Enabled = false;

            SetEnableAll(false);
        }

        /// <summary>
        /// 枠線を変更する。
        /// </summary>
        private void ChangeRectangle()
        {
            // Panel edits apply only when the frame sits on a single node, as set by JumpFrame.
            if (overNode)
            {
                int frame = frameBar.Value;
                int l = (int)leftNumeric.Value;
                int t = (int)topNumeric.Value;
                int r = (int)rightNumeric.Value;
                int b = (int)bottomNumeric.Value;
                int rot = (int)rotationNumeric.Value;

                // Swapped edges are put in order, e.g. left 120 and right 40 become 40..120; top
                // and bottom are handled the same way.
                if (l > r)
                {
                    int lr = l;
                    l = r;
                    r = lr;
                }

                if (t > b)
                {
                    int tb = t;
                    t = b;
                    b = tb;
                }

                layers[currentLayer].SetNode(frame, l, t, r, b, rot);

                JumpFrame(frame);
            }
        }

        /// <summary>
        /// ノードをコピーします。
        /// </summary>
        private void CopyNode()
        {
            // Builds "left,top,right,bottom,rotation" text, e.g. "10,20,110,90,0", which PasteNode
            // parses back.
            string rect = leftNumeric.Value + ","
                        + topNumeric.Value + ","
                        + rightNumeric.Value + ","
                        + bottomNumeric.Value + ","
                        + rotationNumeric.Value;
            // true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(rect, true);
        }

        /// <summary>
        /// ノードをペーストします。
        /// </summary>
        private void PasteNode()
        {
            string clipboardText = Clipboard.GetText();

            if (clipboardText != null)
            {
                int index = 0;
                try
                {
                    // Reads four comma-terminated integers, then the rest of the text as the
                    // fifth.
                    int comma = clipboardText.IndexOf(',', index);

                    // 戻り値が-1だったら例外
                    int v1 = int.Parse(clipboardText.Substring(index, comma - index));

                    index = comma + 1;
                    comma = clipboardText.IndexOf(',', index);
                    int v2 = int.Parse(clipboardText.Substring(index, comma - index));

                    index = comma + 1;
                    comma = clipboardText.IndexOf(',', index);
                    int v3 = int.Parse(clipboardText.Substring(index, comma - index));

                    index = comma + 1;
                    comma = clipboardText.IndexOf(',', index);
                    int v4 = int.Parse(clipboardText.Substring(index, comma - index));

                    index = comma + 1;
                    int v5 = int.Parse(clipboardText.Substring(index));

                    // 画像の長方形
                    Rectangle rect0 = new Rectangle(new Point(0, 0), images[0].Size);
                    // クリップボードの長方形
                    Rectangle rect1 = new Rectangle(v1, v2, v3 - v1, v4 - v2);
                    // The pasted rectangle is clipped to the image, e.g. "-20,10,50,60,0" on a
                    // 640x480 image becomes 0,10,50,60; a rectangle entirely outside becomes empty
                    // and is not pasted.
                    rect1.Intersect(rect0);

                    if (!rect1.IsEmpty)
                    {
                        layers[currentLayer].SetNode(frameBar.Value, rect1.Left, rect1.Top, rect1.Right, rect1.Bottom, v5);
                        JumpFrame(frameBar.Value);
                    }
                }
                catch (Exception)
                {
                    // 普通にクリップボードに張り付けるのは無視
                }
            }
        }

        /// <summary>
        /// ノードを削除します。
        /// </summary>
        private void DeleteNode()
        {
            // Removes the node on the current frame, then refreshes the panel and the preview.
            layers[currentLayer].DeleteNode(frameBar.Value);
            JumpFrame(frameBar.Value);
        }
        #endregion

        #region リピートコピー系
        /// <summary>
        /// リピートコピーダイアログを開きます。
        /// </summary>
        private void RepeatCopy()
        {
            // The dialog is only available once frames are loaded.
            if (images == null)
            {
                return;
            }
            // Only one dialog is created. It receives this form, and RepeatCopyMethod and
            // CloseRepeatCopy are public; both dispose it and clear rcDialog.
            if (rcDialog == null)
            {
                rcDialog = new RepeatCopyDialog(this);
                rcDialog.Visible = true;
            }
        }

        /// <summary>
        /// リピートコピーを実行します。
        /// </summary>
        public void RepeatCopyMethod()
        {
            if (rcDialog == null)
            {
                return;
            }

            // Copies either the current layer or every layer, as the dialog's allLayers option
            // selects.
            if (!rcDialog.allLayers)
            {
                RepeatCopyLayer(currentLayer);
            }
            else
            {
                for (int i = 0; i < layers.Count; i++)
                {
                    RepeatCopyLayer(i);
                }
            }

            // The dialog is released after the copy so RepeatCopy can open a fresh one.
            rcDialog.Dispose();
            rcDialog = null;

            JumpFrame(frameBar.Value);
        }

        /// <summary>
        /// レイヤーに対してリピートコピーを実行します。
        /// </summary>
        /// <param name="layer">対象レイヤー</param>
        private void RepeatCopyLayer(int layer)
        {
            List<MosNode> srcNodes = new List<MosNode>();

            // Collects clones of nodes on frames srcStartFrame..srcStartFrame+loopLength-1; with
            // onlyFirst set, collection stops after the first one found.
            for (int i = 0; i < rcDialog.loopLength; i++)
            {
                MosNode node = layers[layer].GetThisFrameNode(rcDialog.srcStartFrame + i);
                if (node != null)
                {
                    srcNodes.Add(node.Clone());
                    if (rcDialog.onlyFirst)
                    {
                        break;
                    }
                }
            }
            if (srcNodes.Count <= 0)
            {
                return;
            }

            for (int copy = 0; copy < rcDialog.copies; copy++)
            {
                // Each copy starts loopLength frames after the previous one. Example: source start
                // 10, loop 20, target start 50, three copies: a node at frame 15 goes to 55, 75
                // and 95.
                int targetStartFrame = rcDialog.trgStartFrame + rcDialog.loopLength * copy;
                for (int i = 0; i < srcNodes.Count; i++)
                {
                    int tarFrame = srcNodes[i].frame - rcDialog.srcStartFrame + targetStartFrame;
                    // Targets outside 0..images.Length-1 are skipped; nodes already on target
                    // frames are replaced through SetNode.
                    if (tarFrame >= 0 && tarFrame < images.Length)
                    {
                        layers[layer].SetNode(tarFrame, srcNodes[i].left, srcNodes[i].top, srcNodes[i].right, srcNodes[i].bottom, srcNodes[i].rotation);
                    }
                }
            }
        }

        /// <summary>
        /// リピートコピーを中止します。
        /// </summary>
        public void CloseRepeatCopy()
        {
            if (rcDialog != null)
            {
                rcDialog.Dispose();
                rcDialog = null;
            }
        }
        #endregion

        /// <summary>
        /// 現在表示中のフレームを返します。
        /// </summary>
        /// <returns></returns>
        public int GetFrame()
        {
            // The current frame is the trackbar position.
            return frameBar.Value;
        }

        /// <summary>
        /// 総フレーム数を返します。
        /// </summary>
        /// <returns></returns>
        public int GetFrameLength()
        {
            if (images == null)
            {
                // -1 means no frames are loaded.
                return -1;
            }
            return images.Length;
        }

        /// <summary>
        /// アプリケーションを終了します。
        /// </summary>
        /// <returns></returns>
        private bool ExitApplication()
        {
            // Returns true only after the user confirms and the form has been disposed;
            // MainForm_FormClosing uses the result to allow or cancel the close.
            DialogResult ans = MessageBox.Show("Do you EXIT application?", "QUESTION : Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ans == DialogResult.Yes)
            {
                this.Dispose();
                return true;
            }
            return false;
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                // The bar grows by however much the window exceeds its minimum width, e.g. a
                // window 200 px wider gives 192+200=392 px; this is skipped while minimized.
                this.frameBar.Width = frameBar.MinimumSize.Width + (this.Width - this.MinimumSize.Width);
            }
        }
    }
}
