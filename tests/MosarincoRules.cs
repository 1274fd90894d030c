/*
 * Checks the rules under Mosarinco's MosLayer and MosBox without a form: the frame order of nodes,
 * stepping between nodes, interpolation with and without zeroLoop, and the mosaic cells. Each node
 * is a rectangle set as frame, left, top, right, bottom and rotation. Paint builds an 80×80 source
 * whose pixel at x,y is coloured x,y,0, so an expected colour names the source pixel a cell
 * copies.
 */
using System.Drawing;
using Xunit;

namespace Mosarinco.Tests
{
    // The rules Mosarinco's jobs rest on: node order, node jumps, interpolation and the mosaic cells.
    public class MosarincoRules
    {
        [Fact]
        public void SetNode_KeepsNodesInFrameOrderAndReplacesOneOnTheSameFrame()
        {
            var layer = new MosLayer();
            layer.SetNode(5, 0, 0, 1, 1, 0);
            layer.SetNode(1, 0, 0, 1, 1, 0);
            layer.SetNode(3, 0, 0, 1, 1, 0);
            // The second node on frame 3 replaces the first, and frame -1 is ignored.
            layer.SetNode(3, 2, 2, 4, 4, 9);
            layer.SetNode(-1, 0, 0, 1, 1, 0);
            // The header ends with the node count, 3, and the node lines follow in frame order as
            // frame:left,top,right,bottom,rotation.
            Assert.Equal("16,0,1,0,3\r\n1:0,0,1,1,0\r\n3:2,2,4,4,9\r\n5:0,0,1,1,0\r\n", layer.ToString());
        }

        [Fact]
        public void PrevAndNextNode_StopAtTheEndsAndSkipTheCurrentNode()
        {
            var layer = new MosLayer();
            layer.SetNode(2, 0, 0, 1, 1, 0);
            layer.SetNode(6, 0, 0, 1, 1, 0);
            // Both lookups skip a node on the given frame itself, and from frame 9, past the last
            // node, PrevNode still finds 6.
            Assert.Null(layer.PrevNode(2));
            Assert.Equal(2, layer.NextNode(0).frame);
            Assert.Equal(6, layer.NextNode(2).frame);
            Assert.Equal(2, layer.PrevNode(6).frame);
            Assert.Equal(6, layer.PrevNode(9).frame);
            Assert.Null(layer.NextNode(6));
        }

        [Fact]
        public void ZeroLoop_WrapsFromTheLastNodeToTheFirstOnBothSides()
        {
            var layer = new MosLayer();
            layer.SetNode(2, 0, 0, 10, 10, 0);
            layer.SetNode(6, 60, 0, 70, 10, 0);
            // Frames 0 and 8 lie outside the nodes at 2 and 6, so without zeroLoop neither has a
            // rectangle.
            Assert.Null(layer.GetMosInfo(0, 10));
            Assert.Null(layer.GetMosInfo(8, 10));
            layer.zeroLoop = true;
            // The wrap from frame 6 (left 60) to frame 2 (left 0) spans 6 of the 10 frames: frame
            // 0 is 4 in, 60 − 60·4/6 = 20, and frame 8 is 2 in, giving 40.
            Assert.Equal(20, layer.GetMosInfo(0, 10).rect.Left);
            Assert.Equal(40, layer.GetMosInfo(8, 10).rect.Left);
            Assert.Equal(60, layer.GetMosInfo(6, 10).rect.Left);
        }

        [Fact]
        public void Rotation_TurnsTheShortWayFromTheFirstNodeToTheNext()
        {
            // Kinds 1 and 2 are checked only at midpoints and with ranges, which both must meet.
            foreach (int kind in new[] { 1, 2 })
            {
                var layer = new MosLayer(16, 0, kind, false);
                layer.SetNode(0, 0, 0, 10, 10, 350);
                layer.SetNode(10, 0, 0, 10, 10, 10);
                layer.SetNode(20, 0, 0, 10, 10, 90);
                layer.SetNode(30, 0, 0, 10, 10, 0);
                // Frame 5 is halfway from 350 to 10, and the short way crosses 0, giving 0 rather
                // than 180.
                Assert.Equal(0, layer.GetMosInfo(5, 40).rotation);
                Assert.Equal(50, layer.GetMosInfo(15, 40).rotation);
                Assert.InRange(layer.GetMosInfo(21, 40).rotation, 80, 90);
                // From 90 back to 0 the angle falls, so frame 29 sits just above 0, and frame 1,
                // just after 350, sits below 360.
                Assert.InRange(layer.GetMosInfo(29, 40).rotation, 0, 10);
                Assert.InRange(layer.GetMosInfo(1, 40).rotation, 350, 359);
            }
        }

        /// <summary>
        /// Paints one MosInfo through a MosBox with SetEnable(true) and returns what it drew.
        /// </summary>
        static Bitmap Paint(MosInfo info)
        {
            var src = new Bitmap(80, 80);
            for (int y = 0; y < 80; y++)
                for (int x = 0; x < 80; x++)
                    src.SetPixel(x, y, Color.FromArgb(x, y, 0));
            var box = new MosBox(0, 0, 80, 80);
            box.SetEnable(true);
            box.SetFrame(src, new[] { info });
            var shown = new Bitmap(80, 80);
            using (Graphics g = Graphics.FromImage(shown))
            {
                box.paint(g);
            }
            return shown;
        }

        [Fact]
        public void DrawMosaic_FillsEachCellOfThePlainRotatedOrOvalRegionWithItsCentreColour()
        {
            // The cells lie on a 16-pixel grid from the image origin: 10,10 falls in cell 0..16
            // with centre 8,8 and 20,20 in 16..32 with centre 24,24, while 30,30 lies outside the
            // 8..24 rectangle and keeps its own colour.
            Bitmap plain = Paint(new MosInfo(new Rectangle(8, 8, 16, 16), 16, 0, 0));
            Assert.Equal(Color.FromArgb(8, 8, 0), plain.GetPixel(10, 10));
            Assert.Equal(Color.FromArgb(24, 24, 0), plain.GetPixel(20, 20));
            Assert.Equal(Color.FromArgb(30, 30, 0), plain.GetPixel(30, 30));

            // Turned 45° about 40,40, the square reaches about 28 pixels from its centre, so 64,40
            // is inside and takes the centre 66,42 of its 4-pixel upright cell, while the corner
            // 21,21 falls outside.
            Bitmap rotated = Paint(new MosInfo(new Rectangle(20, 20, 40, 40), 4, 0, 45));
            Assert.Equal(Color.FromArgb(42, 42, 0), rotated.GetPixel(40, 40));
            Assert.Equal(Color.FromArgb(66, 42, 0), rotated.GetPixel(64, 40));
            Assert.Equal(Color.FromArgb(21, 21, 0), rotated.GetPixel(21, 21));

            // Type 1 fills the ellipse inside the rectangle: 40,21 near its top takes the cell
            // centre 42,22, and the corner 21,21 is outside it.
            Bitmap oval = Paint(new MosInfo(new Rectangle(20, 20, 40, 40), 4, 1, 0));
            Assert.Equal(Color.FromArgb(42, 42, 0), oval.GetPixel(40, 40));
            Assert.Equal(Color.FromArgb(42, 22, 0), oval.GetPixel(40, 21));
            Assert.Equal(Color.FromArgb(21, 21, 0), oval.GetPixel(21, 21));
        }
    }
}
