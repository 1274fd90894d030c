/*
 * Keeps one mosaic track as a list of keyframe nodes in frame order, with cell size, shape type
 * and interpolation mode shared by all nodes. SetNode inserts nodes in frame order and overwrites
 * an existing node at the same frame, and the lookup methods rely on that order. GetMosInfo gets
 * the nodes around a frame from GetCurrentNodes, optionally wraps from the last node back to the
 * first, and interpolates rectangle and rotation into a MosInfo for drawing. ToString writes the
 * comma-separated header that the StreamReader constructor parses, followed by each node's text.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.IO;

namespace Mosarinco
{
    class MosLayer
    {
        /// <summary>
        /// Keyframes in ascending frame order; GetCurrentNodes, PrevNode, NextNode and the min/max
        /// queries assume this order.
        /// </summary>
        public List<MosNode> nodes;
        /// <summary>
        /// Mosaic cell size in pixels; the reader constructor accepts only 2 to 100.
        /// </summary>
        public int size;
        public int type;
        /// <summary>
        /// 0 holds the previous node, 1 interpolates linearly, 2 uses a smooth Hermite curve; other
        /// values make GetMosInfo throw.
        /// </summary>
        public int interpolation;
        /// <summary>
        /// When set, frames before the first or after the last node interpolate between the last
        /// and first nodes, so the track loops.
        /// </summary>
        public bool zeroLoop;

        //with default parameter 
        public MosLayer()
        {
            nodes = new List<MosNode>();
            size = 16;
            type = 0;
            interpolation = 1;
            zeroLoop = false;
        }

        // with parameter 
        public MosLayer(int size, int type, int interpolation, bool zeroLoop)
        {
            nodes = new List<MosNode>();
            this.size = size;
            this.type = type;
            this.interpolation = interpolation;
            this.zeroLoop = zeroLoop;
        }

        // Read Layer data by parsing 
        public MosLayer(StreamReader sr)
        {
            // Header format is size,type,interpolation,zeroLoop,nodeCount, e.g. 16,0,1,0,3 means
            // size 16, type 0, linear, no loop and three nodes. A missing comma gives IndexOf −1,
            // and Substring then throws.
            string s = MainForm.ReadLine(sr);

            int l = 0;
            int j = s.IndexOf(',');
            size = int.Parse(s.Substring(l, j - l));
            l = j + 1;

            j = s.IndexOf(',', l);
            type = int.Parse(s.Substring(l, j - l));
            l = j + 1;

            j = s.IndexOf(',', l);
            interpolation = int.Parse(s.Substring(l, j - l));
            l = j + 1;

            j = s.IndexOf(',', l);
            // Any non-zero value turns looping on.
            zeroLoop = int.Parse(s.Substring(l, j - l)) != 0;
            l = j + 1;

            int nodesNum = int.Parse(s.Substring(l));

            // Ranges are checked only after all five fields parse, and a bad value throws before
            // any node line is read.
            if (size < 2 || size > 100
            || type < 0 || type >= MainForm.MOSTYPES
            || interpolation < 0 || interpolation >= MainForm.INTERPOLATIONTYPES
            || nodesNum < 0)
            {
                throw new Exception("The layer data is broken");
            }

            nodes = new List<MosNode>();
            for (int i = 0; i < nodesNum; i++)
            {
                // Each node reads its own data from the stream; nodes are kept in stored order
                // without re-sorting.
                nodes.Add(new MosNode(sr));
            }
        }

        public void SetNode(int frame, int left, int top, int right, int bottom, int rotation)    // create new node
        {
            // Negative frames are ignored.
            if (frame < 0)
            {
                return;
            }

            // search insert point (first larger index)
            int i;
            // Finds the first node at or after the frame, e.g. with frames 0, 10 and 20, frame 15
            // stops at index 2, so the new node goes before 20.
            for (i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame >= frame)
                {
                    break;
                }
            }

            // append to goal or update current node
            if (i >= nodes.Count)
            {
                nodes.Add(new MosNode(frame, left, top, right, bottom, rotation));
            }
            else if (nodes[i].frame == frame)
            {
                // An existing node at the same frame is updated in place, so frames set here stay
                // unique.
                nodes[i].Set(left, top, right, bottom, rotation);
            }
            else
            {
                nodes.Insert(i, new MosNode(frame, left, top, right, bottom, rotation));
            }
        }

        public void DeleteNode(int frame)  // delete at this frame
        {
            // Only the first node with that frame is removed; an absent frame leaves the list
            // unchanged.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame == frame)
                {
                    nodes.RemoveAt(i);
                    return;
                }
            }
        }

        // get nodes between current
        public MosNode[] GetCurrentNodes(int currentFrame)
        {
            // Result is [from, to]: both null when no node applies, and to is null when a node
            // sits exactly on the frame.
            MosNode[] result = new MosNode[2];

            if (nodes.Count == 0)
                return result;


            // Outside the node range there is no result without looping; with looping the wrap
            // pair runs from last to first, and its from.frame exceeds to.frame, which GetMosInfo
            // detects.
            if (nodes.First().frame > currentFrame)
            {
                if (!zeroLoop)
                {
                    result[0] = null;
                    result[1] = null;
                }
                else
                {
                    result[0] = nodes.Last().Clone();
                    result[1] = nodes.First().Clone();
                }
            }
            else if (nodes.Last().frame < currentFrame)
            {
                if (!zeroLoop)
                {
                    result[0] = null;
                    result[1] = null;
                }
                else
                {
                    result[0] = nodes.Last().Clone();
                    result[1] = nodes.First().Clone();
                }
            }
            else
            {
                int i;
                // Within range such a node always exists, e.g. with frames 0, 10 and 20, frame 15
                // gives [10, 20] and frame 10 gives [10, null].
                for (i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].frame >= currentFrame)
                        break;
                }

                // Without an exact match, i is above 0 because the first node's frame is not
                // greater than the current frame.
                if (nodes[i].frame == currentFrame)
                    result[0] = nodes[i].Clone();
                else
                    result[0] = nodes[i - 1].Clone();

                result[1] = nodes[i].frame == currentFrame ? null : nodes[i].Clone();
            }

            return result;
        }

        public MosNode GetThisFrameNode(int thisFrame)
        {
            if (nodes.Count == 0)
                return null;

            // Returns the stored node itself, not a Clone, so edits to it change the layer;
            // ordering lets the scan stop at the first larger frame.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].frame == thisFrame)
                {
                    return nodes[i];
                }
                else if (nodes[i].frame > thisFrame)
                    break;
            }
            return null;
        }

        public MosNode PrevNode(int currentFrame)
        {
            int i;
            // Last node strictly before the frame: with frames 0, 10 and 20, frame 10 stops at
            // index 1 and returns the node at 0; null when none is earlier.
            for (i = 0; i < nodes.Count; i++)
            {
                if (currentFrame <= nodes[i].frame)
                    break;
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

        public MosNode NextNode(int currentFrame)
        {
            int i;
            // First node strictly after the frame, found by scanning backwards: frame 10 stops at
            // index 1 and returns 20; null when none is later.
            for (i = nodes.Count - 1; i >= 0; i--)
            {
                if (currentFrame >= nodes[i].frame)
                    break;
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

        public string LayerDataOutput()
        {
            // Readable dump of the size and each node's text, not the format the reader
            // constructor parses.
            string r = "Layer : size=" + size + "\n";

            foreach (MosNode n in nodes)
            {
                r = r + n.NodeDataOutput();
            }
            return r;
        }

        public int GetMinFrame()
        {
            // −1 when empty; otherwise the earliest frame, given the ordering.
            return nodes.Count > 0 ? nodes.First().frame : -1;
        }

        public int GetMaxFrame()
        {
            return nodes.Count > 0 ? nodes.Last().frame : -1;
        }

        public MosInfo GetMosInfo(int frame, int framelength)
        {
            if (nodes == null)
            {
                return null;
            }

            MosNode[] now = GetCurrentNodes(frame);
            if (now[0] == null)
            {
                return null;
            }
            if (now[1] == null)
            {
                return new MosInfo(now[0].ToRectangle(), size, type, now[0].rotation);
            }
            // A wrapped pair is moved onto one timeline by shifting by framelength. With length
            // 100 and nodes at 90 and 10, frame 95 moves the target to 110 (ratio 0.25), and frame
            // 5 moves the source to −10 (ratio 0.75).
            if (now[0].frame > now[1].frame)
            {
                if (frame < now[1].frame)
                {
                    now[0].frame -= framelength;
                }
                else
                {
                    now[1].frame += framelength;
                }
            }

            switch (interpolation)
            {
                // --- direct switch
                case 0:
                    {
                        // Direct switch holds the source node's shape until the next node.
                        return new MosInfo(now[0].ToRectangle(), size, type, now[0].rotation);
                    }
                // --- linear
                case 1:
                    {
                        // Equal frames return early, so the ratio below never divides by zero.
                        if (now[0].frame > now[1].frame)
                        {
                            throw new Exception("Failed : Get current nodes(frame order)");
                        }
                        else if (now[0].frame == now[1].frame)
                        {
                            return new MosInfo(now[0].ToRectangle(), size, type, now[0].rotation);
                        }

                        // Position between the two nodes, from 0 at the source to 1 at the target.
                        double ratio = ((double)(frame - now[0].frame)) / (now[1].frame - now[0].frame);

                        // Each edge moves separately, and the cast truncates toward zero.
                        int left = (int)((now[1].left - now[0].left) * ratio + now[0].left);
                        int top = (int)((now[1].top - now[0].top) * ratio + now[0].top);
                        int right = (int)((now[1].right - now[0].right) * ratio + now[0].right);
                        int bottom = (int)((now[1].bottom - now[0].bottom) * ratio + now[0].bottom);
                        int rotFrom = now[0].rotation;
                        int rotTo = now[1].rotation;

                        // Rotation takes the short way round: from 350 to 10 the target becomes
                        // 370, so halfway gives 360, stored as 0 after the modulo; from 10 to 350
                        // the source is raised instead.
                        if (rotFrom > rotTo && rotFrom - rotTo > 180)
                        {
                            rotTo += 360;
                        }
                        else if (rotTo - rotFrom > 180)
                        {
                            rotFrom += 360;
                        }

                        int rotation = (int)((rotTo - rotFrom) * ratio + rotFrom);
                        // Width and height come from the interpolated edges.
                        return new MosInfo(new Rectangle(left, top, right - left, bottom - top), size, type, rotation % 360);
                    }
                // hermite 
                case 2:
                    {
                        if (now[0].frame > now[1].frame)
                        {
                            throw new Exception("Failed : Get current nodes(frame order)");
                        }
                        else if (now[0].frame == now[1].frame)
                        {
                            return new MosInfo(now[0].ToRectangle(), size, type, now[0].rotation);
                        }

                        double ratio = ((double)(frame - now[0].frame)) / (now[1].frame - now[0].frame);

                        int left = HermitianOperation(now[0].left, now[1].left, ratio);
                        int top = HermitianOperation(now[0].top, now[1].top, ratio);
                        int right = HermitianOperation(now[0].right, now[1].right, ratio);
                        int bottom = HermitianOperation(now[0].bottom, now[1].bottom, ratio);

                        int rotFrom = now[0].rotation;
                        int rotTo = now[1].rotation;

                        if (rotFrom > rotTo && rotFrom - rotTo > 180)
                        {
                            rotTo += 360;
                        }
                        else if (rotTo - rotFrom > 180)
                        {
                            rotFrom += 360;
                        }

                        int rotation = HermitianOperation(rotFrom, rotTo, ratio);

                        return new MosInfo(new Rectangle(left, top, right - left, bottom - top), size, type, rotation % 360);
                    }
                default:
                    {
                        throw new Exception("Failed : Get current nodes(unknown interpolation type)");
                    }
            }
        }

        private int HermitianOperation(int low, int hi, double t)
        {
            // Cubic Hermite blend with zero slope at both ends: t=0 gives low, t=1 gives hi and
            // t=0.5 gives their average, easing in and out.
            return (int)(low * (2 * t + 1) * (1 - t) * (1 - t) + hi * t * t * (3 - 2 * t));
        }

        public override string ToString()
        {
            // Looping is written as 1 or 0, which the reader's non-zero test maps back.
            int i = zeroLoop ? 1 : 0;
            string t =
                String.Concat(size, ",", type, ",", interpolation, ",", i, ",", nodes.Count, "\r\n");

            foreach (MosNode node in nodes)
            {
                t = t + node.ToString();
            }

            return t;
        }
    }
}
