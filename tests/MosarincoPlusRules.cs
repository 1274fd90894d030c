/*
 * Checks MosLayer's interpolation, MosProject's layer list and MosProject.OpenProject directly,
 * without a form. The interpolation steps and the layer steps each build on one object, so every
 * assert depends on the calls before it. Each open case writes its text to a path from Ui.NewPath
 * and expects the exact message of the exception OpenProject throws.
 */
using System;
using System.IO;
using Xunit;

namespace MosarincoPlus.Tests
{
    // The rules MosarincoPlus's jobs rest on: interpolation, the layer list and reading a project file.
    public class MosarincoPlusRules
    {
        [Fact]
        public void Interpolation_NeedsTheSameVertexCountAndZeroLoopWrapsBeforeTheFirstNode()
        {
            var layer = new MosLayer(16, MainForm.InterpolationTypes.LINER, false);
            layer.SetNode(MosarincoPlusJobs.Shape(2, 0, 0));
            layer.SetNode(MosarincoPlusJobs.Shape(6, 40, 0));
            // Frame 0 lies before the first node at frame 2, so without zeroLoop there is nothing
            // to interpolate.
            Assert.Null(layer.GetCurrentInterpolationNode(0, 10));
            layer.zeroLoop = true;
            // With zeroLoop the 10-frame run wraps from frame 6 (x 40) to frame 2 (x 0) over 6
            // frames: frame 0 is 4 of them in, giving 40 − 40·4/6, and frame 8 is 2 in, giving 40
            // − 40·2/6.
            Assert.Equal(40 - 40 * 4f / 6, layer.GetCurrentInterpolationNode(0, 10).polylist[0].x, 3);
            Assert.Equal(40 - 40 * 2f / 6, layer.GetCurrentInterpolationNode(8, 10).polylist[0].x, 3);

            // Frame 6 now holds two vertices while frame 2 keeps one, so LINER and SMOOTH give no
            // shape between them, while FLAT still gives frame 4 a single vertex.
            layer.SetNode(MosarincoPlusJobs.Shape(6, 40, 0, 0, 40));
            Assert.Null(layer.GetCurrentInterpolationNode(4, 10));
            layer.interpolation = MainForm.InterpolationTypes.SMOOTH;
            Assert.Null(layer.GetCurrentInterpolationNode(4, 10));
            layer.interpolation = MainForm.InterpolationTypes.FLAT;
            Assert.Single(layer.GetCurrentInterpolationNode(4, 10).polylist);
        }

        [Fact]
        public void Layers_TheLastIsKeptAndTheCurrentLayerStaysInTheList()
        {
            var project = new MosProject();
            project.NewProject(Ui.Frames(2, 8, 8));
            // Removing the only layer leaves one.
            project.RemoveLayer(0);
            Assert.Equal(1, project.NumLayers);
            // Setting the current index one past the end adds a layer.
            project.NumCurLayer = 1;
            Assert.Equal(2, project.NumLayers);
            project.NumCurLayer = -1;
            project.NumCurLayer = 5;
            Assert.Equal(1, project.NumCurLayer);
            project.CreateNewLayer();
            // CreateNewLayer makes a third layer at index 2 the current one, and removing it moves
            // the current index back to 1.
            project.RemoveLayer(2);
            Assert.Equal(1, project.NumCurLayer);
            project.NumCurLayer = 0;
            project.RemoveLayer(0);
            Assert.Equal(0, project.NumCurLayer);
            Assert.Equal(1, project.NumLayers);
        }

        [Fact]
        public void OpenProject_RefusesEachKindOfBadFile()
        {
            string folder = Ui.Frames(2, 8, 8);
            string head = "<mosarinco version=\"1001\"><directory>" + folder + "</directory>";
            string layer = "<layer size=\"16\" interpolation=\"1\" zeroloop=\"False\">";
            var cases = new[]
            {
                new[] { null, "FAILED : The file is not found" },
                new[] { "<other version=\"1001\" />", "FAILED : This is not mosarinco file / Unsupported file version" },
                new[] { "<mosarinco version=\"1002\" />", "FAILED : This is not mosarinco file / Unsupported file version" },
                new[] { "<mosarinco />", "FAILED : This is not mosarinco file / Unsupported file version" },
                new[] { "<mosarinco version=\"1001\" />", "FAILED : This file is broken(directory data is not found)" },
                new[] { head + "<layer size=\"1\" interpolation=\"1\" zeroloop=\"False\" /></mosarinco>", "FAILED : Layer data is broken\n(at Layer0)" },
                new[] { head + layer + "<node><p>1,2,1,2,1,2</p></node></layer></mosarinco>", "FAILED : Node data is broken\n(at Node0)\n(at Layer0)" },
                new[] { head + layer + "<node frame=\"0\"><p>1,2</p></node></layer></mosarinco>", "FAILED : End of file\n(at Node0)\n(at Layer0)" },
                new[] { head + layer + "<node frame=\"2\"><p>1,2,1,2,1,2</p></node></layer></mosarinco>", "Layer(1) is broken" },
            };
            foreach (string[] c in cases)
            {
                string file = Ui.NewPath(".mosar");
                // The null case writes nothing, so the path does not exist.
                if (c[0] != null) File.WriteAllText(file, c[0]);
                Exception e = Assert.ThrowsAny<Exception>(() => new MosProject().OpenProject(file));
                // A nested failure names the node and then the layer on lines of their own, and a
                // node frame past the folder's two frames reports the layer counted from 1.
                Assert.Equal(c[1], e.Message);
            }
        }
    }
}
