/*
 * Main window of an editor for layered mosaic animations; it holds at most one MosProject at a
 * time. The frame track bar stores the current frame. Menu, button and mouse events go to private
 * procedures that change the project and then call JumpFrame/RefreshFrame, which re-syncs the
 * frame controls and labels before redrawing, or RefreshImageOnly, which only redraws. Editing
 * controls stay disabled until New or Open succeeds and SetupControlls builds the MosBox drawing
 * area and sets the frame ranges. Pointer edits are handed to that MosBox, and the MosBezTool
 * window calls back through its public methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

namespace MosarincoPlus
{
    public partial class MainForm : Form
    {
        #region define
        /// <summary>
        /// CheckSupportVersions accepts a file version only when it lies from OLDESTSUPPORT to
        /// FILEVERSION inclusive, so with both at 1001 only version 1001 passes.
        /// </summary>
        public static readonly int FILEVERSION = 1001;
        public static readonly int OLDESTSUPPORT = 1001;

        /// <summary>
        /// Passed to project.SetEditMode; this form tests only two values itself: TOOL_VIEW keeps
        /// left presses from reaching mosBox, and TOOL_MOVECENTER turns right-button drags into
        /// rotation.
        /// </summary>
        public enum EditMode
        {
            TOOL_VIEW = 0, // mode : view
            TOOL_DRAW, // mode : draw new node
            TOOL_ADD, // mode : add vertex
            TOOL_DELETE, // mode : delete vertex
            TOOL_MOVEONE, // mode : one vertex
            TOOL_MOVEALL, // mode : all vertex
            TOOL_MOVEHANDLE, // mode : handlemove
            TOOL_MOVECENTER // mode : center move
        };

        // mouse object TYPE
        public enum VertexType
        {
            NONE = 0, // none;
            LOCATION, // location;
            V1, // v1 vertex;
            V2, // v2 vertex;
        };

        public class MosaicTypes
        {
            public static readonly int RECT = 0;
            public static readonly int OVAL = 1;
            public static readonly int CURVE = 2;

            public static readonly int NUM_TYPES = 3;
        }

        /// <summary>
        /// The values match the item order of interpolationCombo (Flat, Liner, Smooth), so the
        /// combo's SelectedIndex is stored directly as a layer's interpolation and read back the
        /// same way.
        /// </summary>
        public class InterpolationTypes
        {
            public static readonly int FLAT = 0;
            public static readonly int LINER = 1;
            public static readonly int SMOOTH = 2;

            public static readonly int NUM_TYPES = 3;
        }

        /// <summary>
        /// Each value is an index into the formats array and matches the item order of
        /// formatTypeCombo (PNG, BMP, JPG).
        /// </summary>
        public class FormatTypes
        {
            public static readonly int PNG = 0;
            public static readonly int BMP = 1;
            public static readonly int JPEG = 2;

            public static readonly int NUM_TYPES = 3;
        }
        #endregion

        #region variables
        /// <summary>
        /// Null whenever no project is open; most procedures test for this before they touch it.
        /// </summary>
        private MosProject project;

        // mouse buffering information
        private Point ml, mc, mr; // for mouse_left,center,right;

        // GUI information
        private MosBox mosBox;

        /// <summary>
        /// Not null only while a repeat-copy dialog is open, which keeps a second dialog from being
        /// opened.
        /// </summary>
        private RepeatCopyDialog rcDialog;

        private System.Drawing.Imaging.ImageFormat[] formats;
        
        /// <summary>
        /// Created before InitializeComponent because SetEnableAll and MainForm_Resize set its
        /// Visible property.
        /// </summary>
        private MosBezTool toolBox;
        #endregion

        #region variable_property
        /// <summary>
        /// The track bar's Value is the current frame, so the current frame always stays within the
        /// bar's Minimum to Maximum range.
        /// </summary>
        private int CurrentFrame
        {
            get
            {
                return frameBar.Value;
            }
            set
            {
                frameBar.Value = value;
            }
        }
        #endregion

        #region initialize
        public MainForm()
        {
            // Must exist before SetEnableAll(false) below, which hides it.
            toolBox = new MosBezTool(this);
            InitializeComponent();
            // Must run before SetComponentText, which reads the localized strings.
            MosLanguage.Init();

            SetEnableAll(false);

            // The designer already sets 16, so this raises no ValueChanged while project is still
            // null.
            this.mosaicSizeNum.Value = 16;

            // Captures the designer size as the smallest window size; MainForm_Resize and
            // SetupControlls both measure against it.
            this.MinimumSize = this.Size;
            frameBar.MinimumSize = frameBar.Size;

            // Raises SelectedIndexChanged; with project still null the handler only calls
            // RefreshFrame, whose JumpFrame leaves the project alone.
            this.interpolationCombo.SelectedIndex = InterpolationTypes.LINER;
            this.formatTypeCombo.SelectedIndex = FormatTypes.PNG;
            // The array is filled with one ImageFormat per FormatTypes value, in the same order as
            // formatTypeCombo.
            formats = new ImageFormat[FormatTypes.NUM_TYPES];
            formats[FormatTypes.PNG] = ImageFormat.Png;
            formats[FormatTypes.BMP] = ImageFormat.Bmp;
            formats[FormatTypes.JPEG] = ImageFormat.Jpeg;

            rcDialog = null;
            project = null;

            
            this.SetComponentText();
        }

        /// <summary>
        /// Replaces the designer captions with the MosLanguage strings; the designer text stays
        /// only on controls not listed here.
        /// </summary>
        private void SetComponentText()
        {
            // メニュー
            fileToolStripMenuItem.Text = MosLanguage.FileMenu;
            editToolStripMenuItem.Text = MosLanguage.EditMenu;
            layerToolStripMenuItem.Text = MosLanguage.LayerMenu;
            viewToolStripMenuItem.Text = MosLanguage.ViewMenu;
            helpToolStripMenuItem.Text = MosLanguage.HelpMenu;

            newProjectToolStripMenuItem.Text = MosLanguage.FileNew;
            openProjectToolStripMenuItem.Text = MosLanguage.FileOpen;
            closeProjectToolStripMenuItem.Text = MosLanguage.FileClose;
            saveProjectToolStripMenuItem.Text = MosLanguage.FileSave;
            saveAsProjectToolStripMenuItem.Text = MosLanguage.FileSaveAs;
            outputToolStripMenuItem.Text = MosLanguage.FileOutput;
            exitApplicationToolStripMenuItem.Text = MosLanguage.FileExit;

            cutNodeToolStripMenuItem.Text = MosLanguage.EditCutNode;
            copyNodeToolStripMenuItem.Text = MosLanguage.EditCopyNode;
            pasteNodeToolStripMenuItem.Text = MosLanguage.EditPasteNode;
            repeatCopyToolStripMenuItem.Text = MosLanguage.EditRepeatCopy;
            deleteNodeToolStripMenuItem.Text = MosLanguage.EditDeleteNode;
            skipFramesToolStripMenuItem.Text = MosLanguage.EditSkipFrame;
            plus10framesToolStripMenuItem.Text = MosLanguage.EditPlus10Frames;
            minus10framesToolStripMenuItem.Text = MosLanguage.EditMinus10Frames;
            plus100FramesToolStripMenuItem.Text = MosLanguage.EditPlus100Frames;
            minus100FramesToolStripMenuItem.Text = MosLanguage.EditMinus100Frames;
            skipNodeToolStripMenuItem.Text = MosLanguage.EditSkipNode;
            prevNodeToolStripMenuItem.Text = MosLanguage.EditPrevNode;
            nextNodeToolStripMenuItem.Text = MosLanguage.EditNextNode;

            createNewLayerToolStripMenuItem.Text = MosLanguage.LayerCreateNewLayer;
            changeLayerToolStripMenuItem.Text = MosLanguage.LayerChangeLayer;
            prevLayerToolStripMenuItem.Text = MosLanguage.LayerPrevLayer;
            nextLayerToolStripMenuItem.Text = MosLanguage.LayerNextLayer;
            showAllLayersToolStripMenuItem.Text = MosLanguage.LayerShowAllLayers;
            deleteLayerToolStripMenuItem.Text = MosLanguage.LayerDeleteLayer;
            layerSortToolStripMenuItem.Text = MosLanguage.LayerSortLayer;
            downLayerToolStripMenuItem.Text = MosLanguage.LayerDownLayer;
            upLayerToolStripMenuItem.Text = MosLanguage.LayerUpLayer;

            showPreviewToolStripMenuItem.Text = MosLanguage.ViewShowPreview;
            scaleToolStripMenuItem.Text = MosLanguage.ViewScale;
            realSizeToolStripMenuItem.Text = MosLanguage.ViewRealSize;
            halfSizeToolStripMenuItem.Text = MosLanguage.ViewHalfSize;
            doubleSizeToolStripMenuItem.Text = MosLanguage.ViewDoubleSize;

            aboutToolStripMenuItem.Text = MosLanguage.HelpAbout;

            // コンポーネント
            layerPropertyGroup.Text = MosLanguage.LayerProperty;
            layerNoLabel.Text = MosLanguage.LayerNumber;
            mosaicSizeLabel.Text = MosLanguage.MosaicSize;
            interpolationLabel.Text = MosLanguage.Interpolation;
            checkZeroLoop.Text = MosLanguage.ZeroLoop;
            prevLayerButton.Text = MosLanguage.PrevLayer;
            nextLayerButton.Text = MosLanguage.NextLayer;

            nodePropertyGroup.Text = MosLanguage.NodeProperty;
            frameLabel.Text = MosLanguage.NodeFrame;
            verticesLabel.Text = MosLanguage.Vertices;
            prevNodeButton.Text = MosLanguage.PrevNode;
            nextNodeButton.Text = MosLanguage.NextNode;

            outputGroup.Text = MosLanguage.OutputSetting;
            formatTypeLabel.Text = MosLanguage.SaveFormat;
        }
        #endregion

        #region eventHander

        #region MenuStrip

        private void newProjectNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void outputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Output is not available in this build; the handler only shows a notice.
            MessageBox.Show("You cannot use Output method.\nThis is trial version.", "Output");
        }

        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AskClose returns true without a prompt when nothing is open, so Close then only
            // disables the controls again.
            if (AskClose())
            {
                UnsafeCloseProject();
            }
        }

        private void exitApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitApplication();
        }

        private void saveAsProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = saveFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    project.SaveAsProject(saveFileDialog.FileName);
                    // Save is enabled only when the project reports it can now overwrite its file.
                    this.saveProjectToolStripMenuItem.Enabled = project.IsAbleToOverwrite();
                }
                catch (Exception ex)
                {
                    MosLanguage.ShowError(ex.Message, "ERROR : " + MosLanguage.FileSave + "/" + MosLanguage.FileSaveAs);
                }
            }
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void cutNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The node is copied to the clipboard before it is removed; reversing these calls
            // would copy nothing from the now-empty frame.
            CopyNode();
            DeleteNode();
        }

        private void copyNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyNode();
        }

        private void pasteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteNode();
        }

        private void deleteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteNode();
        }

        private void plus10framesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int val = frameBar.Value + 10;
            // Clamps to the last frame: with 120 frames and the bar at 115, 125 is out of range
            // and 119 is used instead.
            JumpFrame((val < project.NumFrames) ? (val) : project.NumFrames - 1);
        }

        private void minus10framesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int val = frameBar.Value - 10;
            // Clamps at frame 0: from frame 4, -6 becomes 0.
            JumpFrame((val >= 0) ? (val) : 0);
        }

        private void plus100FramesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            int val = frameBar.Value + 100;
            JumpFrame((val < project.NumFrames) ? (val) : project.NumFrames - 1);
        }

        private void minus100FramesToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            int val = frameBar.Value - 100;
            JumpFrame((val >= 0) ? (val) : 0);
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
            // The View menu is enabled only after SetupControlls has created mosBox, so mosBox is
            // not null here.
            this.mosBox.SetEnable(this.showPreviewToolStripMenuItem.Checked);
            this.RefreshImageOnly();
        }

        private void realSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetScale(1.0f);
        }

        private void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetScale(0.5f);
        }

        private void doubleSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetScale(2.0f);
        }

        private void createNewLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewLayer();
            RefreshFrame();
            // SetLayer re-syncs the layer number, mosaic size and zero-loop controls with
            // whichever layer is current after creation.
            SetLayer(project.NumCurLayer);
        }

        private void showAllLayersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is read while drawing, so RefreshFrame repaints with the new setting.
            project.allLayerPreview = showAllLayersToolStripMenuItem.Checked;
            RefreshFrame();
        }

        private void upLayerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int num = project.LayerList.Count;

            if (num >= 2 && project.NumCurLayer < num - 1)
            {
                // Reversing two list entries swaps the current layer with the one above it; with
                // three layers and NumCurLayer 1, entries 1 and 2 trade places and the index moves
                // to 2, so the same layer stays selected.
                project.LayerList.Reverse(project.NumCurLayer, 2);
                project.NumCurLayer++;
                SetLayer(project.NumCurLayer);
            }
        }

        private void downLayerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int num = project.LayerList.Count;

            if (num >= 2 && project.NumCurLayer > 0)
            {
                // Swaps the current layer with the one below it, then moves the index down one
                // step so the moved layer stays selected.
                project.LayerList.Reverse(project.NumCurLayer - 1, 2);
                project.NumCurLayer--;
                RefreshFrame();
                SetLayer(project.NumCurLayer);
            }
        }

        private void deleteLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteLayer();
            // After a removal the current index can point at another layer, so the layer controls
            // are reloaded.
            SetLayer(project.NumCurLayer);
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
            // The form's own icon is passed to the dialog, which is shown modally and disposed
            // once it closes.
            Version version = new Version(this.Icon);
            version.ShowDialog(this);
            version.Dispose();
        }
        #endregion


        #region FrameBar
        private void frameBar_Scroll(object sender, EventArgs e)
        {
            // Scroll is raised only by user moves of the bar; RefreshFrame carries the new bar
            // value into the numeric box, project and labels.
            this.RefreshFrame();
        }
        #endregion

        #region Layer, Node Form components

        private void mosaicSizeNum_ValueChanged(object sender, EventArgs e)
        {             
            // Also runs when SetLayer loads a layer's size into the box; the same value is then
            // written back and the frame refreshed.
            project.GetCurrentLayer().size = (int)mosaicSizeNum.Value;
            RefreshFrame();
        }

        private void prevNodeButton_Click(object sender, EventArgs e)
        {
            PrevNode();
        }

        private void nextNodeButton_Click(object sender, EventArgs e)
        {
            NextNode();
        }
        #endregion

        #region MainForm mouse event handler
        // mouse handler (on Formsurface)
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            RefreshImageOnly();
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (project == null) return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The left press point is kept in ml whatever the mode.
                ml = e.Location;
                if (project.editMode != EditMode.TOOL_VIEW)
                {
                    // A press goes to mosBox only inside its area and outside view mode; a full
                    // RefreshFrame follows only when mosBox reports a change.
                    if (mosBox.Contains(e.Location)
                        && mosBox.OnMouseDown(e.Location, project))
                    {
                        RefreshFrame();
                        return;
                    }
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The right press point is the origin for rotation, which MouseMove and MouseUp
                // measure by vertical distance from it.
                mr = e.Location;
                return;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                mc = e.Location;
                return;
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (project == null) return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Releasing inside the image finishes the mosBox operation; releasing outside
                // during a drag drops the drag by clearing whileEvent.
                if (mosBox.Contains(e.Location))
                {
                    if (mosBox.OnMouseUp(e.Location, project))
                    {
                        RefreshFrame();
                        return;
                    }
                }
                else if(mosBox.whileEvent)
                {
                    // cancel while event
                    mosBox.whileEvent = false;
                    RefreshFrame();
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (project.editMode == EditMode.TOOL_MOVECENTER)
                {
                    // Rotation is the vertical distance the pointer moved while the right button
                    // was held: pressed at y=100 and released at y=140 gives 40.
                    mosBox.SetRotation(e.Location.Y - mr.Y, project);
                    RefreshFrame();
                }
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (project == null) return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (mosBox.Contains(e.Location))
                {
                    // During a drag only the image is redrawn, since frame labels and controls do
                    // not change until the button is released.
                    if(mosBox.OnMouseMove(e.Location, project))
                    {
                        RefreshImageOnly();
                    }
                }
                else if(mosBox.whileEvent)
                {
                    RefreshImageOnly();
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (project.editMode == EditMode.TOOL_MOVECENTER)
                {
                    // Shows a rotation preview with the same vertical-distance measure that
                    // MouseUp commits.
                    mosBox.SetRotationPreview(e.Location.Y - mr.Y);

                    RefreshImageOnly();
                }
            }
        }
        #endregion

        #region layer form
        private void prevLayerButton_Click(object sender, EventArgs e)
        {
            PrevLayer();
        }

        private void nextLayerButton_Click(object sender, EventArgs e)
        {
            NextLayer();
        }
        #endregion

        #region frameNumeric
        private void frameNumeric_ValueChanged(object sender, EventArgs e)
        {
            int num = (int)frameNumeric.Value;

            // An out-of-range value is replaced by the bar's value; that assignment re-enters this
            // handler with an in-range number, which then goes to JumpFrame.
            if (num < 0 || num >= project.NumFrames)
            {
                frameNumeric.Value = frameBar.Value;
                return;
            }

            JumpFrame(num);
        }
        #endregion

        #region interpolationCombo
        private void interpolationCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (project != null)
            {
                // The combo index is stored as the layer's interpolation; JumpFrame also sets the
                // combo from the layer, which raises this handler and writes the same value back.
                project.GetCurrentLayer().interpolation
                    = interpolationCombo.SelectedIndex;
            }
            RefreshFrame();
        }
        #endregion

        #region checkZeroLoop
        private void checkZeroLoop_CheckedChanged(object sender, EventArgs e)
        {
            if (project != null)
            {
                project.GetCurrentLayer().zeroLoop = checkZeroLoop.Checked;
            }
            RefreshFrame();
        }
        #endregion

        #region MainForm
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes on only if the user confirms the exit prompt.
            e.Cancel = !this.ExitApplication();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The tool window is hidden while the main window is minimized and made visible again
            // on any other resize.
            if (this.WindowState == FormWindowState.Minimized)
            {
                toolBox.Visible = false;
                return;
            }

            // The bar grows by as much as the window has grown past its minimum: a bar minimum of
            // 192 and a window 200 pixels wider than its minimum give a width of 392.
            frameBar.Width = frameBar.MinimumSize.Width + this.Width - this.MinimumSize.Width;
            toolBox.Visible = true;
        }
        #endregion

        #region MosBezTool
        /// <summary>
        /// Called by the tool window when a tool is chosen; the mode is applied only once a project
        /// and mosBox exist.
        /// </summary>
        public void MosBezToolChanged(EditMode state)
        {
            SetEditMode(state);
        }

        public void MosBezLRPressed(bool isLeft)
        {
            if (project != null)
            {
                // Looks up the node shown on the current frame of the current layer; null means
                // there is none to step through.
                MosInfo info = project.GetInfoOne(project.NumCurLayer);

                if (info == null)
                {
                    project.selectedEdge = 0;
                }
                else
                {
                    // Steps the selected edge left or right and wraps around: with 4 vertices,
                    // left from 0 goes to 3 and right from 3 goes to 0.
                    int no = project.selectedEdge;
                    no = no + (isLeft ? -1 : 1);
                    if (no < 0)
                    {
                        no = info.node.polylist.Count - 1;
                    }
                    else if (no >= info.node.polylist.Count)
                    {
                        no = 0;
                    }
                    project.selectedEdge = no;
                }
                RefreshImageOnly();
            }
        }
        #endregion
        #endregion

        #region procedure


        #region internal utilities
        /// <summary>
        /// Makes a layer current and loads its settings into the layer controls; every failure is
        /// reported in an error box, not passed on.
        /// </summary>
        private void SetLayer(int layer_index)
        {
            try
            {
                // Both checks throw into the catch below, so a missing project and an empty layer
                // list show the same message.
                if (project == null)
                {
                    throw new Exception(MosLanguage.ErrNoLayers);
                }

                if (project.NumLayers == 0)
                {
                    throw new Exception(MosLanguage.ErrNoLayers);
                }

                project.NumCurLayer = layer_index;
                // The index is read back from the project, so the label and controls show whatever
                // index the NumCurLayer setter keeps.
                layer_index = project.NumCurLayer;

                // Shown 1-based: index 0 of 3 layers reads "1 / 3".
                layerNoNum.Text = (layer_index + 1).ToString() + " / " + (project.NumLayers);

                MosLayer layer = project.GetCurrentLayer();

                // The box's minimum is 2, and NumericUpDown throws for a value outside its range;
                // that exception lands in this method's catch.
                mosaicSizeNum.Value = layer.size;

                // Changing the checkbox raises checkZeroLoop_CheckedChanged, which writes the
                // value back to the layer and refreshes the frame.
                this.checkZeroLoop.Checked = layer.zeroLoop;

                this.RefreshImageOnly();
            }
            catch (Exception e)
            {
                MosLanguage.ShowError(e.Message, "ERROR - " + MosLanguage.LayerChangeLayer);
            }
        }

        // リフレッシュ
        private void RefreshImageOnly()
        {
            if (mosBox != null)
            {
                // Draws directly with a Graphics object from CreateGraphics instead of
                // invalidating the form; nothing is drawn while mosBox is null, that is, before
                // SetupControlls or after a close.
                using (Graphics g = this.CreateGraphics())
                {
                    this.mosBox.paint(g, project);
                }
            }
        }

        private void RefreshFrame()
        {
            // Re-applies the bar's current value so the labels and image follow a change made to
            // the project.
            JumpFrame(CurrentFrame);
        }

        /// <summary>
        /// Central frame update: it writes the frame to the bar, the numeric box and the project,
        /// then loads the current layer's interpolation and the node and vertex labels.
        /// </summary>
        private void JumpFrame(int frame)
        {
            frameBar.Value = frame;
            // Changing frameNumeric raises its ValueChanged, which calls JumpFrame again with the
            // same frame; that nested call finds both controls already equal and raises nothing
            // more. Assigning frameBar.Value does not raise Scroll.
            frameNumeric.Value = frame;

            if (project != null)
            {
                project.NumCurFrame = frame;
                this.interpolationCombo.SelectedIndex = project.GetCurrentLayer().interpolation;
                frameNum.Text = project.BetweenNodeString;
                MosInfo info = project.GetInfoOne(project.NumCurLayer);
                if (info == null)
                {
                    // An empty vertex count means the current layer has no node at this frame.
                    verticesNum.Text = "";
                }
                else
                {
                    verticesNum.Text = info.node.polylist.Count.ToString();
                }

                this.RefreshImageOnly();
            }
        }

        // new project
        private void NewProject()
        {
            // An open project is closed only after the user agrees; declining leaves it untouched.
            if (project != null)
            {
                if (!AskClose())
                {
                    return;
                }
                else
                {
                    UnsafeCloseProject();
                }
            }

            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The project is built in a temporary object so a failure leaves project null and the
            // controls disabled.
            MosProject tmpProject = new MosProject();

            try
            {
                tmpProject.NewProject(folderBrowserDialog.SelectedPath);
            }
            catch (Exception e)
            {
                MosLanguage.ShowError(e.Message, "ERROR : " + MosLanguage.FileNew);
                return;
            }
            project = tmpProject;

            project.allLayerPreview = showAllLayersToolStripMenuItem.Checked;

            // Runs before SetupControlls; mosBox is still null here, so SetLayer sets the controls
            // but draws nothing.
            SetLayer(0);

            SetupControlls();
            // A new project has no file to overwrite yet, so Save stays off until Save As
            // succeeds.
            this.saveProjectToolStripMenuItem.Enabled = false;
        }

        // set Enabled all
        private void SetEnableAll(bool enable)
        {
            // New, Open, Exit and the Help menu are not touched, so they stay usable with no
            // project open.
            this.mosaicSizeNum.Enabled = enable;

            this.frameNumeric.Enabled = enable;
            this.frameBar.Enabled = enable;

            this.editToolStripMenuItem.Enabled = enable;
            this.layerToolStripMenuItem.Enabled = enable;
            this.viewToolStripMenuItem.Enabled = enable;

            this.closeProjectToolStripMenuItem.Enabled = enable;

            this.saveProjectToolStripMenuItem.Enabled = enable;
            this.saveAsProjectToolStripMenuItem.Enabled = enable;

            this.outputToolStripMenuItem.Enabled = enable;

            this.nextLayerButton.Enabled = enable;
            this.prevLayerButton.Enabled = enable;
            this.nextNodeButton.Enabled = enable;
            this.prevNodeButton.Enabled = enable;

            this.interpolationCombo.Enabled = enable;
            this.checkZeroLoop.Enabled = enable;

            this.toolBox.Visible = enable;
        }

        // PrevLayer
        private void PrevLayer()
        {
            // The range of the index is left to SetLayer and the NumCurLayer setter; RefreshFrame
            // then updates the frame labels for the new layer.
            SetLayer(project.NumCurLayer - 1);
            RefreshFrame();
        }

        // NextLayer
        private void NextLayer()
        {
            SetLayer(project.NumCurLayer + 1);
            RefreshFrame();
        }


        // PrevNode
        private void PrevNode()
        {
            if (project != null)
            {
                // Asks the current layer for the node before the current frame; null means there
                // is none and the frame does not change.
                MosNode node = project.GetCurrentLayer().PrevNode(project.NumCurFrame);
                if (node != null)
                {
                    JumpFrame(node.frame);
                }
            }
        }

        // NextNode
        private void NextNode()
        {
            if (project != null)
            {
                // Asks the current layer for the node after the current frame; null means there is
                // none and the frame does not change.
                MosNode node = project.GetCurrentLayer().NextNode(project.NumCurFrame);
                if (node != null)
                {
                    JumpFrame(node.frame);
                }
            }
        }


        // createNewLayer
        private void CreateNewLayer()
        {
            if (project != null)
            {
                project.CreateNewLayer();
            }
        }

        // RemoveLayer
        private void DeleteLayer()
        {
            if (project != null)
            {
                // The last remaining layer cannot be removed; the user gets an error instead.
                if (project.NumLayers <= 1)
                {
                    MosLanguage.ShowError(MosLanguage.ErrLastLayer, "ERROR - " + MosLanguage.LayerDeleteLayer);
                }
                else
                {
                    DialogResult result = MosLanguage.ShowAsk(MosLanguage.AskDeleteLayer, "QUESTION - " + MosLanguage.LayerDeleteLayer);

                    if (result == DialogResult.Yes)
                    {
                        project.RemoveLayer(project.NumCurLayer);
                    }
                }
            }

            // Runs even when nothing was removed, so the frame labels stay in step with the layer
            // that is current now.
            RefreshFrame();
        }

        // Save Project
        private void SaveProject()
        {
            try
            {
                project.SaveProject();
            }
            catch (Exception e)
            {
                MosLanguage.ShowError(e.Message, "ERROR : " + MosLanguage.FileSave + "/" + MosLanguage.FileSaveAs);
            }
        }

        // Open Project
        private void OpenProject()
        {
            // The close prompt comes before the file dialog, and the old project is released only
            // after a file is chosen; cancelling the dialog keeps it open.
            if (AskClose())
            {
                DialogResult result = openFileDialog.ShowDialog();
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                if (project != null)
                {
                    UnsafeCloseProject();
                }

                String filename = openFileDialog.FileName;

                MosProject tmpProject = new MosProject();

                try
                {
                    tmpProject.OpenProject(filename);
                }
                catch (Exception e)
                {
                    // The temporary project is released on failure; the old project has already
                    // been closed, so the form is left with none.
                    tmpProject.Release();
                    MosLanguage.ShowError(e.Message, "ERROR : " + MosLanguage.FileOpen);
                    return;
                }
                project = tmpProject;
                project.allLayerPreview = showAllLayersToolStripMenuItem.Checked;

                SetLayer(0);

                SetupControlls();
                // An opened project came from a file, so Save can overwrite that file straight
                // away.
                this.saveProjectToolStripMenuItem.Enabled = true;
            }
        }

        // setup controlls for image
        private void SetupControlls()
        {
            // The image area sits at x=186, in line with frameNumeric's left edge, and at y=69,
            // just below the frame bar, which starts at y=27 and is 42 high.
            mosBox = new MosBox(186, 69, project.ImageSize, project.scaling);

            // image + borders = width, height
            int width = project.ImageSize.Width + 206;
            // Adds 20 to the image area's left offset of 186 for the width, and the image area's
            // top offset for the height: a 640x480 image gives 846 by 549 before the window frame
            // is added.
            int height = project.ImageSize.Height + 69;

            // frame bar height
            int frameBarHeight = this.PointToScreen(frameBar.Location).Y - this.Top - frameBar.Top;

            // title and menu bar
            Size = new Size(width, height + 20 + frameBarHeight);
            // The window is never made smaller than the minimum size captured in the constructor.
            Size = new Size((Size.Width < MinimumSize.Width)? MinimumSize.Width : Size.Width,
                            (Size.Height < MinimumSize.Height)? MinimumSize.Height : Size.Height);


            // Values are reset to 0 before the ranges change; setting frameNumeric here raises its
            // ValueChanged, which jumps to frame 0 of the new project.
            frameBar.Value = 0;
            frameBar.Minimum = 0;
            frameBar.Maximum = project.NumFrames - 1;

            frameNumeric.Value = 0;
            frameNumeric.Minimum = frameBar.Minimum;
            frameNumeric.Maximum = frameBar.Maximum;

            this.mosBox.SetEnable(this.showPreviewToolStripMenuItem.Checked);

            // Resets the tool window's choice to its first entry for the new project.
            toolBox.SelectRadio(0);
            
            JumpFrame(0); // on set on layer is done at SetLayer method 

            // Enabling comes last, after mosBox and the frame ranges exist, since the enabled
            // handlers depend on both.
            SetEnableAll(true);
        }

        public static bool CheckSupportVersions(int version)
        {
            if ((version < OLDESTSUPPORT) || (version > FILEVERSION))
            {
                return false;
            }
            return true;
        }

        // 保存しなくていいの？
        private bool AskClose()
        {
            // Nothing open means nothing to lose, so true is returned without a prompt.
            if (project != null)
            {
                DialogResult result = MosLanguage.ShowAsk(MosLanguage.AskClose, "QUESTION : " + MosLanguage.FileClose);
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes without a prompt; callers run AskClose first. Clearing mosBox stops
        /// RefreshImageOnly from drawing.
        /// </summary>
        private void UnsafeCloseProject()
        {

            if (project != null)
            {
                project.Release();
                project = null;
            }
            mosBox = null;
            this.saveProjectToolStripMenuItem.Enabled = false;
            SetEnableAll(false);
        }

        // copy node
        private void CopyNode()
        {
            if (project != null)
            {
                // Only the node on the current frame of the current layer is copied; with no node
                // there the clipboard is left as it was.
                MosInfo info = project.GetInfoOne(project.NumCurLayer);
                if (info != null)
                {
                    XmlDocument xDoc = new XmlDocument();
                    XmlNode xNode = info.node.ToXmlNode(xDoc);
                    xDoc.AppendChild(xNode);

                    // The node travels as XML text; the second argument keeps the data on the
                    // clipboard after the application exits.
                    Clipboard.SetDataObject(xDoc.InnerXml, true);
                }
            }
        }

        // paste node
        private void PasteNode()
        {
            if (project != null)
            {
                string str = Clipboard.GetText();
                if (str != null)
                {
                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        // With no resolver, external references in the pasted XML are not fetched.
                        xDoc.XmlResolver = null;
                        xDoc.LoadXml(str);
                        XmlNode xNode = xDoc.FirstChild;

                        MosNode mNode = new MosNode(xNode);
                        if (mNode != null)
                        {
                            // The pasted node takes the current frame, whatever frame it was
                            // copied from.
                            mNode.frame = CurrentFrame;
                            project.GetCurrentLayer().SetNode(mNode);
                            RefreshFrame();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads the integer from start up to the next separator, or to the end of the string, and
        /// moves start past the separator. For "3,45" from 0 it returns 3 and sets start to 2; the
        /// next call returns 45, sets end to -1 and start to 0; a third call throws because end is
        /// negative. The caller must pass end ≥ 0 on the first call. int.Parse uses the current
        /// culture.
        /// </summary>
        public static int ParseIntToken(string str, ref int start, ref int end, char separator)
        {
            if ((str.Length <= start) || (end < 0))
            {

                throw new Exception(MosLanguage.ErrEndOfFile);
            }

            end = str.IndexOf(separator, start);
            int ret;
            if (end >= 0)
            {
                ret = int.Parse(str.Substring(start, end - start));
            }
            else
            {
                ret = int.Parse(str.Substring(start));
            }
            start = end + 1;
            return ret;
        }

        /// <summary>
        /// Works like ParseIntToken but parses with the invariant culture, so "1.5" is read the
        /// same under any locale setting.
        /// </summary>
        public static float ParseFloatToken(string str, ref int start, ref int end, char separator)
        {
            if ((str.Length <= start) || (end < 0))
            {
                throw new Exception(MosLanguage.ErrEndOfFile);
            }

            end = str.IndexOf(separator, start);
            float ret;
            if (end >= 0)
            {
                ret = float.Parse(str.Substring(start, end - start), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                ret = float.Parse(str.Substring(start), System.Globalization.CultureInfo.InvariantCulture);
            }
            start = end + 1;
            return ret;
        }

        // deleteNode
        private void DeleteNode()
        {
            if (project != null)
            {
                // Removes the node on the current frame of the current layer; the refresh shows
                // the result.
                project.GetCurrentLayer().RemoveNode(project.NumCurFrame);
                RefreshFrame();
            }
        }

        // Repeat Copy
        private void RepeatCopy()
        {
            if (project != null && rcDialog == null)
            {
                // The dialog is modeless; rcDialog stays set until RepeatCopyMethod or
                // CloseRepeatCopy clears it, so only one dialog can be open at a time.
                rcDialog = new RepeatCopyDialog(this);
                rcDialog.Visible = true;
            }
        }

        public void RepeatCopyMethod()
        {
            if (project == null || rcDialog == null)
            {
                return;
            }

            // Copies on the current layer only, or on every layer with the same dialog settings.
            if (rcDialog.allLayers == false)
            {
                RepeatCopyLayer(project.NumCurLayer);
            }
            else
            {
                for (int i = 0; i < project.NumLayers; i++)
                {
                    RepeatCopyLayer(i);
                }
            }
            // The dialog is disposed and cleared after one run, so repeat copy must be opened
            // again for the next use.
            rcDialog.Dispose();
            rcDialog = null;
            RefreshFrame();
        }

        private void RepeatCopyLayer(int layer)
        {
            List<MosNode> list = new List<MosNode>();
            // Collects nodes from frames srcStartFrame to srcStartFrame + loopLength - 1, keeping
            // only the first one found when onlyFirst is set.
            for (int i = 0; i < rcDialog.loopLength; i++)
            {
                MosNode node = project.LayerList[layer].GetThisFrameNode(rcDialog.srcStartFrame + i);
                if (node != null)
                {
                    list.Add(node);
                    if (rcDialog.onlyFirst) break;
                }
            }

            if (list.Count <= 0) return;

            for (int i = 0; i < rcDialog.copies; i++)
            {
                // Each copy starts loopLength frames after the one before, and nodes keep their
                // offset from the source start: source 10, length 5 and nodes at 10 and 13, with
                // target 50 and 2 copies, give frames 50, 53, 55 and 58.
                int startframe = rcDialog.trgStartFrame + rcDialog.loopLength * i;
                for (int j = 0; j < list.Count; j++)
                {
                    int frame = list[j].frame - rcDialog.srcStartFrame + startframe;
                    // Copies that would fall outside the project's frames are skipped; the others
                    // are still placed.
                    if(frame < 0 || frame >= project.NumFrames) continue;

                    // Each placement gets its own clone, so editing one copy leaves the source and
                    // the other copies unchanged.
                    MosNode node = list[j].Clone();
                    node.frame = frame;
                    project.LayerList[layer].SetNode(node);
                }
            }
        }

        /// <summary>
        /// Lets a new dialog be opened after this one is dismissed without running the copy.
        /// </summary>
        public void CloseRepeatCopy()
        {
            if (rcDialog != null)
            {
                rcDialog.Dispose();
                rcDialog = null;
            }
        }

        /// <summary>
        /// Needs an open project; project is not checked for null here.
        /// </summary>
        public int GetFrame()
        {
            return project.NumCurFrame;
        }

        public int GetFrameLength()
        {
            return project.NumFrames;
        }

        private bool ExitApplication()
        {
            // Returns true only when the user confirms, and the form is disposed in that case;
            // MainForm_FormClosing cancels the close when false comes back.
            DialogResult result = MosLanguage.ShowAsk(MosLanguage.AskExit, "QUESTION : " + MosLanguage.FileExit);
            if (result == DialogResult.Yes)
            {
                this.Dispose();
                return true;
            }
            return false;
        }

        private void SetScale(float scale)
        {
            if (project != null)
            {
                project.scaling = scale;
                // The drawing area is rebuilt at the same position with the new scale; the window
                // is not resized to fit.
                mosBox = new MosBox(mosBox.GetLocation().X, mosBox.GetLocation().Y, project.ImageSize, project.scaling);
                this.mosBox.SetEnable(this.showPreviewToolStripMenuItem.Checked);
                // Invalidate lets the form repaint its background over the old, possibly larger
                // image before RefreshFrame draws the new one.
                this.Invalidate();
                this.RefreshFrame();
            }
        }

        private void SetEditMode(EditMode mode)
        {
            // Mode changes are ignored until a project is open and its drawing area exists.
            if (project != null &&
                mosBox != null)
            {
                project.SetEditMode(mode);
                this.RefreshImageOnly();
            }
        }

        #endregion
        #endregion
    }
}
