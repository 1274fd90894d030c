/*
 * Drives MosarincoPlus's MainForm through menus, the tool palette, the mouse and dialogs, and
 * checks the MosProject it holds. The overrides fill Window's hooks for this form: Node renders a
 * node on one line, Key sets a node, Show starts the form from the build folder and NewItem names
 * the new-project item. Tests also share the clipboard, the working directory, MosLanguage's texts
 * and the thread culture, and the language test puts the last two back when it ends. Many tests
 * set a node straight on the project and then step frames so the form shows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace MosarincoPlus.Tests
{
    // MosarincoPlus trial: each job through MainForm as a user drives it.
    public class MosarincoPlusJobs : Window
    {
        // Where the build puts MosarincoPlus.exe and the shipped language.xml.
        public static readonly string Shipped = Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath);

        /// <summary>
        /// The form's MosProject, fetched through F by field name; it stays null after a refused
        /// new project.
        /// </summary>
        MosProject Project
        {
            get { return F<MosProject>("project"); }
        }

        /// <summary>
        /// The palette is a form of its own, which Dispose closes.
        /// </summary>
        MosBezTool Tools
        {
            get { return F<MosBezTool>("toolBox"); }
        }

        /// <summary>
        /// Gives the frame's node on layer index layer as one line, e.g. "0:3 10,10,10,10,10,10 …":
        /// frame and vertex count, then each vertex's point followed by its two handles; null when
        /// the frame has no node.
        /// </summary>
        protected override string Node(int frame, int layer = 0)
        {
            MosNode n = Project.LayerList[layer].GetCurrentNode(frame);
            return n == null ? null : n.ToString().Trim().Replace("\n", " ");
        }

        // One vertex a point, its handles on it.
        internal static MosNode Shape(int frame, params float[] xy)
        {
            var node = new MosNode(frame);
            // xy is read as x,y pairs, so its length must be even.
            for (int i = 0; i < xy.Length; i += 2)
            {
                node.polylist.Add(new BPoint(xy[i], xy[i + 1]));
            }
            return node;
        }

        protected override bool HasProject
        {
            get { return Project != null; }
        }

        protected override string Version
        {
            get { return "1.0.0"; }
        }

        protected override string[] Skips
        {
            get { return new[] { "plus10framesToolStripMenuItem", "minus10framesToolStripMenuItem", "plus100FramesToolStripMenuItem", "minus100FramesToolStripMenuItem" }; }
        }

        protected override void Key(int frame)
        {
            // Puts a one-vertex node at 1,1 on frame of the current layer.
            Project.GetCurrentLayer().SetNode(Shape(frame, 1, 1));
        }

        protected override void Show()
        {
            // MainForm reads language.xml from the working directory, so that is set to the build
            // folder before the form is made.
            Environment.CurrentDirectory = Shipped;
            Show(new MainForm());
        }

        protected override string NewItem
        {
            get { return "newProjectToolStripMenuItem"; }
        }

        // Picks the palette's tool: 1 view, 2 draw, 3 add, 4 delete, 5 move one, 6 move all, 7 move handle, 8 move center.
        void Tool(int number)
        {
            Ui.Get<RadioButton>(Tools, "radioTool" + number).PerformClick();
        }

        void Triangle()
        {
            // Vertices at 0,0, 30,0 and 0,30; going to frame 1 and back runs the form's frame
            // change with this node in place.
            Project.GetCurrentLayer().SetNode(Shape(0, 0, 0, 30, 0, 0, 30));
            Go(1);
            Go(0);
        }

        public override void Dispose()
        {
            // The palette is only disposed when the main form was made.
            if (form != null) Tools.Dispose();
            base.Dispose();
        }

        [Fact]
        public void Start_OpensWithTheTextsOfLanguageXmlAndThePaletteShowsWithAProject()
        {
            // An empty list means no message box came up, as a missing language.xml would raise
            // one.
            List<string> said = Ui.Modal(() => Show());
            Assert.Empty(said);
            Assert.True(form.Visible);
            Assert.Equal("&File", F<ToolStripItem>("fileToolStripMenuItem").Text);
            // The palette stays hidden until a project exists.
            Assert.False(Tools.Visible);
            New(Ui.Frames(2, 16, 16));
            Assert.True(Tools.Visible);
        }

        [Fact]
        public void NewProject_LoadsTheFramesWithOneLayerAtFrameZero()
        {
            Open(3);
            Assert.Equal(3, Project.NumFrames);
            Assert.Equal(1, Project.NumLayers);
            // The frame bar runs over indices, so three frames give a maximum of 2.
            Assert.Equal(2, F<TrackBar>("frameBar").Maximum);
            Assert.Equal(0, Frame);
            Assert.Equal("1 / 1", F<Label>("layerNoNum").Text);
        }

        [Fact]
        public void NewProject_RefusesAFolderWithoutImagesOrWithSizesThatDiffer()
        {
            Show();
            string empty = Ui.NewPath("");
            Directory.CreateDirectory(empty);
            Assert.Equal(new[] { "FAILED : No images" }, New(empty));

            string mixed = Ui.Frames(2, 16, 16);
            // An 8×8 image copied into the 16×16 folder as f005.png makes the sizes differ, and
            // the refused folder leaves Project null.
            File.Copy(Path.Combine(Ui.Frames(1, 8, 8), "f000.png"), Path.Combine(mixed, "f005.png"));
            Assert.Equal(new[] { "FAILED : Different sizes" }, New(mixed));
            Assert.Null(Project);
        }

        [Fact]
        public void Draw_ClickAddsAVertexAndDragPullsItsHandles()
        {
            Open();
            Tool(2);
            Assert.Equal(MainForm.EditMode.TOOL_DRAW, Tools.SelectedEditMode);
            // A drag that does not move leaves both handles on the vertex; the drag from 30,10 to
            // 30,20 pulls one handle to 30,20 and mirrors the other to 30,0, as the second vertex
            // shows.
            Drag(10, 10, 10, 10);
            Drag(30, 10, 30, 20);
            Drag(20, 30, 20, 30);
            Assert.Equal("0:3 10,10,10,10,10,10 30,10,30,0,30,20 20,30,20,30,20,30", Node(0));
            Assert.Equal("3", F<Label>("verticesNum").Text);
        }

        [Fact]
        public void Add_InsertsAfterTheSelectedEdgeWhichTheArrowsMove()
        {
            Open();
            Tool(2);
            Drag(10, 10, 10, 10);
            Drag(30, 10, 30, 10);
            Drag(20, 30, 20, 30);
            Tool(3);
            // After btnRight the selected edge is the one after the first vertex, so the click at
            // 20,5 lands between 10,10 and 30,10.
            Ui.Get<Button>(Tools, "btnRight").PerformClick();
            Drag(20, 5, 20, 5);
            Assert.Equal("0:4 10,10,10,10,10,10 20,5,20,5,20,5 30,10,30,10,30,10 20,30,20,30,20,30", Node(0));
            Ui.Get<Button>(Tools, "btnLeft").PerformClick();
            Ui.Get<Button>(Tools, "btnLeft").PerformClick();
            Drag(5, 20, 5, 20);
            // The first ToString line is the header, so index 5 is the fifth and last vertex.
            Assert.Equal("5,20,5,20,5,20", Project.GetCurrentLayer().GetCurrentNode(0).ToString().Split('\n')[5]);
        }

        [Fact]
        public void Delete_RemovesTheClickedVertexKeepsTheSelectedEdgeAndTheLastOneRemovesTheNode()
        {
            Open();
            Triangle();
            Tool(4);
            Drag(30, 0, 30, 0);
            Assert.Equal("0:2 0,0,0,0,0,0 0,30,0,30,0,30", Node(0));
            // Deleting 30,0 leaves the edge from 0,0 to 0,30 selected, so the vertex added at
            // 15,15 goes between them.
            Tool(3);
            Drag(15, 15, 15, 15);
            Assert.Equal("0:3 0,0,0,0,0,0 15,15,15,15,15,15 0,30,0,30,0,30", Node(0));
            Tool(4);
            Drag(0, 30, 0, 30);
            Drag(15, 15, 15, 15);
            // Removing the last vertex removes the whole node.
            Drag(0, 0, 0, 0);
            Assert.Null(Node(0));
        }

        [Fact]
        public void Move_OneVertexAHandleWithItsPairAHandleAloneOrAllVertices()
        {
            Open();
            // Two vertices, and the frame trip lets the form show them.
            Project.GetCurrentLayer().SetNode(Shape(0, 10, 10, 30, 10));
            Go(1);
            Go(0);
            Tool(2);
            // Adds a third vertex at 10,30 with one handle pulled to 10,40 and the other mirrored
            // to 10,20.
            Drag(10, 30, 10, 40);
            Tool(5);
            // Tool 5 moves a vertex together with its handles, from 30,10 to 35,15.
            Drag(30, 10, 35, 15);
            Assert.Equal("35,15,35,15,35,15", Project.GetCurrentLayer().GetCurrentNode(0).ToString().Split('\n')[2]);
            // Grabbing the handle at 10,40 and dropping it at 20,30 moves its pair to the mirror
            // point 0,30 about the vertex 10,30.
            Drag(10, 40, 20, 30);
            Assert.Equal("10,30,0,30,20,30", Project.GetCurrentLayer().GetCurrentNode(0).ToString().Split('\n')[3]);
            Tool(7);
            // Tool 7 moves one handle alone: 20,30 goes to 20,40 and its pair stays at 0,30.
            Drag(20, 30, 20, 40);
            Assert.Equal("10,30,0,30,20,40", Project.GetCurrentLayer().GetCurrentNode(0).ToString().Split('\n')[3]);
            Tool(6);
            // Tool 6 shifts every point and handle by the drag, 5 right and 2 down: 35,15 becomes
            // 40,17 and the handle 20,40 becomes 25,42.
            Drag(10, 10, 15, 12);
            Assert.Equal("0:3 15,12,15,12,15,12 40,17,40,17,40,17 15,32,5,32,25,42", Node(0));
        }

        [Fact]
        public void MoveCenter_StartsAtTheVerticesAverageLeftDragMovesItAndRightDragRotatesAboutIt()
        {
            Open();
            Triangle();
            Tool(8);
            // The centre starts at the mean of 0,0, 30,0 and 0,30, which is 10,10.
            Assert.Equal(new PointF(10, 10), Project.rotationCenter);
            Drag(30, 30, 10, 10);
            Assert.Equal(new PointF(10, 10), Project.rotationCenter);
            // This right drag of 90 pixels downward gives a quarter turn about 10,10: 30,0, which
            // is 20 right of and 10 above the centre, lands 10 left of and 20 below that
            // direction's start, at 20,30.
            Mouse("Down", MouseButtons.Right, 100, 0);
            Mouse("Up", MouseButtons.Right, 100, 90);
            var at = new List<string>();
            foreach (BPoint p in Project.GetCurrentLayer().GetCurrentNode(0).polylist)
            {
                // Rotation leaves float noise, so points are rounded before they are compared.
                at.Add(Math.Round(p.x) + "," + Math.Round(p.y));
            }
            Assert.Equal(new[] { "20,0", "20,30", "-10,0" }, at);
        }

        [Fact]
        public void Interpolation_TheChosenKindAndZeroLoopShapeTheFramesBetweenNodes()
        {
            Open(8);
            Project.GetCurrentLayer().SetNode(Shape(0, 0, 0));
            Project.GetCurrentLayer().SetNode(Shape(4, 40, 0));
            ComboBox kind = F<ComboBox>("interpolationCombo");
            var x = new List<float>();
            Go(1);
            // At frame 1, a quarter of the way from x 0 to x 40, index 0 holds 0, index 1 is
            // linear, 40·1/4 = 10, and index 2 eases in to 6.25.
            for (int i = 0; i < 3; i++)
            {
                kind.SelectedIndex = i;
                x.Add(Project.GetInfoOne(0).node.polylist[0].x);
            }
            Assert.Equal(new[] { 0f, 10f, 6.25f }, x);

            Go(6);
            // Frame 6 is past the last node, so without zeroLoop there is no shape.
            Assert.Null(Project.GetInfoOne(0));
            F<CheckBox>("checkZeroLoop").Checked = true;
            // With zeroLoop frames 4 to 8 wrap back to frame 0's x 0, and frame 6, halfway, gives
            // 20.
            Assert.Equal(20f, Project.GetInfoOne(0).node.polylist[0].x);
        }

        [Fact]
        public void Layers_CreateInsertsAfterTheCurrentNextPastTheLastCreatesOne()
        {
            Open();
            Project.GetCurrentLayer().SetNode(Shape(0, 1, 1));
            Click("createNewLayerToolStripMenuItem");
            Assert.Equal("2 / 2", F<Label>("layerNoNum").Text);
            // Size and zero loop belong to the new layer; going back shows layer 1's own values.
            F<NumericUpDown>("mosaicSizeNum").Value = 8;
            F<CheckBox>("checkZeroLoop").Checked = true;
            Click("prevLayerToolStripMenuItem");
            Assert.Equal(16, F<NumericUpDown>("mosaicSizeNum").Value);
            Assert.False(F<CheckBox>("checkZeroLoop").Checked);
            // Created from layer 1, the new layer goes to index 1 with size 16 and pushes the
            // size-8 layer to index 2.
            Click("createNewLayerToolStripMenuItem");
            Assert.Equal(new[] { 16, 16, 8 }, Project.LayerList.ConvertAll(l => l.size));
            // From index 1 the button moves to index 2, the last, and the menu's next past it
            // creates a fourth layer.
            F<Button>("nextLayerButton").PerformClick();
            Click("nextLayerToolStripMenuItem");
            Assert.Equal("4 / 4", F<Label>("layerNoNum").Text);
        }

        [Fact]
        public void Preview_FillsEachOutlineWithMosaicCellsOfItsLayersSize()
        {
            // Frames are 70×48; the three layers hold a 20-pixel square at size 16, a 38×24
            // rectangle from x 32 at size 8, and a node with no vertices at size 4.
            Open(2, 70, 48);
            Project.GetCurrentLayer().SetNode(Shape(0, 0, 0, 20, 0, 20, 20, 0, 20));
            Click("createNewLayerToolStripMenuItem");
            F<NumericUpDown>("mosaicSizeNum").Value = 8;
            Project.GetCurrentLayer().SetNode(Shape(0, 32, 0, 70, 0, 70, 24, 32, 24));
            // A smaller layer's node without vertices yet leaves the others drawn.
            Click("createNewLayerToolStripMenuItem");
            F<NumericUpDown>("mosaicSizeNum").Value = 4;
            Project.GetCurrentLayer().SetNode(new MosNode(0));
            Click("showAllLayersToolStripMenuItem");
            Click("showPreviewToolStripMenuItem");

            // The asserts read the box at an offset of 186,69 in this client-sized bitmap.
            var shown = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(shown))
            {
                F<MosBox>("mosBox").paint(g, Project);
            }
            // Outside every outline the frame shows through, as pixel 25,5 with colour 25,5,0
            // shows, so each colour names the frame pixel a cell copies: 8,8 is the centre of the
            // 16-pixel cell 0..16, and 44,4 that of the 8-pixel cell 40..48 by 0..8.
            Assert.Equal(Color.FromArgb(8, 8, 0), shown.GetPixel(186 + 5, 69 + 5));
            Assert.Equal(Color.FromArgb(44, 4, 0), shown.GetPixel(186 + 41, 69 + 5));
            Assert.Equal(Color.FromArgb(25, 5, 0), shown.GetPixel(186 + 25, 69 + 5));
            // The cell cut short by the right edge is filled too.
            Assert.Equal(Color.FromArgb(68, 4, 0), shown.GetPixel(186 + 67, 69 + 5));

            Tool(2);
            using (Graphics g = Graphics.FromImage(shown))
            {
                F<MosBox>("mosBox").paint(g, Project);
            }
            // Once the draw tool is chosen, the same pixel shows the frame colour 5,5,0 instead of
            // the cell colour.
            Assert.Equal(Color.FromArgb(5, 5, 0), shown.GetPixel(186 + 5, 69 + 5));
        }

        [Fact]
        public void Scale_HalfAndDoubleSizeMapTheMouseThroughTheScaleAndKeepThePreview()
        {
            Open();
            Tool(2);
            Click("showPreviewToolStripMenuItem");
            Click("halfSizeToolStripMenuItem");
            // At half size the click at 10,10 maps to 20,20 in the image, at double size to 5,5
            // and at real size to 10,10, as the three vertices show.
            Drag(10, 10, 10, 10);
            Click("doubleSizeToolStripMenuItem");
            Drag(10, 10, 10, 10);
            Click("realSizeToolStripMenuItem");
            Drag(10, 10, 10, 10);
            Assert.Equal("0:3 20,20,20,20,20,20 5,5,5,5,5,5 10,10,10,10,10,10", Node(0));
            // Changing the scale leaves preview on.
            Assert.True(F<MosBox>("mosBox").GetEnable());
        }

        [Fact]
        public void Edit_CopyCutPasteOnTheCurrentFrameAndDeleteNode()
        {
            Open();
            Project.GetCurrentLayer().SetNode(Shape(0, 1, 2, 3, 4));
            Go(1);
            Go(0);
            Click("copyNodeToolStripMenuItem");
            // The clipboard holds the node as the same node element the project file stores.
            Assert.Equal("<node frame=\"0\"><p>1,2,1,2,1,2</p><p>3,4,3,4,3,4</p></node>", Clipboard.GetText());
            Go(2);
            Click("pasteNodeToolStripMenuItem");
            Assert.Equal("2:2 1,2,1,2,1,2 3,4,3,4,3,4", Node(2));
            Click("deleteNodeToolStripMenuItem");
            Assert.Null(Node(2));
            // Text that is not a node element pastes nothing.
            Clipboard.SetDataObject("not a node", true);
            Click("pasteNodeToolStripMenuItem");
            Assert.Null(Node(2));

            Go(0);
            Click("cutNodeToolStripMenuItem");
            Assert.Null(Node(0));
            Assert.StartsWith("<node frame=\"0\">", Clipboard.GetText());
        }

        [Fact]
        public void RepeatCopy_CopiesTheLoopToTheTargetAsManyTimesAsAsked()
        {
            Open();
            Project.GetCurrentLayer().SetNode(Shape(0, 1, 1));
            Project.GetCurrentLayer().SetNode(Shape(1, 2, 2));
            // 0, 2, 4 and 2 copy the two-frame loop at frame 0 to frame 4, twice, so nodes 0 and 1
            // recur at 4, 5, 6 and 7.
            Form d = RepeatCopy("0", "2", "4", "2");
            Assert.Equal(MosLanguage.RCRepeatCopy, Ui.Get<Button>(d, "btnOK").Text);
            Ui.Get<CheckBox>(d, "checkOnlyFirst").Checked = true;
            // Since frames 5 and 7 also get node 1, only-first is off after btnSetDefault.
            Ui.Get<Button>(d, "btnSetDefault").PerformClick();
            Assert.True(Ui.Get<CheckBox>(d, "checkAllLayers").Enabled && Ui.Get<CheckBox>(d, "checkOnlyFirst").Enabled);
            Ui.Get<Button>(d, "btnOK").PerformClick();
            Assert.Equal(new[] { 0, 1, 4, 5, 6, 7 }, Project.GetCurrentLayer().nodes.ConvertAll(n => n.frame));
            Assert.Equal("7:1 2,2,2,2,2,2", Node(7));
            Assert.True(d.IsDisposed);
        }

        [Fact]
        public void RepeatCopy_RefusesBadValuesAndCancelCopiesNothing()
        {
            Open();
            Project.GetCurrentLayer().SetNode(Shape(0, 1, 1));
            var said = new List<string>();
            foreach (var v in new[] { new[] { "0", "11", "4", "1" }, new[] { "10", "2", "4", "1" }, new[] { "0", "two", "4", "1" } })
            {
                Form d = RepeatCopy(v[0], v[1], v[2], v[3]);
                said.AddRange(Ui.Modal(() => Ui.Get<Button>(d, "btnOK").PerformClick()));
                // Cancel still closes the dialog after each refusal, and the single node left
                // shows nothing was copied.
                Ui.Get<Button>(d, "btnCancel").PerformClick();
                Assert.True(d.IsDisposed);
            }
            Assert.Equal(new[] { "FAILED : Loop length is too long", "FAILED : Input error", "FAILED : Input error" }, said);
            Assert.Single(Project.GetCurrentLayer().nodes);
        }

        [Fact]
        public void SaveAsOpenAndSave_WriteTheXmlProjectAndBringItBack()
        {
            Open();
            Project.GetCurrentLayer().SetNode(Shape(2, 1.5f, 2, 3, 4));
            Click("createNewLayerToolStripMenuItem");
            F<NumericUpDown>("mosaicSizeNum").Value = 8;
            string file = Ui.NewPath(".mosar");
            F<SaveFileDialog>("saveFileDialog").FileName = file;
            var xml = new XmlDocument();
            // A culture whose decimal separator is a comma writes and reads the same file.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Ui.Modal(() => Click("saveAsProjectToolStripMenuItem"), "Save");
                Assert.True(F<ToolStripItem>("saveProjectToolStripMenuItem").Enabled);
                // A place that can't be written says why and keeps the project open.
                F<SaveFileDialog>("saveFileDialog").FileName = Path.Combine(Ui.NewPath(""), "x.mosar");
                // A folder from Ui.NewPath that was never created can't take the file: two
                // messages come up and the project stays open.
                Assert.Equal(2, Ui.Modal(() => Click("saveAsProjectToolStripMenuItem"), "Save").Count);
                Assert.NotNull(Project);
                xml.Load(file);
                Assert.Equal("1001", xml.DocumentElement.GetAttribute("version"));
                // The project keeps its image folder in the directory element.
                Assert.Equal(Project.ImageFolder, xml.SelectSingleNode("/mosarinco/directory").InnerText);
                // Under de-DE the coordinate is still written as 1.5 with a point.
                Assert.Equal("1.5,2,1.5,2,1.5,2", xml.SelectSingleNode("/mosarinco/layer/node[@frame='2']/p").InnerText);

                F<OpenFileDialog>("openFileDialog").FileName = file;
                // The reopened file is read under de-DE too.
                Ui.Modal(() => Click("openProjectToolStripMenuItem"), "Yes", "Open");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new[] { 16, 8 }, Project.LayerList.ConvertAll(l => l.size));
            Assert.Equal("2:2 1.5,2,1.5,2,1.5,2 3,4,3,4,3,4", Node(2));

            Project.GetCurrentLayer().RemoveNode(2);
            // Save writes to the same file without a dialog, so the removed node leaves no node
            // element.
            Click("saveProjectToolStripMenuItem");
            xml.Load(file);
            Assert.Null(xml.SelectSingleNode("//node"));
        }

        [Fact]
        public void Language_EachParamReplacesItsTextAndWithoutTheFileTheEnglishStays()
        {
            string dir = Ui.NewPath("");
            Directory.CreateDirectory(dir);
            // Only three params are given: FileMenu, editmenu in lower case, and RCAdvancedOption
            // for the repeat copy dialog.
            File.WriteAllText(Path.Combine(dir, "language.xml"),
                "<mosarinco-language><param name=\"FileMenu\" value=\"Fichier\" /><param name=\"editmenu\" value=\"Edition\" />"
                + "<param name=\"RCAdvancedOption\" value=\"Options\" /></mosarinco-language>");
            try
            {
                Environment.CurrentDirectory = dir;
                Show(new MainForm());
                Assert.Equal("Fichier", F<ToolStripItem>("fileToolStripMenuItem").Text);
                // editmenu still names the edit menu, so the lookup does not depend on case.
                Assert.Equal("Edition", F<ToolStripItem>("editToolStripMenuItem").Text);
                // Layer has no param, so its English text stays.
                Assert.Equal("&Layer", F<ToolStripItem>("layerToolStripMenuItem").Text);
                Assert.Equal("Options", Ui.Get<GroupBox>(new RepeatCopyDialog((MainForm)form), "grpOption").Text);
            }
            finally
            {
                Environment.CurrentDirectory = Shipped;
                // MosLanguage's texts are static, so Init after restoring the directory reloads
                // the shipped language for later tests.
                MosLanguage.Init();
            }

            File.Delete(Path.Combine(dir, "language.xml"));
            Environment.CurrentDirectory = dir;
            MainForm plain = null;
            // Without the file, making the form raises one message and the English texts stay.
            Assert.Equal(new[] { "\"language.xml\" file is not found or it is broken" }, Ui.Modal(() => plain = new MainForm()));
            Assert.Equal("&File", Ui.Get<ToolStripItem>(plain, "fileToolStripMenuItem").Text);
            // This form was not made through Show, so it and its palette are disposed here.
            Ui.Get<Form>(plain, "toolBox").Dispose();
            plain.Dispose();
            Environment.CurrentDirectory = Shipped;
        }
    }
}
