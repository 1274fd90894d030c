/*
 * Drives Mosarinco's MainForm through menus, the mouse and dialogs, and checks its layer list,
 * image array and field values. Nodes are rectangles with a rotation, which Node shows as
 * frame:left,top,right,bottom,rotation. The overrides fill Window's hooks for this form, and
 * HasProject counts a project as open once the images are loaded. The numbers follow
 * MosarincoRules: linear steps, zeroLoop wrapping and a mosaic grid from the image origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Mosarinco.Tests
{
    // Mosarinco trial: each job through MainForm as a user drives it.
    public class MosarincoJobs : Window
    {
        /// <summary>
        /// The form's layer list, fetched through F by field name.
        /// </summary>
        List<MosLayer> Layers
        {
            get { return F<List<MosLayer>>("layers"); }
        }

        /// <summary>
        /// Reads the NumericUpDown named name plus Numeric, e.g. leftNumeric.
        /// </summary>
        decimal Field(string name)
        {
            return F<NumericUpDown>(name + "Numeric").Value;
        }

        /// <summary>
        /// Gives the frame's node, e.g. 0:10,10,40,30,0, or null when the frame has none.
        /// </summary>
        protected override string Node(int frame, int layer = 0)
        {
            MosNode n = Layers[layer].GetThisFrameNode(frame);
            return n == null ? null : n.ToString().Trim();
        }

        protected override bool HasProject
        {
            // A refused folder leaves images null.
            get { return F<Bitmap[]>("images") != null; }
        }

        protected override string Version
        {
            get { return "0.6.0.1"; }
        }

        protected override string[] Skips
        {
            get { return new[] { "plus10framesToolStripMenuItem", "minus10framesToolStripMenuItem1", "plus100FramesToolStripMenuItem2", "minus100FramesToolStripMenuItem3" }; }
        }

        protected override void Key(int frame)
        {
            // Sets a 4×4 rectangle at frame on the layer the form holds as current.
            Layers[F<int>("currentLayer")].SetNode(frame, 0, 0, 4, 4, 0);
        }

        protected override void Show()
        {
            Show(new MainForm());
        }

        protected override string NewItem
        {
            get { return "newProjectNToolStripMenuItem"; }
        }

        [Fact]
        public void Start_OpensTheMainWindowWithoutAProject()
        {
            Show();
            Assert.True(form.Visible);
            Assert.True(F<ToolStripItem>("newProjectNToolStripMenuItem").Enabled);
            // Edit stays disabled until a project exists.
            Assert.False(F<ToolStripItem>("editEToolStripMenuItem").Enabled);
        }

        [Fact]
        public void NewProject_LoadsTheFramesWithOneLayerAtFrameZero()
        {
            Open(3);
            Assert.Equal(3, F<Bitmap[]>("images").Length);
            Assert.Single(Layers);
            // The frame bar's maximum is the last index, 2 for three frames.
            Assert.Equal(2, F<TrackBar>("frameBar").Maximum);
            Assert.Equal(0, Frame);
            Assert.Equal("1 / 1", F<Label>("layerNoNum").Text);
            Assert.True(F<ToolStripItem>("editEToolStripMenuItem").Enabled);
        }

        [Fact]
        public void NewProject_RefusesAFolderWithoutImagesOrWithSizesThatDiffer()
        {
            Show();
            string empty = Ui.NewPath("");
            Directory.CreateDirectory(empty);
            Assert.Equal(new[] { "No images" }, New(empty));

            string mixed = Ui.Frames(2, 16, 16);
            // An 8×8 image in the 16×16 folder makes the sizes differ, so no images stay loaded
            // and Edit stays disabled.
            File.Copy(Path.Combine(Ui.Frames(1, 8, 8), "f000.png"), Path.Combine(mixed, "f005.png"));
            Assert.Equal(new[] { "The size of these images are different." }, New(mixed));
            Assert.Null(F<Bitmap[]>("images"));
            Assert.False(F<ToolStripItem>("editEToolStripMenuItem").Enabled);
        }

        [Fact]
        public void DrawNode_LeftDragSetsTheRectangleAndAnEditedFieldChangesIt()
        {
            Open();
            // Dragging from 40,30 up to 10,10 still gives left 10, top 10, right 40, bottom 30.
            Drag(40, 30, 10, 10);
            Assert.Equal("0:10,10,40,30,0", Node(0));
            Assert.Equal(new decimal[] { 10, 10, 40, 30 }, new[] { Field("left"), Field("top"), Field("right"), Field("bottom") });

            // A left of 50, past the right edge at 40, is put in order as left 40 and right 50.
            Ui.Enter(F<NumericUpDown>("leftNumeric"), 50);
            Assert.Equal("0:40,10,50,30,0", Node(0));
        }

        [Fact]
        public void MoveAndRotate_MiddleDragMovesTheNodeAndRightDragRotatesIt()
        {
            Open();
            Drag(10, 10, 40, 30);
            // The middle drag moves 10 right and 5 down, shifting 10,10,40,30 to 20,15,50,35.
            Mouse("Down", MouseButtons.Middle, 14, 11);
            Mouse("Move", MouseButtons.Middle, 24, 16);
            Assert.Equal("0:20,15,50,35,0", Node(0));

            // A right drag 10 pixels upward adds 10 to the rotation, and the rotation field shows
            // it.
            Mouse("Down", MouseButtons.Right, 114, 31);
            Mouse("Move", MouseButtons.Right, 114, 21);
            Assert.Equal("0:20,15,50,35,10", Node(0));
            Assert.Equal(10, Field("rotation"));
        }

        [Fact]
        public void Interpolation_TheChosenKindAndZeroLoopShapeTheFramesBetweenNodes()
        {
            Open(8);
            Layers[0].SetNode(0, 0, 0, 10, 10, 0);
            Layers[0].SetNode(4, 40, 0, 50, 10, 0);
            ComboBox kind = F<ComboBox>("interpolationCombo");
            var left = new List<decimal>();
            // At frame 1, a quarter of the way from left 0 to left 40, index 0 holds 0, index 1 is
            // linear at 10, and index 2 shows 6.
            Go(1);
            for (int i = 0; i < 3; i++)
            {
                kind.SelectedIndex = i;
                left.Add(Field("left"));
            }
            Assert.Equal(new decimal[] { 0, 10, 6 }, left);

            Go(6);
            // Frame 6 is past the last node, so the fields read 0.
            Assert.Equal(0, Field("right"));
            F<CheckBox>("checkZeroLoop").Checked = true;
            // With zeroLoop frames 4 to 8 wrap back to frame 0, and frame 6, halfway, gives left
            // 20.
            Assert.Equal(20, Field("left"));
        }

        [Fact]
        public void Layers_CreateNextPrevAndNextPastTheLastCreatesOne()
        {
            Open();
            Click("createNewLayerToolStripMenuItem");
            Assert.Equal("2 / 2", F<Label>("layerNoNum").Text);
            Click("prevLayerToolStripMenuItem");
            Assert.Equal("1 / 2", F<Label>("layerNoNum").Text);
            // From index 1, the last, the button moves to index 1 and the menu's next past the
            // last creates a third layer.
            F<Button>("nextLayerButton").PerformClick();
            Click("nextLayerToolStripMenuItem");
            Assert.Equal("3 / 3", F<Label>("layerNoNum").Text);
            // The drag goes to the current layer, index 2, only.
            Drag(0, 0, 8, 8);
            Assert.Null(Node(0, 0));
            Assert.Equal("0:0,0,8,8,0", Node(0, 2));
        }

        [Fact]
        public void Layers_SizeAndTypeBelongToTheCurrentLayerAndShowAllDrawsEveryLayer()
        {
            Open();
            Drag(0, 0, 8, 8);
            Click("createNewLayerToolStripMenuItem");
            Drag(20, 20, 30, 30);
            // Size and type change only the current, second layer, and the first keeps 16 and type
            // 0.
            F<NumericUpDown>("mosaicSizeNum").Value = 8;
            F<ComboBox>("mosaicTypeCombo").SelectedIndex = 1;
            Assert.Equal(new[] { 16, 8 }, new[] { Layers[0].size, Layers[1].size });
            Assert.Equal(new[] { 0, 1 }, new[] { Layers[0].type, Layers[1].type });
            Click("prevLayerToolStripMenuItem");
            Assert.Equal(16, F<NumericUpDown>("mosaicSizeNum").Value);

            MosBox box = F<MosBox>("mosBox");
            // mosInfo holds one entry for the current layer until Show all layers gives one per
            // layer.
            Assert.Single(Ui.Get<MosInfo[]>(box, "mosInfo"));
            Click("showAllLayersToolStripMenuItem");
            Assert.Equal(2, Ui.Get<MosInfo[]>(box, "mosInfo").Length);
        }

        [Fact]
        public void Preview_DrawsMosaicCellsInsteadOfTheOutline()
        {
            Open();
            Drag(8, 8, 24, 24);
            // The same back buffer object is read before and after the click.
            Bitmap shown = Ui.Get<Bitmap>(F<MosBox>("mosBox"), "backbuff");
            // Preview starts on: 10,10 and 20,20 show the centres 8,8 and 24,24 of their 16-pixel
            // cells.
            Assert.Equal(Color.FromArgb(8, 8, 0), shown.GetPixel(10, 10));
            Assert.Equal(Color.FromArgb(24, 24, 0), shown.GetPixel(20, 20));

            Click("showPreviewToolStripMenuItem");
            // Turning preview off draws the red outline at x 8, the rectangle's left edge, and
            // leaves the frame colour 10,10,0 inside.
            Assert.Equal(Color.FromArgb(255, 0, 0), shown.GetPixel(8, 15));
            Assert.Equal(Color.FromArgb(10, 10, 0), shown.GetPixel(10, 10));
        }

        [Fact]
        public void Edit_CopyCutPasteClippedToTheImageAndDeleteNode()
        {
            Open();
            Drag(10, 10, 40, 30);
            Click("copyToolStripMenuItem");
            // The clipboard text is left,top,right,bottom,rotation without the frame.
            Assert.Equal("10,10,40,30,0", Clipboard.GetText());
            Go(1);
            Click("pasteToolStripMenuItem");
            Assert.Equal("1:10,10,40,30,0", Node(1));

            Click("deleteNodeToolStripMenuItem");
            Assert.Null(Node(1));
            // A pasted rectangle reaching past the image is clipped, so -10,-10 becomes 0,0, and
            // its rotation of 5 is kept.
            Clipboard.SetDataObject("-10,-10,20,20,5", true);
            Click("pasteToolStripMenuItem");
            Assert.Equal("1:0,0,20,20,5", Node(1));
            // Text that isn't a rectangle leaves frame 1's node as it was.
            Clipboard.SetDataObject("not a node", true);
            Click("pasteToolStripMenuItem");
            Assert.Equal("1:0,0,20,20,5", Node(1));

            Go(0);
            Click("cutRectToolStripMenuItem");
            Assert.Null(Node(0));
            Assert.Equal("10,10,40,30,0", Clipboard.GetText());
        }

        [Fact]
        public void RepeatCopy_CopiesTheLoopToTheTargetAsManyTimesAsAsked()
        {
            Open();
            Drag(0, 0, 8, 8);
            Go(1);
            Drag(2, 2, 9, 9);
            // 0, 2, 4 and 2 copy the two-frame loop at frame 0 to frame 4, twice, so nodes 0 and 1
            // recur at 4 to 7.
            Form d = RepeatCopy("0", "2", "4", "2");
            Ui.Get<CheckBox>(d, "checkOnlyFirst").Checked = true;
            // Since frames 5 and 7 also get node 1, only-first is off after btnSetDefault.
            Ui.Get<Button>(d, "btnSetDefault").PerformClick();
            Assert.True(Ui.Get<CheckBox>(d, "checkAllLayers").Enabled && Ui.Get<CheckBox>(d, "checkOnlyFirst").Enabled);
            Ui.Get<Button>(d, "btnOK").PerformClick();
            Assert.Equal("4:0,0,8,8,0 5:2,2,9,9,0 6:0,0,8,8,0 7:2,2,9,9,0", string.Join(" ", new[] { Node(4), Node(5), Node(6), Node(7) }));
            Assert.True(d.IsDisposed);
            // The form drops its reference to the dialog once it closes.
            Assert.Null(F<RepeatCopyDialog>("rcDialog"));
            // A target inside the source copies the source as it was.
            Ui.Get<Button>(RepeatCopy("0", "2", "1", "1"), "btnOK").PerformClick();
            // Frame 2 gets node 1's original 2,2,9,9, although frame 1 is also a target of this
            // copy.
            Assert.Equal("1:0,0,8,8,0 2:2,2,9,9,0", Node(1) + " " + Node(2));
        }

        [Fact]
        public void RepeatCopy_RefusesBadValuesAndCancelCopiesNothing()
        {
            Open();
            Drag(0, 0, 8, 8);
            var said = new List<string>();
            // Each bad value raises one message and leaves the dialog open, so Cancel is what
            // closes it, and the single node left shows nothing was copied.
            foreach (var v in new[] { new[] { "0", "11", "4", "1" }, new[] { "0", "0", "4", "1" }, new[] { "10", "2", "4", "1" },
                new[] { "0", "2", "4", "-1" }, new[] { "0", "two", "4", "1" } })
            {
                Form d = RepeatCopy(v[0], v[1], v[2], v[3]);
                said.AddRange(Ui.Modal(() => Ui.Get<Button>(d, "btnOK").PerformClick()));
                Assert.False(d.IsDisposed);
                Ui.Get<Button>(d, "btnCancel").PerformClick();
                Assert.True(d.IsDisposed);
            }
            Assert.Equal(new[] { "Loop length is too long", "Loop length is too long", "Wring value", "Wring value", "Input error" }, said);
            Assert.Single(Layers[0].nodes);
        }

        [Fact]
        public void RepeatCopy_AllLayersOnlyFirstNodeAndNothingPastTheLastFrame()
        {
            Open();
            Drag(0, 0, 8, 8);
            Go(1);
            Drag(2, 2, 9, 9);
            Click("createNewLayerToolStripMenuItem");
            Go(0);
            Drag(1, 1, 5, 5);
            // The loop at 0..1 goes to frame 6 three times, aiming at 6, 8 and 10; with only the
            // first node of each loop copied, 6 and 8 get frame 0's node, and 10, past the last
            // frame, gets nothing.
            Form d = RepeatCopy("0", "2", "6", "3");
            // All layers applies the copy to layer 2 too, whose single node at 0 recurs at 6 and
            // 8.
            Ui.Get<CheckBox>(d, "checkAllLayers").Checked = true;
            Ui.Get<CheckBox>(d, "checkOnlyFirst").Checked = true;
            Ui.Get<Button>(d, "btnOK").PerformClick();
            Assert.Equal(new[] { 0, 1, 6, 8 }, Layers[0].nodes.ConvertAll(n => n.frame));
            Assert.Equal(new[] { 0, 6, 8 }, Layers[1].nodes.ConvertAll(n => n.frame));
        }

        [Fact]
        public void SaveAsSaveAndOpen_BringTheLayersAndNodesBack()
        {
            Open();
            Drag(10, 10, 40, 30);
            Click("createNewLayerToolStripMenuItem");
            F<NumericUpDown>("mosaicSizeNum").Value = 8;
            string file = Ui.NewPath(".mosar");
            F<SaveFileDialog>("saveFileDialog").FileName = file;
            Ui.Modal(() => Click("saveAsProjectToolStripMenuItem"), "Save");
            // The saved file begins with the header MOSARINCO0003.
            Assert.Equal("MOSARINCO0003", File.ReadAllLines(file)[0]);
            // A place that can't be written says why and keeps the project open.
            F<SaveFileDialog>("saveFileDialog").FileName = Path.Combine(Ui.NewPath(""), "x.mosar");
            // A folder from Ui.NewPath that was never created can't take the file: two messages
            // come up and the project stays open.
            Assert.Equal(2, Ui.Modal(() => Click("saveAsProjectToolStripMenuItem"), "Save").Count);
            Assert.True(HasProject);

            Layers[0].SetNode(3, 1, 2, 3, 4, 5);
            // Save writes to the file chosen by Save As, so the node set at frame 3 is in it.
            Click("saveProjectToolStripMenuItem");
            F<OpenFileDialog>("openFileDialog").FileName = file;
            Ui.Modal(() => Click("openProjectToolStripMenuItem"), "Yes", "Open");
            // Reopening brings back both layers, the first layer's nodes and the second layer's
            // size of 8.
            Assert.Equal(2, Layers.Count);
            Assert.Equal(new[] { "0:10,10,40,30,0", "3:1,2,3,4,5" }, new[] { Node(0), Node(3) });
            Assert.Equal(8, Layers[1].size);
            Assert.True(F<ToolStripItem>("saveProjectToolStripMenuItem").Enabled);
        }

        [Fact]
        public void Open_RefusesUnsupportedFilesMissingFoldersAndBrokenLayersOrNodes()
        {
            Show();
            string folder = Ui.Frames(2, 16, 16);
            var said = new List<string>();
            // The four files fail in turn on version 0002, a folder that does not exist, a layer
            // of size 1 and a node rotation of 400; the fourth gets as far as its node, so the
            // comment line before its folder is passed over.
            foreach (string text in new[] { "MOSARINCO0002\n" + folder + "\n0\n", "MOSARINCO0003\n" + folder + "-gone\n0\n",
                "MOSARINCO0003\n" + folder + "\n1\n1,0,1,0,0\n", "MOSARINCO0003\n# comment\n" + folder + "\n1\n16,0,1,0,1\n0:1,1,5,5,400\n" })
            {
                string file = Ui.NewPath(".mosar");
                File.WriteAllText(file, text);
                F<OpenFileDialog>("openFileDialog").FileName = file;
                said.Add(Ui.Modal(() => Click("openProjectToolStripMenuItem"), "Open")[1]);
                // A refused file leaves no images loaded.
                Assert.Null(F<Bitmap[]>("images"));
            }
            Assert.Equal(new[] { "Unsupported file", "This image folder is not found", "Failed at layer1", "Node is broken" }, said);
        }
    }
}
