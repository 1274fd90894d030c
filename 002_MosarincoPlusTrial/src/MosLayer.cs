/*
 * Holds one animation layer: a list of keyframe nodes kept in ascending frame order, plus the
 * layer's size, interpolation mode and whether playback wraps from the last key back to the first.
 * Nodes arrive from code through SetNode or from XML through the element constructor, and
 * ToXmlNode writes the same attribute names back, so a layer can be saved and loaded again. Some
 * lookups return cloned nodes (GetCurrentNode, GetCurrentNodes) and others return the stored
 * instances (GetThisFrameNode, PrevNode, NextNode). GetCurrentInterpolationNode builds the shape
 * for any frame. It finds the surrounding keys, unwraps them across the loop seam, and blends
 * every point and handle with a linear or Hermite curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace MosarincoPlus
{
    class MosLayer
    {
        /// <summary>
        /// Keyframes are sorted by ascending frame, with at most one node per frame; the search
        /// loops below stop at the first frame not less than the target and rely on this order.
        /// </summary>
        public List<MosNode> nodes;
        public int size;
        public int interpolation;
        /// <summary>
        /// When true, frames before the first key or after the last one blend between the last and
        /// first keys instead of yielding no node.
        /// </summary>
        public bool zeroLoop;

        public MosLayer()
        {
            nodes = new List<MosNode>();
            size = 16;
            interpolation = MainForm.InterpolationTypes.LINER;
            zeroLoop = false;
        }

        public MosLayer(int size, int interpolation, bool zeroLoop)
        {
            nodes = new List<MosNode>();
            this.size = size;
            this.interpolation = interpolation;
            this.zeroLoop = zeroLoop;
        }

        /// <summary>
        /// Reads the size, interpolation and zeroloop attributes regardless of letter case and
        /// ignores any others. A missing attribute leaves its field at 0 or false, so an element
        /// without size fails the range check below. Child elements become nodes in document order,
        /// without re-sorting.
        /// </summary>
        public MosLayer(XmlNode layernode)
        {
            foreach (XmlAttribute attr in layernode.Attributes)
            {
                if (attr.Name.ToLower() == "size")
                {
                    size = int.Parse(attr.Value);
                }
                else if (attr.Name.ToLower() == "interpolation")
                {
                    interpolation = int.Parse(attr.Value);
                }
                else if (attr.Name.ToLower() == "zeroloop")
                {
                    zeroLoop = bool.Parse(attr.Value);
                }
            }

            // Size must lie in 2..100 and interpolation must be one of the defined type codes;
            // otherwise loading stops with the layer data error.
            if(size < 2 || size > 100 ||
                interpolation < 0 || interpolation >= MainForm.InterpolationTypes.NUM_TYPES)
            {
                throw new Exception(MosLanguage.ErrLayerData);
            }

            nodes = new List<MosNode>();
            foreach (XmlNode node in layernode.ChildNodes)
            {
                try
                {
                    nodes.Add(new MosNode(node));
                }
                catch (Exception exc)
                {
                    // The failing child was not added, so nodes.Count is its zero-based index; a
                    // failure on the third child reports "(at Node2)".
                    throw new Exception(exc.Message + "\n(at Node" + nodes.Count + ")");
                }
            }
        }

        /// <summary>
        /// Inserts at the sorted position and replaces any node already on the same frame. With
        /// frames 0, 10 and 20, a new node at 10 replaces the second entry, one at 15 goes between
        /// 10 and 20, and one at 30 is appended.
        /// </summary>
        public void SetNode(MosNode node)
        {
            int i = 0;
            for (i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame >= node.frame)
                {
                    break;
                }
            }

            if (i >= nodes.Count)
            {
                nodes.Add(node);
            }
            else
            {
                if (nodes[i].frame == node.frame)
                {
                    nodes.RemoveAt(i);
                    nodes.Insert(i, node);
                }
                else
                {
                    nodes.Insert(i, node);
                }
            }
        }

        /// <summary>
        /// Removes only the first node whose frame matches; a frame with no key leaves the list
        /// unchanged.
        /// </summary>
        public void RemoveNode(int frame)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame == frame)
                {
                    nodes.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a copy, so callers can change it without altering the layer; returns null when
        /// no key sits exactly on the frame.
        /// </summary>
        public MosNode GetCurrentNode(int currentFrame)
        {
            foreach (MosNode n in nodes)
            {
                if (n.frame == currentFrame)
                {
                    return n.Clone();
                }
            }
            return null;
        }

        /// <summary>
        /// Slot 0 holds a lone key when the frame hits one exactly; otherwise the slots hold the
        /// earlier and later keys. Both slots are null when the list is empty or the frame is
        /// outside the key range without looping. With looping outside the range the pair is (last,
        /// first), so slot 0 has the larger frame. All entries are clones, so the caller may shift
        /// their frames.
        /// </summary>
        public MosNode[] GetCurrentNodes(int currentFrame)
        {
            MosNode[] nds = new MosNode[2];


            if (nodes.Count == 0)
            {
                return nds; 
            }
            else if (nodes.First().frame > currentFrame)
            {
                if (!zeroLoop)  // ループしない場合はnullが帰る
                {
                    nds[0] = null;
                    nds[1] = null;
                }
                else    // ループする場合
                {
                    nds[0] = nodes.Last().Clone();
                    nds[1] = nodes.First().Clone();
                }
            }
            else if (nodes.Last().frame < currentFrame)
            {
                if (!zeroLoop)  // ループしない場合はnullが帰る
                {
                    nds[0] = null;
                    nds[1] = null;
                }
                else    // ループする場合
                {
                    nds[0] = nodes.Last().Clone();
                    nds[1] = nodes.First().Clone();
                }
            }
            else
            {
                int i;
                for (i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].frame >= currentFrame)
                    {
                        break;
                    }
                }

                // The earlier branches guarantee first frame <= currentFrame <= last frame, so i
                // is a valid index, and it is at least 1 whenever nodes[i] lies past the frame.
                // With keys 0, 10 and 20, frame 12 stops at i=2 and gives (10, 20).
                if (nodes[i].frame == currentFrame)
                {
                    nds[0] = nodes[i].Clone();
                    nds[1] = null;
                }
                else
                {
                    nds[0] = nodes[i-1].Clone();
                    nds[1] = nodes[i].Clone();
                }
            }

            return nds;
        }

        /// <summary>
        /// Returns the stored node itself rather than a copy, so a caller's changes go into the
        /// layer; the scan stops once it passes the frame.
        /// </summary>
        public MosNode GetThisFrameNode(int thisFrame)
        {
            if (nodes.Count == 0) { return null; }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame == thisFrame)
                {
                    return nodes[i];
                }
                else if (nodes[i].frame > thisFrame)
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the nearest key strictly before the frame. With keys 0, 10 and 20, frame 10
        /// gives 0, frame 15 gives 10 and frame 0 gives null.
        /// </summary>
        public MosNode PrevNode(int currentFrame)
        {
            int i;
            for (i = 0; i < nodes.Count; i++)
            {
                if (currentFrame <= nodes[i].frame)
                {
                    break;
                }
            }
            if (i > 0)
            {
                return nodes[i - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Scans from the end and returns the stored key strictly after the frame. With keys 0, 10
        /// and 20, frame 10 gives 20, frame 5 gives 10 and frame 20 gives null.
        /// </summary>
        public MosNode NextNode(int currentFrame)
        {
            int i;
            for (i = nodes.Count - 1; i >= 0; i--)
            {
                if (currentFrame >= nodes[i].frame)
                {
                    break;
                }
            }
            if (i < nodes.Count - 1)
            {
                return nodes[i + 1];
            }
            else
            {
                return null;
            }
        }

        public int GetMinFrame()
        {
            if (nodes.Count <= 0) { return -1; }    // 反転-1ではエラー。
            return nodes.First().frame;
        }

        public int GetMaxFrame()
        {
            if (nodes.Count <= 0) { return -1; }// 反転-1ではエラー。
            return nodes.Last().frame;
        }

        /// <summary>
        /// framelength is the total animation length and is used to unwrap looped pairs. Returns
        /// null when no keys surround the frame or when the two keys differ in point count, and
        /// returns the key itself when the frame lands on one.
        /// </summary>
        public MosNode GetCurrentInterpolationNode(int frame, int framelength)
        {
            MosNode[] nds;
            MosNode newNode;
            float rate;

            if (nodes == null) { return null;}

            nds = GetCurrentNodes(frame);

            // Empty区間
            if (nds[0] == null) { return null; }
            if (nds[1] == null) { return nds[0]; }

            // 空間の補完
            if (nds[0].frame > nds[1].frame)
            {
                if (frame < nds[1].frame)
                {
                    nds[0].frame = nds[0].frame - framelength;
                }
                else
                {
                    nds[1].frame = nds[1].frame + framelength;
                }
            }

            if (interpolation == MainForm.InterpolationTypes.FLAT)
            {	//Flat
                // Holds the earlier key's shape until the next key; after a loop shift its frame
                // field may lie outside 0..framelength.
                return nds[0];
            }
            else if (interpolation == MainForm.InterpolationTypes.LINER)
            {	//Liner
                if (nds[0].frame > nds[1].frame)
                {
                    throw new Exception(MosLanguage.ErrGetNode_FrameOrder);
                }
                else if (nds[0].frame == nds[1].frame)
                {
                    return nds[0];
                }

                if (nds[0].polylist.Count != nds[1].polylist.Count)
                {
                    return null;
                }
                // The rate runs from 0 at the earlier key to 1 at the later one; with keys at 10
                // and 20 and frame 15 it is 0.5.
                rate = (float)(frame - nds[0].frame) / (nds[1].frame - nds[0].frame);
                newNode = new MosNode(frame);

                IEnumerator<BPoint> ie1 = nds[0].polylist.GetEnumerator();
                IEnumerator<BPoint> ie2 = nds[1].polylist.GetEnumerator();


                // Points are paired by their position in each polylist, and each blended point
                // carries its position and both handle vectors.
                while (ie1.MoveNext())
                {
                    if (!ie2.MoveNext()) { break; }
                    newNode.polylist.Add(
                        new BPoint(InterpolationLiner(ie1.Current.x, ie2.Current.x, rate),
                                   InterpolationLiner(ie1.Current.y, ie2.Current.y, rate),
                                   InterpolationLiner(ie1.Current.v1x, ie2.Current.v1x, rate),
                                   InterpolationLiner(ie1.Current.v1y, ie2.Current.v1y, rate),
                                   InterpolationLiner(ie1.Current.v2x, ie2.Current.v2x, rate),
                                   InterpolationLiner(ie1.Current.v2y, ie2.Current.v2y, rate)));
                }
                return newNode;
            }
            else if (interpolation == MainForm.InterpolationTypes.SMOOTH)
            {	//Smooth
                if (nds[0].frame > nds[1].frame)
                {
                    throw new Exception(MosLanguage.ErrGetNode_FrameOrder);
                }
                else if (nds[0].frame == nds[1].frame)
                {
                    return nds[0];
                }

                if (nds[0].polylist.Count != nds[1].polylist.Count)
                {
                    return null;
                }
                rate = (float)(frame - nds[0].frame) / (nds[1].frame - nds[0].frame);
                newNode = new MosNode(frame);

                IEnumerator<BPoint> ie1 = nds[0].polylist.GetEnumerator();
                IEnumerator<BPoint> ie2 = nds[1].polylist.GetEnumerator();

                while (ie1.MoveNext())
                {
                    if (!ie2.MoveNext()) { break; }
                    newNode.polylist.Add(
                        new BPoint(InterpolationSmooth(ie1.Current.x, ie2.Current.x, rate),
                                   InterpolationSmooth(ie1.Current.y, ie2.Current.y, rate),
                                   InterpolationSmooth(ie1.Current.v1x, ie2.Current.v1x, rate),
                                   InterpolationSmooth(ie1.Current.v1y, ie2.Current.v1y, rate),
                                   InterpolationSmooth(ie1.Current.v2x, ie2.Current.v2x, rate),
                                   InterpolationSmooth(ie1.Current.v2y, ie2.Current.v2y, rate))
                                   );
                }
                return newNode;
            }
            else
            {
                throw new Exception(MosLanguage.ErrGetNode_Interpolation);
            }            
        }

        /// <summary>
        /// Straight-line blend that gives v0 at t=0 and v1 at t=1; for example, v0=2, v1=6 and
        /// t=0.25 give 3.
        /// </summary>
        private float InterpolationLiner (float v0, float v1, float t)
        {
            return (v1 - v0) * t + v0;
        }
        private float InterpolationSmooth(float v0, float v1, float t)
        {
            return HermitianOperation( v0,  v1,  t);

        }
        /// <summary>
        /// Cubic Hermite blend with zero slope at both ends, so motion eases in and out. t=0 gives
        /// low, t=1 gives hi, t=0.5 gives the midpoint, and t=0.25 gives low*0.84375 + hi*0.15625.
        /// </summary>
        private float HermitianOperation(float low, float hi, float t)
        {
            return low * (2.0f * t + 1.0f) * (1.0f - t) * (1.0f - t) + hi * t * t * (3.0f - 2.0f * t);
        }

        /// <summary>
        /// The header line holds size, interpolation, looping as 0 or 1 and the node count,
        /// followed by each node's own text.
        /// </summary>
        public override string ToString()
        {
            int zeroLoopInt;
            string str;

            zeroLoopInt = zeroLoop ? 1 : 0;

            str = String.Format("{0},{1},{2},{3}\n", size, interpolation, zeroLoopInt, nodes.Count);
            foreach (MosNode n in nodes)
            {
                str = str + n.ToString();
            }

            return str;
        }

        /// <summary>
        /// zeroloop is written as "True" or "False", which bool.Parse in the element constructor
        /// accepts.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlNode node = doc.CreateElement("layer");
            XmlAttribute attr;

            attr = doc.CreateAttribute("size");
            attr.Value = size.ToString();
            node.Attributes.Append(attr);
            attr = doc.CreateAttribute("interpolation");
            attr.Value = interpolation.ToString();
            node.Attributes.Append(attr);
            attr = doc.CreateAttribute("zeroloop");
            attr.Value = zeroLoop.ToString();
            node.Attributes.Append(attr);

            foreach (MosNode n in nodes)
            {
                node.AppendChild(n.ToXmlNode(doc));
            }
            return node;
        }

        /// <summary>
        /// A layer counts as broken when any node reports itself broken for this length or the
        /// interpolation code is out of range. For size, only values below 2 count here; the upper
        /// bound of 100 is checked only when loading XML.
        /// </summary>
        public bool IsBroken(int framelength)
        {
            if (nodes == null) { return true; }
            foreach (MosNode n in nodes)
            {
                if (n.IsBroken(framelength))
                {
                    return true;
                }
            }

            if (size <= 1 || interpolation < 0 ||
                interpolation >= MainForm.InterpolationTypes.NUM_TYPES)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Pairs a size with a node; the constructor does not set layer, so it stays 0 until assigned.
    /// </summary>
    class MosInfo
    {
        public int size;
        public int layer;
        public MosNode node;

        public MosInfo(int size, MosNode node)
        {
            this.size = size;
            this.node = node;
        }

    }
}
