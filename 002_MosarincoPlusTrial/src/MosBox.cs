/*
 * Shows the current frame of a MosProject scaled into an on-screen rectangle. Over it, it draws
 * either Bezier outlines of the regions on each layer, or, in view mode with mosaic enabled,
 * pixelated copies of the image clipped to those outlines. Mouse input is mapped from screen to
 * image pixels: OnMouseDown records start and picks the point or handle under the cursor,
 * OnMouseMove updates end, paint draws a live preview from start and end, and OnMouseUp passes the
 * drag offset to the project's Edit methods. OnMouseDown must run first, because it sets the
 * whileEvent flag that the other two check. BPoint stores one anchor with two control handles and
 * handles hit boxes, moves, scaling and rotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MosarincoPlus {
    /// <summary>
    /// Holds the on-screen placement of the image and the state of one mouse drag. start and end
    /// are in image pixel coordinates, not screen coordinates.
    /// </summary>
    class MosBox{
        private const double Pi = 3.1415926535;
        /// <summary>
        /// Screen rectangle that the frame is stretched into; the mouse handlers subtract its Left
        /// and Top to map clicks back into image space.
        /// </summary>
        private Rectangle boxRectangle;//描画エリア
        private bool enableMosaic;//モザイク描画処理オンオフ
        /// <summary>
        /// Preview angle in degrees, applied only to the current layer's outline in TOOL_MOVECENTER
        /// mode; SetRotationPreview sets it and SetRotation clears it.
        /// </summary>
        private float rotatepreview = 0;
        /// <summary>
        /// Set by OnMouseDown only when a drag has something to act on, cleared by OnMouseUp;
        /// OnMouseMove, OnMouseUp and the drag preview in DrawMosaicOutline do nothing while it is
        /// false.
        /// </summary>
        public bool whileEvent;//マウス押し込み中
        /// <summary>
        /// Press position in image coordinates; the drag offset is always end minus start.
        /// </summary>
        private PointF start;//押し込み時のマウス座標
        private PointF end;//押し込みが終了する瞬間の座標
        /// <summary>
        /// Mosbox init on scaling
        /// </summary>
        /// <param name="x">原点x</param>
        /// <param name="y">原点y</param>
        /// <param name="imgSize">元画像軸</param>
        /// <param name="scaling">拡縮率</param>
        public MosBox(int x, int y, Size imgSize, float scaling) {
            // Width and height are scaled, then truncated toward zero, e.g. 640x480 at 1.5 gives
            // 960x720, and a width of 100 at 0.335 gives 33.
            Init(x, y,(int)(imgSize.Width * scaling), (int)(imgSize.Height * scaling));
        }
        /// <summary>
        /// Draw Boxの初期化
        /// </summary>
        /// <param name="x">原点x</param>
        /// <param name="y">原点y</param>
        /// <param name="width">軸幅</param>
        /// <param name="height">軸高さ</param>
        private void Init(int x, int y, int width, int height) {
            boxRectangle = new Rectangle(x, y, width, height);
        }
        /// <summary>
        /// Mosaic描画処理の有効化
        /// </summary>
        /// <param name="enable">true:モザイク処理有効化 false:無効化</param>
        public void SetEnable(bool enable) {
            this.enableMosaic = enable;
        }
        /// <summary>
        /// Mosaic描画処理の状態取得
        /// </summary>
        /// <returns>true:モザイク処理有効 false:無効</returns>
        public bool GetEnable() {
            return enableMosaic;
        }
        /// <summary>
        /// 描画Boxの原点を取得
        /// </summary>
        /// <returns>描画Box原点位置</returns>
        public Point GetLocation() {
            return boxRectangle.Location;
        }
        /// <summary>
        /// 指定座標が描画領域に含まれているかどうか
        /// </summary>
        /// <param name="p">判定する座標</param>
        /// <returns>
        /// true:含まれている
        /// false:含まれていない
        /// </returns>
        public Boolean Contains(Point p) {
            // Expects screen coordinates; Rectangle.Contains includes the left and top edges but
            // not the right and bottom ones.
            return boxRectangle.Contains(p);
        }
        /// <summary>
        /// 画像とモザイク領域を含めた描画処理
        /// </summary>
        /// <param name="g">画像描画先</param>
        /// <param name="project">プロジェクトデータ</param>
        public void paint(Graphics g, MosProject project) {
            // Works on copies of the frame at the image's own resolution, then stretches the
            // result into boxRectangle in one DrawImage call; nothing is drawn when the frame has
            // no image.
            Image projectImage = project.GetImageAt(project.NumCurFrame);
            if (projectImage != null) {//画像があれば描画
                // Two copies are needed: src is never drawn on, so mosaic blocks sample original
                // pixels, while dst receives the fills and outlines.
                Bitmap src = new Bitmap(projectImage);//描画元
                Bitmap dst = new Bitmap(projectImage);//描画終了先
                using (Graphics g2 = Graphics.FromImage(dst)) {
                    g2.DrawImage(src, 0, 0, src.Width, src.Height);//元の画像を描画
                    MosInfo[] infos = project.GetCurrentInfosFast();
                    // Mosaic fills replace outlines only in view mode with mosaic enabled; every
                    // other case draws outlines, which is where editing handles and drag previews
                    // appear.
                    if (enableMosaic && MainForm.EditMode.TOOL_VIEW == project.editMode) {//モード:(NONE) かつ モザイク処理が有効ならモザイク描画を実行
                        DrawMosaic(g2, src, infos);
                    } else {//それ以外はアウトライン描画のみ描画
                        if (project.allLayerPreview) {
                            // Other layers are drawn first and the current layer last, so its red
                            // outline and handles stay on top; NumCurLayer must be a valid index
                            // into infos.
                            for (int i = 0; i < infos.Length; i++) {
                                if (i != project.NumCurLayer) {
                                    DrawMosaicOutline(g2, infos[i], project);
                                }
                            }
                            DrawMosaicOutline(g2, infos[project.NumCurLayer],project);
                        } else {
                            DrawMosaicOutline(g2, infos[project.NumCurLayer], project);
                        }
                    }
                }
                // Stretches image pixels onto boxRectangle; this scaling is why the mouse handlers
                // divide by project.scaling.
                g.DrawImage(dst, boxRectangle, new Rectangle(0, 0, dst.Width, dst.Height), GraphicsUnit.Pixel);
                dst.Dispose();
                dst = null;
                src.Dispose();
                src = null;
            }
        }
        /// <summary>
        /// Mosaic範囲のアウトラインを描画
        /// </summary>
        public void DrawMosaicOutline(Graphics g, MosInfo info, MosProject project) {
            if (info == null) { return; }//描画するInfoがなければ終了
            // The rotation preview is applied as a transform on the Graphics before the path is
            // built, so the whole current outline and its markers rotate about rotationCenter;
            // ResetTransform at the end removes it.
            if (MainForm.EditMode.TOOL_MOVECENTER == project.editMode && info.layer == project.NumCurLayer) {
                Matrix transform = new Matrix();
                transform.RotateAt(rotatepreview, project.rotationCenter);
                g.MultiplyTransform(transform);
                transform.Dispose();
            }
            GraphicsPath path = new GraphicsPath();
            // p2 trails p1 by one point, so each step adds the segment previous anchor, previous
            // V2, current V1, current anchor; three points A, B, C give the segments A to B and B
            // to C.
            IEnumerator<BPoint> p1, p2;
            p1 = info.node.polylist.GetEnumerator();
            p2 = info.node.polylist.GetEnumerator();
            // An empty point list draws nothing.
            if (!p1.MoveNext()) { return; }
            while (p1.MoveNext()) {
                p2.MoveNext();
                path.AddBezier(p2.Current.x, p2.Current.y, p2.Current.v2x, p2.Current.v2y,
                    p1.Current.v1x, p1.Current.v1y, p1.Current.x, p1.Current.y);
            }
            // Adds the closing segment from the last point back to the first, except for the
            // current layer in draw mode, where the shape stays open. With a single point, p2 has
            // not moved yet, so both enumerators land on that point and the segment collapses to
            // it.
            if (!(MainForm.EditMode.TOOL_DRAW == project.editMode && info.layer == project.NumCurLayer)) {
                p1 = info.node.polylist.GetEnumerator();
                p1.MoveNext();p2.MoveNext();
                path.AddBezier(p2.Current.x, p2.Current.y, p2.Current.v2x, p2.Current.v2y,
                    p1.Current.v1x, p1.Current.v1y, p1.Current.x, p1.Current.y);
            }
            // In add mode the current outline is drawn blue and the selected edge is redrawn red
            // on top. That edge runs from point selectedEdge to the next point, wrapping around,
            // e.g. with 4 points and selectedEdge 3 it runs from point 3 to point 0. An
            // out-of-range selectedEdge is clamped to the last point and written back to the
            // project.
            if ((MainForm.EditMode.TOOL_ADD == project.editMode) && info.layer == project.NumCurLayer) {
                g.DrawPath(Pens.Blue, path);
                if (info.node.polylist.Count >= 2) {//分割に仕様するのでノードが２以上ある場合は描画をおこなう
                    if (project.selectedEdge >= info.node.polylist.Count) {
                        project.selectedEdge = info.node.polylist.Count - 1;
                    }
                    BPoint point1 = info.node.polylist[project.selectedEdge];
                    BPoint point2 = info.node.polylist[(project.selectedEdge >= (info.node.polylist.Count - 1)) ? 0 : (project.selectedEdge + 1)];
                    path = new GraphicsPath();
                    path.AddBezier(point1.x, point1.y, point1.v2x, point1.v2y,
                        point2.v1x, point2.v1y, point2.x, point2.y);
                    g.DrawPath(Pens.Red, path);
                }
            } else {
                // Outside add mode the current layer is drawn red and every other layer blue.
                g.DrawPath((project.NumCurLayer == info.layer) ? Pens.Red : Pens.Blue, path);
            }
            // Editing markers for the current layer: lines from V1 to the anchor to V2,
            // white-filled circles at the handles and a square at the anchor, each outlined in
            // black. Separate fill and outline paths keep the connecting lines from being filled.
            if (MainForm.EditMode.TOOL_VIEW != project.editMode && info.layer == project.NumCurLayer) {
                foreach (BPoint point in info.node.polylist) {
                    path = new GraphicsPath();
                    GraphicsPath paintPath = new GraphicsPath();
                    path.AddLine(point.V1, point.Location);
                    path.AddLine(point.Location, point.V2);
                    paintPath.AddEllipse(point.V1ToRectangle());
                    paintPath.AddEllipse(point.V2ToRectangle());
                    path.AddEllipse(point.V1ToRectangle());
                    path.AddEllipse(point.V2ToRectangle());
                    paintPath.AddRectangle(point.LocationToRectangle());
                    path.AddRectangle(point.LocationToRectangle());
                    g.FillPath(Brushes.White, paintPath);
                    g.DrawPath(Pens.Black, path);
                    paintPath.Dispose();
                    path.Dispose();
                }
                if (MainForm.EditMode.TOOL_DRAW == project.editMode) {
                    // In draw mode the first point gets a larger 9x9 white square centred on it.
                    if (info.node.polylist.Count > 0) g.DrawRectangle(Pens.White, info.node.polylist[0].x - 4f, info.node.polylist[0].y - 4f, 9f, 9f);
                } else if (MainForm.EditMode.TOOL_MOVECENTER == project.editMode) {
                    // The rotation centre is drawn as a white ring with a small black dot inside.
                    g.DrawEllipse(Pens.White, project.rotationCenter.X - 3, project.rotationCenter.Y - 3, 7, 7);
                    g.DrawEllipse(Pens.Black, project.rotationCenter.X - 1, project.rotationCenter.Y - 1, 3, 3);
                }
                // Drag preview, shown only while a drag is active, outside TOOL_MOVECENTER, and
                // when selectIndex is in range. Points are cloned, so the stored shape is not
                // changed until OnMouseUp commits the edit.
                if (whileEvent && MainForm.EditMode.TOOL_MOVECENTER != project.editMode && project.selectIndex < info.node.polylist.Count) {
                    if (MainForm.EditMode.TOOL_MOVEALL == project.editMode) {
                        BPoint[] draw = new BPoint[info.node.polylist.Count];
                        for (int i = 0; i < info.node.polylist.Count; i++) {
                            BPoint p = info.node.polylist[i].Clone();
                            // The same offset, end minus start, is applied to every point, so the
                            // whole shape moves rigidly.
                            float x = end.X - start.X;
                            float y = end.Y - start.Y;
                            p.Translate(x, y);
                            draw[i] = p;
                        }
                        for (int i = 0; i < draw.Length; i++) {
                            // Neighbours wrap around: for point 0 the previous point is the last
                            // one, and for the last point the next is point 0.
                            int prev = (i <= 0) ? (draw.Length - 1) : (i - 1);
                            int next = (i >= (draw.Length - 1)) ? 0 : (i + 1);
                            path = new GraphicsPath();
                            // Draws both segments touching point i, so every segment of the moved
                            // shape is drawn twice, once from each end.
                            path.AddBezier(draw[prev].Location, draw[prev].V2, draw[i].V1, draw[i].Location);
                            path.AddBezier(draw[i].Location, draw[i].V2, draw[next].V1, draw[next].Location);
                            g.DrawPath(Pens.Black, path);
                            path = new GraphicsPath();
                            GraphicsPath paintPath = new GraphicsPath();
                            path.AddLine(draw[i].V1, draw[i].Location);
                            path.AddLine(draw[i].Location, draw[i].V2);
                            paintPath.AddEllipse(draw[i].V1ToRectangle());
                            paintPath.AddEllipse(draw[i].V2ToRectangle());
                            path.AddEllipse(draw[i].V1ToRectangle());
                            path.AddEllipse(draw[i].V2ToRectangle());
                            paintPath.AddRectangle(draw[i].LocationToRectangle());
                            path.AddRectangle(draw[i].LocationToRectangle());
                            g.FillPath(Brushes.White, paintPath);
                            g.DrawPath(Pens.Black, path);
                            paintPath.Dispose();
                            path.Dispose();
                        }
                    } else {
                        // Neighbour indices wrap the same way, e.g. selectIndex 0 in 5 points
                        // gives index0 4 and index2 1.
                        int index0 = ((project.selectIndex - 1) >= 0) ? (project.selectIndex - 1) : (info.node.polylist.Count - 1);
                        int index1 = project.selectIndex;
                        int index2 = ((project.selectIndex + 1) < info.node.polylist.Count) ? (project.selectIndex + 1) : 0;
                        BPoint prevPoint = info.node.polylist[index0].Clone();
                        BPoint curPoint = info.node.polylist[index1].Clone();
                        BPoint nextPoint = info.node.polylist[index2].Clone();
                        if (MainForm.EditMode.TOOL_MOVEONE == project.editMode) {
                            // Move-one with the anchor grabbed moves the anchor and both handles
                            // by the drag offset.
                            if (MainForm.VertexType.LOCATION == project.selectType) {
                                float x = end.X - start.X;
                                float y = end.Y - start.Y;
                                curPoint.Translate(x, y);
                            } else if (MainForm.VertexType.V1 == project.selectType) {
                                // The grabbed V1 follows the drag, and V2 is turned and stretched
                                // about the anchor by the same angle and length ratio through
                                // TransformPairHand, so the two handles keep their relation.
                                PointF newV1 = new PointF((curPoint.v1x + end.X - start.X), (curPoint.v1y + end.Y - start.Y));
                                PointF newV2 = BPoint.TransformPairHand(curPoint.Location, curPoint.V1, newV1, curPoint.V2);
                                curPoint.V1 = newV1;
                                curPoint.V2 = newV2;
                            } else if (MainForm.VertexType.V2 == project.selectType) {
                                PointF newV2 = new PointF((curPoint.v2x + end.X - start.X), (curPoint.v2y + end.Y - start.Y));
                                PointF newV1 = BPoint.TransformPairHand(curPoint.Location, curPoint.V2, newV2, curPoint.V1);
                                curPoint.V1 = newV1;
                                curPoint.V2 = newV2;
                            } else if (project.selectType == MainForm.VertexType.NONE) {
                                // With nothing grabbed, V2 goes to the cursor and V1 is its mirror
                                // through the anchor, e.g. anchor (10,10) and end (14,13) give V1
                                // (6,7) and V2 (14,13).
                                PointF newV1 = new PointF(curPoint.x - (end.X - curPoint.x), curPoint.y - (end.Y - curPoint.y));
                                PointF newV2 = new PointF(end.X, end.Y);
                                curPoint.V1 = newV1;
                                curPoint.V2 = newV2;
                            }
                        } else if (MainForm.EditMode.TOOL_DRAW == project.editMode || MainForm.EditMode.TOOL_ADD == project.editMode || MainForm.EditMode.TOOL_MOVEHANDLE == project.editMode) {
                            // In draw, add and move-handle modes, dragging from the anchor
                            // rebuilds both handles from the anchor itself, not from their old
                            // positions. V2 becomes anchor plus offset and V1 anchor minus offset,
                            // e.g. anchor (50,50) and offset (8,-3) give V2 (58,47) and V1
                            // (42,53).
                            if (MainForm.VertexType.LOCATION == project.selectType) {
                                PointF newV2 = new PointF((curPoint.x + end.X - start.X), (curPoint.y + end.Y - start.Y));
                                PointF newV1 = new PointF((curPoint.x - end.X + start.X), (curPoint.y - end.Y + start.Y));
                                curPoint.V1 = newV1;
                                curPoint.V2 = newV2;
                            } else if (MainForm.VertexType.V1 == project.selectType) {
                                // Here a grabbed handle moves alone and the opposite handle stays
                                // where it was.
                                curPoint.v1x += (end.X - start.X);
                                curPoint.v1y += (end.Y - start.Y);
                            } else if (MainForm.VertexType.V2 == project.selectType) {
                                curPoint.v2x += (end.X - start.X);
                                curPoint.v2y += (end.Y - start.Y);
                            }
                        }
                        path = new GraphicsPath();
                        path.AddBezier(prevPoint.Location, prevPoint.V2, curPoint.V1, curPoint.Location);
                        path.AddBezier(curPoint.Location, curPoint.V2, nextPoint.V1, nextPoint.Location);
                        g.DrawPath(Pens.Black, path);
                        path = new GraphicsPath();
                        GraphicsPath paintPath = new GraphicsPath();
                        path.AddLine(curPoint.V1, curPoint.Location);
                        path.AddLine(curPoint.Location, curPoint.V2);
                        paintPath.AddEllipse(curPoint.V1ToRectangle());
                        paintPath.AddEllipse(curPoint.V2ToRectangle());
                        path.AddEllipse(curPoint.V1ToRectangle());
                        path.AddEllipse(curPoint.V2ToRectangle());
                        paintPath.AddRectangle(curPoint.LocationToRectangle());
                        path.AddRectangle(curPoint.LocationToRectangle());
                        g.FillPath(Brushes.White, paintPath);
                        g.DrawPath(Pens.Black, path);
                        paintPath.Dispose();
                        path.Dispose();
                    }
                }
            }
            // Clears the rotation preview transform so later drawing on the same Graphics is not
            // rotated.
            g.ResetTransform();
        }
        /// <summary>
        /// Mosaic処理描画
        /// </summary>
        /// <param name="trg">出力先</param>
        /// <param name="src">加工する元画像</param>
        /// <param name="infos">レイヤーに依存しないMos情報</param>
        public void DrawMosaic(Graphics trg, Bitmap src, MosInfo[] infos) {
            // count tracks how many infos are already handled; null entries and sizes of 1 or less
            // are counted at once and never drawn.
            int count = 0;
            if (infos == null) { return;}
            if (infos.Length <= 0) { return; }
            foreach (MosInfo info in infos) {
                if (info == null) { count++; continue; } 
                if (info.size <=1) { count++; continue; }
            }
            if (infos.Length <= count) { return; }
            // Sizes are tried in increasing order from 2 until every info has been counted. For
            // example, infos with sizes null, 4 and 8 start with count 1, reach 2 at size 4 and
            // stop at size 8, so larger blocks are painted after smaller ones and cover them where
            // regions overlap.
            for (int size = 2; count < infos.Length; size++) {
                List<GraphicsPath> pathlist = new List<GraphicsPath>();
                foreach (MosInfo info in infos) {
                    if (info != null) {
                        if (info.size == size) {
                            count++;
                            GraphicsPath path = new GraphicsPath();
                            IEnumerator<BPoint> p1, p2;
                            p1 = info.node.polylist.GetEnumerator();
                            p2 = info.node.polylist.GetEnumerator();
                            // An info with no points is still counted, but it adds no path.
                            if (!p1.MoveNext()) { continue; }
                            while (p1.MoveNext()) {
                                p2.MoveNext();
                                path.AddBezier(p2.Current.x, p2.Current.y, p2.Current.v2x, p2.Current.v2y,
                                    p1.Current.v1x, p1.Current.v1y, p1.Current.x, p1.Current.y);
                            }
                            // Unlike the outline, a mosaic path is always closed from the last
                            // point back to the first.
                            p1 = info.node.polylist.GetEnumerator();
                            p1.MoveNext();
                            p2.MoveNext();
                            path.AddBezier(p2.Current.x, p2.Current.y, p2.Current.v2x, p2.Current.v2y,
                                p1.Current.v1x, p1.Current.v1y, p1.Current.x, p1.Current.y);
                            pathlist.Add(path);
                        }
                    }
                }
                if (pathlist.Count != 0) {//パスのリストがあれば処理
                    // Builds a full-size bitmap of size-by-size blocks, each filled with the src
                    // colour at the block's centre. The ceiling division covers partial blocks at
                    // the edges, and the centre is clamped inside the image: width 10 with size 4
                    // gives 3 columns, and the third centre, 8+2=10, is clamped to 9.
                    Bitmap mosaicBitmap = new Bitmap(src.Width, src.Height);//モザイクイメージ
                    for (int y = 0; y < (src.Height + size - 1) / size; y++) {//モザイクイメージ生成
                        for (int x = 0; x < (src.Width + size - 1) / size; x++) {
                            int cpos_x = x * size + (size / 2);
                            int cpos_y = y * size + (size / 2);
                            if (cpos_x >= src.Width) { cpos_x = src.Width - 1; }
                            if (cpos_y >= src.Height) { cpos_y = src.Height - 1; }
                            Color c = src.GetPixel(cpos_x, cpos_y);
                            using (Graphics g = Graphics.FromImage(mosaicBitmap))
                            using (SolidBrush brush = new SolidBrush(c)) {
                                g.FillRectangle(brush, new Rectangle(x * size, y * size, size, size));
                            }
                        }
                    }
                    for (int i = 0; i < pathlist.Count; i++) {//処理対象のサイズのマスクパスを加工済み画像で出力
                        // The mosaic bitmap matches src in size and the brush tiles from the
                        // origin, so filling a path shows exactly the mosaic pixels under that
                        // region.
                        using (TextureBrush brush = new TextureBrush(mosaicBitmap)) trg.FillPath(brush, pathlist[i]);
                    }
                    mosaicBitmap.Dispose();
                }
            }
        }
        /// <summary>
        /// マウスが押し込まれた時に実行される
        /// </summary>
        /// <param name="p">マウス座標</param>
        /// <param name="project">プロジェクト情報</param>
        public bool OnMouseDown(PointF p, MosProject project) {
            // Returns false in view mode, or when the current layer has no node for this frame;
            // otherwise it returns true, even when nothing was grabbed. Screen to image mapping:
            // box at (20,10), scaling 2 and click (120,60) give (50,25).
            whileEvent = false;
            if (project.editMode == MainForm.EditMode.TOOL_VIEW) { return false;}
            start = new PointF((p.X - boxRectangle.Left) / project.scaling, (p.Y - boxRectangle.Top) / project.scaling);
            end = start;
            if (project.editMode == MainForm.EditMode.TOOL_DRAW) {
                // Draw mode adds a point at the click, and selectType LOCATION makes the drag
                // preview pull both handles symmetrically out of it.
                project.EditDraw(start);
                project.selectType = MainForm.VertexType.LOCATION;
                whileEvent = true;
            } else if (project.editMode == MainForm.EditMode.TOOL_ADD) {
                // Inserts the new point just after the start of the selected edge, that is,
                // between its two ends.
                project.EditAdd(start, project.selectedEdge + 1);
                project.selectType = MainForm.VertexType.LOCATION;
                whileEvent = true;
            } else if (project.editMode == MainForm.EditMode.TOOL_MOVECENTER) {
                // The rotation centre jumps to the press point at once and follows the drag to the
                // release point.
                project.rotationCenter = start;
                whileEvent = true;
            } else{     
                MosNode node = project.GetCurrentLayer().GetCurrentNode(project.NumCurFrame);
                if (node == null) { return false;}
                // Selection is reset before hit testing, so a press that hits nothing leaves
                // selectType NONE and whileEvent false.
                project.selectIndex = 0;
                project.selectType = MainForm.VertexType.NONE;
                if (project.editMode == MainForm.EditMode.TOOL_DELETE ||
                    project.editMode == MainForm.EditMode.TOOL_MOVEONE ||
                    project.editMode == MainForm.EditMode.TOOL_MOVEALL ||
                    project.editMode == MainForm.EditMode.TOOL_MOVEHANDLE) {
                    // The first anchor in list order whose 5x5 hit box contains the press wins.
                    IEnumerator<BPoint> p1 = node.polylist.GetEnumerator();
                    int curidx = 0;
                    while (p1.MoveNext()) {
                        RectangleF r1 = p1.Current.LocationToRectangle();
                        if (r1.Contains(start)) {
                            project.selectIndex = curidx;
                            project.selectType = MainForm.VertexType.LOCATION;
                            whileEvent = true;
                            break;
                        }
                        curidx++;
                    }
                }
                // Handles are tested only when no anchor was hit, except in move-handle mode,
                // where a handle hit runs after the anchor test and overrides it. For each point
                // V1 is checked before V2.
                if (project.selectType == MainForm.VertexType.NONE || project.editMode == MainForm.EditMode.TOOL_MOVEHANDLE) {
                    if (project.editMode == MainForm.EditMode.TOOL_MOVEONE ||
                        project.editMode == MainForm.EditMode.TOOL_MOVEHANDLE) {
                        IEnumerator<BPoint> p1 = node.polylist.GetEnumerator();
                        int curidx = 0;
                        while (p1.MoveNext()) {
                            RectangleF r1 = p1.Current.V1ToRectangle();
                            if (r1.Contains(start)) {
                                project.selectIndex = curidx;
                                project.selectType = MainForm.VertexType.V1;
                                whileEvent = true;
                                break;
                            } else if (p1.Current.V2ToRectangle().Contains(start)) {
                                project.selectIndex = curidx;
                                project.selectType = MainForm.VertexType.V2;
                                whileEvent = true;
                                break;
                            }
                            curidx++;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// マウスが動作中に実行される
        /// </summary>
        /// <param name="p">マウスの現在座標</param>
        /// <param name="project">作業プロジェクト</param>
        public bool OnMouseMove(Point p, MosProject project) {
            // Only updates end; returns true when it did, so the drag preview can be redrawn from
            // the new offset.
            if (project.editMode == MainForm.EditMode.TOOL_VIEW) { return false; }
            if (!whileEvent) { return false; }
            end = new PointF((p.X - boxRectangle.Left) / project.scaling, (p.Y - boxRectangle.Top) / project.scaling);
            return true;
        }
        /// <summary>
        /// マウス操作完了時に実行される
        /// </summary>
        /// <param name="p">マウスが離された際の座標</param>
        /// <param name="project">プロジェクトデータ</param>
        public bool OnMouseUp(PointF p, MosProject project) {
            // Commits the whole drag as one offset pf in image coordinates and returns true only
            // when an edit was passed to the project.
            if (!whileEvent) { return false; }
            whileEvent = false;
            end = new PointF((p.X - boxRectangle.Left) / project.scaling, (p.Y - boxRectangle.Top) / project.scaling);
            PointF pf = new PointF(end.X - start.X, end.Y - start.Y);
            if (project.editMode == MainForm.EditMode.TOOL_DRAW ||
                project.editMode == MainForm.EditMode.TOOL_ADD) {
                // Draw and add modes hand the drag offset to EditSetV together with selectedEdge.
                project.EditSetV(pf, project.selectedEdge);
                return true;
            } else if (project.editMode == MainForm.EditMode.TOOL_DELETE) {
                MosNode node = project.GetCurrentLayer().GetCurrentNode(project.NumCurFrame);
                if(node != null){
                    if (project.selectIndex < node.polylist.Count) {
                        BPoint p1 = node.polylist[project.selectIndex];
                        // A point is deleted only if the release also falls inside the hit box of
                        // the anchor that was pressed.
                        if (p1.LocationToRectangle().Contains(end)) {
                            project.EditDelete(project.selectIndex);
                            return true;
                        }
                    }
                }
            } else if (project.editMode == MainForm.EditMode.TOOL_MOVEONE) {
                if (project.selectType == MainForm.VertexType.LOCATION) {
                    project.EditMoveLocation(project.selectIndex, pf);
                    return true;
                } else if (project.selectType == MainForm.VertexType.V1) {
                    // The third argument is true here and false in move-handle mode, matching the
                    // previews: in move-one the opposite handle follows, in move-handle it does
                    // not.
                    project.EditMoveV1(project.selectIndex, pf, true);
                    return true;
                } else if (project.selectType == MainForm.VertexType.V2) {
                    project.EditMoveV2(project.selectIndex, pf, true);
                    return true;
                }
            } else if (project.editMode == MainForm.EditMode.TOOL_MOVEALL) {
                MosNode node = project.GetCurrentLayer().GetCurrentNode(project.NumCurFrame);
                if (project.selectType == MainForm.VertexType.LOCATION) {
                    // Every point gets the same offset, and only when the press landed on an
                    // anchor.
                    for (int i = 0; i < node.polylist.Count; i++) {
                        project.EditMoveLocation(i, pf);
                    }
                    return true;
                }
            } else if (project.editMode == MainForm.EditMode.TOOL_MOVEHANDLE) {
                if (project.selectType == MainForm.VertexType.LOCATION) {
                    project.EditSetV(pf, project.selectIndex);
                    return true;
                } else if (project.selectType == MainForm.VertexType.V1) {
                    project.EditMoveV1(project.selectIndex, pf, false);
                    return true;
                } else if (project.selectType == MainForm.VertexType.V2) {
                    project.EditMoveV2(project.selectIndex, pf, false);
                    return true;
                }
            } else if (project.editMode == MainForm.EditMode.TOOL_MOVECENTER) {
                project.rotationCenter = end;
                return true;
            }
            // Reached when the mode and selection lead to no edit, e.g. move-one with nothing
            // grabbed, or a delete released away from the point.
            return false;
        }
        /// <summary>
        /// このオブジェクトの回転プレビュー数値を格納する
        /// 値は-359~359
        /// </summary>
        public void SetRotationPreview(int rotate) {
            // C# remainder keeps the sign of the operand, so -370 becomes -10 and 725 becomes 5.
            rotatepreview = rotate % 360;
        }
        /// <summary>
        /// 現在の１つ前の回転操作をキャンセルし、編集内容に回転処理を追加する
        /// </summary>
        public void SetRotation(int rotate, MosProject project) {
            // The preview is cleared before the rotation is committed, so the next paint does not
            // apply the angle twice.
            rotatepreview = 0;
            project.EditRotate(rotate % 360);
        }
    }

    /// <summary>
    /// One curve point: the anchor (x, y), V1, the control point on the segment arriving at this
    /// anchor, and V2, the control point on the segment leaving it.
    /// </summary>
    class BPoint {
        public float x, y;
        public float v1x, v1y;
        public float v2x, v2y;
        /// <summary>
        /// PointF access property for x, y
        /// </summary>
        public PointF Location {
            get {
                return new PointF(x, y);
            }
            set {
                x = value.X;
                y = value.Y;
            }
        }
        /// <summary>
        /// PointF access property for v1x, v1y
        /// </summary>
        public PointF V1 {
            get {
                return new PointF(v1x, v1y);
            }
            set {
                v1x = value.X;
                v1y = value.Y;
            }
        }
        /// <summary>
        /// PointF access property for v2x, v2y
        /// </summary>
        public PointF V2 {
            get {
                return new PointF(v2x, v2y);
            }
            set {
                v2x = value.X;
                v2y = value.Y;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="v1x">v1x</param>
        /// <param name="v1y">v1y</param>
        /// <param name="v2x">v2x</param>
        /// <param name="v2y">v2y</param>
        public BPoint(float x, float y, float v1x, float v1y, float v2x, float v2y) {
            Init(x, y, v1x, v1y, v2x, v2y);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        public BPoint(float x, float y) {
            // Both handles start on the anchor, so segments next to this point draw as straight
            // lines until a handle is pulled out.
            Init(x, y, x, y, x, y);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public BPoint() {
            Init(0, 0, 0, 0, 0, 0);
        }
        /// <summary>
        /// 各値の初期化
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="v1x">v1x</param>
        /// <param name="v1y">v1y</param>
        /// <param name="v2x">v2x</param>
        /// <param name="v2y">v2y</param>
        private void Init(float x, float y, float v1x, float v1y, float v2x, float v2y) {
            this.x = x;
            this.y = y;
            this.v1x = v1x;
            this.v1y = v1y;
            this.v2x = v2x;
            this.v2y = v2y;
        }
        /// <summary>
        /// 平行移動行列
        /// </summary>
        public void Translate(float dx, float dy) {
            x += dx;
            y += dy;
            v1x += dx;
            v1y += dy;
            v2x += dx;
            v2y += dy;
        }
        /// <summary>
        /// 拡縮行列
        /// </summary>
        /// <param name="sx">x</param>
        /// <param name="sy">y</param>
        public void Scale(float sx, float sy) {
            // Scales about the origin (0,0), not about the anchor, so positions move as well as
            // handle lengths.
            x *= sx;
            y *= sy;
            v1x *= sx;
            v1y *= sy;
            v2x *= sx;
            v2y *= sy;
        }
        /// <summary>
        /// 回転行列
        /// </summary>
        /// <param name="cx">中心x座標</param>
        /// <param name="cy">中心y座標</param>
        /// <param name="rotate">ラジアン</param>
        public void Rotate(float cx, float cy, float rotate) {
            // Each of the three points is turned about (cx, cy) by the angle in radians, using its
            // distance and direction from the centre, e.g. centre (0,0), point (1,0) and π/2 give
            // about (0,1).
            double rx = x - cx;
            double ry = y - cy;
            double length = Math.Sqrt(rx * rx + ry * ry);
            double angle = Math.Atan2(ry, rx) + rotate;
            x = (float)(length * Math.Cos(angle) + cx);
            y = (float)(length * Math.Sin(angle) + cy);
            rx = v1x - cx;
            ry = v1y - cy;
            length = Math.Sqrt(rx * rx + ry * ry);
            angle = Math.Atan2(ry, rx) + rotate;
            v1x = (float)(length * Math.Cos(angle) + cx);
            v1y = (float)(length * Math.Sin(angle) + cy);
            rx = v2x - cx;
            ry = v2y - cy;
            length = Math.Sqrt(rx * rx + ry * ry);
            angle = Math.Atan2(ry, rx) + rotate;
            v2x = (float)(length * Math.Cos(angle) + cx);
            v2y = (float)(length * Math.Sin(angle) + cy);
        }
        /// <summary>
        /// xyの基準点から-2した位置を新しい座標とし、長方形を返す
        /// </summary>
        public RectangleF LocationToRectangle() {
            // A 5x5 box spanning x-2 to x+3, used both as the click hit area and as the drawn
            // anchor marker; the handle boxes below match it.
            return new RectangleF(x - 2, y - 2, 5, 5);
        }
        /// <summary>
        /// v1xv1yの基準点から-2した位置を新しい座標とし、長方形を返す
        /// </summary>
        public RectangleF V1ToRectangle() {
            return new RectangleF(v1x - 2, v1y - 2, 5, 5);
        }
        /// <summary>
        /// v2xv2yの基準点から-2した位置を新しい座標とし、長方形を返す
        /// </summary>
        public RectangleF V2ToRectangle() {
            return new RectangleF(v2x - 2, v2y - 2, 5, 5);
        }
        /// <summary>
        /// 二点の距離を返す
        /// </summary>
        /// <param name="a">二点目</param>
        /// <param name="b">一点目</param>
        public static float PointsDistance(PointF a, PointF b) {
            // Euclidean distance, e.g. (0,0) and (3,4) give 5.
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }
        /// <summary>
        /// Returns a new instance with all six coordinates, so changes to the copy never reach the
        /// original.
        /// </summary>
        public BPoint Clone() {
            return new BPoint(x,y,v1x,v1y,v2x,v2y);
        }
        /// <summary>
        /// 点 basePoint を中心に点 sourcePoint を newPoint 回転する。anotherPoint は basePoint の反対側にある点で、
        /// 回転角と同じ分だけ回転した位置に移動する。
        /// </summary>
        /// <returns>移動後のbunktenのポインタ</returns>
        public static PointF
	    TransformPairHand(PointF basePoint, PointF sourcePoint, PointF newPoint, PointF anotherPoint) {
		    // The length ratio is new distance over old distance from basePoint, and it is 1 when
		    // sourcePoint sits on basePoint, which avoids dividing by zero. The angle change
		    // between source and new is added to anotherPoint's direction, and its distance is
		    // scaled by the same ratio. Example: base (0,0), source (-2,0), new (0,-4), another
		    // (2,0) give ratio 2, angle change -3π/2 and result (0,4), still opposite the new
		    // point.
		    float length1 = PointsDistance(sourcePoint, basePoint);
		    float length2 = ((length1 != 0) ? (PointsDistance(newPoint, basePoint) / length1) : 1);

		    double radian1 = (Math.Atan2(newPoint.Y - basePoint.Y, newPoint.X - basePoint.X)
		        - Math.Atan2(sourcePoint.Y - basePoint.Y, sourcePoint.X - basePoint.X));

		    float length3 = PointsDistance(anotherPoint, basePoint) * length2;
            double radian2 = (Math.Atan2(anotherPoint.Y - basePoint.Y, anotherPoint.X - basePoint.X) + radian1);
		    return new PointF(
			    length3 * (float)Math.Cos(radian2) + basePoint.X,
			    length3 * (float)Math.Sin(radian2) + basePoint.Y);
	    }
    }
}
