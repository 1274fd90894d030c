/*
 * Renders one video frame into a fixed screen rectangle and overlays its mosaic regions. SetFrame
 * stores the frame bitmap and a copy of the region array. paint copies the frame into an
 * off-screen buffer the size of the box, then either pixelates each region or outlines it,
 * depending on the enable flag, and stretches the buffer into the box. Pixelation uses a grid
 * aligned to image coordinates and takes one colour sample per cell. Rotated or oval regions are
 * filled pixel by pixel, through an inverse affine map onto a unit square or disc.
 */
using System;
using System.Drawing;

namespace Mosarinco
{
    class MosBox
    {
        /// <summary>
        /// Screen placement of the preview; the back buffer is scaled into it, so its size may
        /// differ from the frame's.
        /// </summary>
        private Rectangle boxRectangle;
        private bool enableMosaic;
        /// <summary>
        /// Regions for the current frame; null entries are skipped when painting.
        /// </summary>
        private MosInfo[] mosInfo;
        private Bitmap image;
        /// <summary>
        /// Off-screen buffer sized to the constructor's width and height; paint composites into it
        /// before drawing it to the screen in one call.
        /// </summary>
        private Bitmap backbuff;
        /// <summary>
        /// Unit square corners at ±1, which DrawRect maps onto a rotated outline.
        /// </summary>
        private PointF[] polyRect;
        private PointF[] polyOval;

        /// <summary>
        /// Compared with each region's layer in DrawRect: regions on this layer are outlined red,
        /// others blue.
        /// </summary>
        private int layer;

        private const double Pi = 3.141592653500;

        public MosBox(int x, int y, int width, int height)
        {
            boxRectangle = new Rectangle(x, y, width, height);

            polyRect = new PointF[4];
            polyRect[0] = new System.Drawing.PointF(-1, -1);
            polyRect[1] = new System.Drawing.PointF(1, -1);
            polyRect[2] = new System.Drawing.PointF(1, 1);
            polyRect[3] = new System.Drawing.PointF(-1, 1);
            // to 32-polygon
            polyOval = new PointF[32];
            for (int i = 0; i < polyOval.Length; i++)
            {
                // Point i lies at angle 2πi/32 on the unit circle, e.g. i=8 gives about (0, 1);
                // DrawRect uses the polygon as the ellipse when the outline is rotated.
                polyOval[i] = new PointF((float)Math.Cos(Pi * 2 * i / polyOval.Length), (float)Math.Sin(Pi * 2 * i / polyOval.Length));
            }

            backbuff = new Bitmap(width, height);
        }

        public void SetEnable(bool enable)
        {
            enableMosaic = enable;
        }

        public bool GetEnable()
        {
            return enableMosaic;
        }

        public Point GetLocation()
        {
            return boxRectangle.Location;
        }

        public bool Contains(Point p)
        {
            return boxRectangle.Contains(p);
        }

        public void SetFrame(Bitmap image, MosInfo[] mosInfo)
        {
            // The array is copied, so later changes to the caller's array slots do not affect
            // painting, but the MosInfo objects themselves are shared. A null array clears all
            // regions.
            this.image = image;
            if (mosInfo != null)
            {
                this.mosInfo = new MosInfo[mosInfo.Length];
                for (int i = 0; i < this.mosInfo.Length; i++)
                {
                    this.mosInfo[i] = mosInfo[i];
                }
            }
            else
            {
                this.mosInfo = null;
            }
        }

        public void paint(Graphics g)
        {
            if (image != null)
            {
                // Each paint starts from a fresh copy of the frame, so mosaics or outlines from
                // earlier calls do not accumulate.
                using (Graphics g2 = Graphics.FromImage(backbuff))
                {
                    // Draw Frame Image
                    g2.DrawImage(image, 0, 0, image.Width, image.Height);

                    // Draw Mosaic
                    if (enableMosaic)
                    {
                        if (mosInfo != null)
                        {
                            foreach (MosInfo mi in mosInfo)
                            {
                                if (mi != null)
                                {
                                    // Cells sample the untouched frame image rather than the
                                    // buffer, so overlapping regions do not pixelate each other's
                                    // output.
                                    DrawMosaic(backbuff, image, mi);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (mosInfo != null)
                        {
                            foreach (MosInfo mi in mosInfo)
                            {
                                if (mi != null)
                                {
                                    // With mosaic off, the regions appear only as outlines over
                                    // the unaltered frame.
                                    DrawRect(g2, mi);
                                }
                            }
                        }
                    }
                }
                // If the frame is larger than the buffer, the part beyond the buffer's bounds was
                // clipped when it was copied in.
                g.DrawImage(backbuff, boxRectangle);
            }
        }

        /// <summary>
        /// Axis-aligned pixelation drawn through a Graphics: each grid cell takes the colour at its
        /// centre and is filled clipped to both the region and the frame bounds.
        /// </summary>
        private void DrawMosaic(Graphics g, MosInfo info)
        {
            int half = info.size / 2;
            Rectangle src = info.rect;

            // Draw Image
            Rectangle trg = new Rectangle(0, 0, image.Width, image.Height);
            // Rows run from the cell holding the top edge to the one holding the bottom edge, e.g.
            // top 10, bottom 40 and size 16 give rows 0 to 2, covering y 0 to 48 before clipping.
            for (int i = info.rect.Top / info.size; i <= info.rect.Bottom / info.size; i++)
            {
                for (int j = info.rect.Left / info.size; j <= info.rect.Right / info.size; j++)
                {
                    Point p = new Point(j * info.size + half, i * info.size + half);
                    Color c = image.GetPixel(Math.Min(Math.Max(0, p.X), image.Width - 1), Math.Min(Math.Max(0, p.Y), image.Height - 1));
                    Brush brush = new Pen(c).Brush;
                    Rectangle rc = new Rectangle(j * info.size, i * info.size, info.size, info.size);
                    rc.Intersect(src);
                    rc.Intersect(trg);
                    g.FillRectangle(brush, rc);
                }
            }
        }

        public void DrawMosaic(Bitmap trg, Bitmap src, MosInfo info)
        {
            if (info == null)
            {
                return;
            }

            // Only an unrotated rectangle takes this fast path of filled cells; every other case
            // is rasterised per pixel below.
            if (info.type == 0 && info.rotation == 0)
            {
                int half = info.size / 2;
                Rectangle srcr = info.rect;
                using (Graphics g = Graphics.FromImage(trg))
                {
                    // Draw Image
                    for (int i = info.rect.Top / info.size; i <= info.rect.Bottom / info.size; i++)
                    {
                        for (int j = info.rect.Left / info.size; j <= info.rect.Right / info.size; j++)
                        {
                            // Cell centre; it is clamped into the image before sampling, so cells
                            // hanging over an edge still get a colour.
                            Point p = new Point(j * info.size + half, i * info.size + half);
                            Color c = src.GetPixel(Math.Min(Math.Max(0, p.X), image.Width - 1), Math.Min(Math.Max(0, p.Y), image.Height - 1));
                            Brush brush = new SolidBrush(c);
                            Rectangle rc = new Rectangle(j * info.size, i * info.size, info.size, info.size);
                            // Clipping each cell to the region keeps the grid aligned to the whole
                            // image while only the region's pixels change.
                            g.FillRectangle(brush, Rectangle.Intersect(rc, srcr));
                            brush.Dispose();
                        }
                    }
                }
            }
            else
            {
                Point center = new Point(info.rect.Left + info.rect.Width / 2, info.rect.Top + info.rect.Height / 2);
                // The region's diagonal; a square of this side around the centre covers the region
                // at any rotation, e.g. a 30 by 40 region gives 50.
                double maxL = Math.Sqrt(info.rect.Width * info.rect.Width + info.rect.Height * info.rect.Height);
                float sr = (float)Math.Sin(ToRadian(info.rotation));
                float cr = (float)Math.Cos(ToRadian(info.rotation));
                float a = info.rect.Width / 2;
                float b = info.rect.Height / 2;
                float cx = center.X;
                float cy = center.Y;
                // Determinant of the forward map; because cos²+sin²=1 it equals a·b, e.g.
                // 15·20=300 for a 30 by 40 region.
                float e = a * cr * b * cr - -b * sr * a * sr;
                // Inverse of the forward map that DrawRect uses (scale by a and b, rotate, move to
                // the centre). It takes an image pixel back to shape coordinates, where the region
                // is the square from −1 to 1 or the unit disc.
                float[] am = new float[] { b * cr / e, -(-b * sr) / e, (-b * cy * sr - b * cx * cr) / e,
                                          -(a * sr) / e, a * cr / e, -(a * cy * cr - a * cx * sr) / e };
                Rectangle box = new Rectangle((int)(center.X - maxL / 2), (int)(center.Y - maxL / 2), (int)maxL, (int)maxL);
                for (int i = box.Top / info.size; i <= box.Bottom / info.size; i++)
                {
                    for (int j = box.Left / info.size; j <= box.Right / info.size; j++)
                    {
                        Rectangle cell = new Rectangle(j * info.size, i * info.size, info.size, info.size);
                        Point p = new Point(cell.Left + info.size / 2, cell.Top + info.size / 2);
                        // Sample at the cell centre, clamped to the source bounds.
                        Color c = src.GetPixel(p.X < 0 ? 0 : p.X >= src.Width ? src.Width - 1 : p.X, p.Y < 0 ? 0 : p.Y >= src.Height ? src.Height - 1 : p.Y);
                        if (info.type == 0)
                        {
                            for (int k = cell.Top; k < cell.Bottom; k++)
                            {
                                // Rows and columns outside the source are skipped, so SetPixel
                                // only receives in-range coordinates.
                                if (k >= 0 && k < src.Height)
                                {
                                    for (int l = cell.Left; l < cell.Right; l++)
                                    {
                                        if (l >= 0 && l < src.Width)
                                        {
                                            PointF d = new PointF(l, k);
                                            // The region test runs per pixel, so cells crossing
                                            // the rotated edge are painted only partly.
                                            if (InMosATRect(d, am))
                                            {
                                                trg.SetPixel(l, k, c);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (info.type == 1)
                        {
                            for (int k = cell.Top; k < cell.Bottom; k++)
                            {
                                if (k >= 0 && k < src.Height)
                                {
                                    for (int l = cell.Left; l < cell.Right; l++)
                                    {
                                        if (l >= 0 && l < src.Width)
                                        {
                                            PointF d = new PointF(l, k);
                                            if (InMosATOval(d, am))
                                            {
                                                trg.SetPixel(l, k, c);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached for types other than 0 and 1; an unrotated type 0 never gets
                            // here.
                            throw new Exception("Unknown mosaic type");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the 2×3 matrix [a0 a1 a2; a3 a4 a5]: x' = a0·x + a1·y + a2, y' = a3·x + a4·y +
        /// a5.
        /// </summary>
        public static PointF AffineTransformation(PointF p, float[] a)
        {
            return new PointF(a[0] * p.X + a[1] * p.Y + a[2], a[3] * p.X + a[4] * p.Y + a[5]);
        }

        public static PointF[] AffineTransformation(PointF[] pp, float[] a)
        {
            PointF[] r = new PointF[pp.Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = AffineTransformation(pp[i], a);
            }
            return r;
        }

        private static bool InMosATRect(PointF p, float[] a)
        {
            PointF po = AffineTransformation(p, a);
            // Half-open bounds: a point exactly at +1 in either shape coordinate counts as
            // outside.
            return po.X >= -1 && po.X < 1 && po.Y >= -1 && po.Y < 1;
        }

        private static bool InMosATOval(PointF p, float[] a)
        {
            PointF po = AffineTransformation(p, a);
            // Inside when the mapped point lies within distance 1 of the origin, i.e. within the
            // ellipse.
            return Math.Sqrt(po.X * po.X + po.Y * po.Y) <= 1;
        }

        private void DrawRect(Graphics g, MosInfo info)
        {
            Rectangle r = info.rect;
            // Only positive rotations draw a polygon; zero or negative values draw the
            // axis-aligned shape directly.
            if (info.rotation > 0)
            {
                float sr = (float)Math.Sin(ToRadian(info.rotation));
                float cr = (float)Math.Cos(ToRadian(info.rotation));
                // Forward map: scales the unit shape to half-width and half-height, rotates it and
                // moves it to the region centre. For example, a 30 by 40 region at 90 degrees
                // sends corner (1, 1) to the centre plus (−20, 15).
                float[] am = new float[] { info.rect.Width / 2f * cr, -info.rect.Height / 2f * sr, info.rect.Left + info.rect.Width / 2,
                                          info.rect.Width / 2f * sr, info.rect.Height / 2f * cr, info.rect.Top + info.rect.Height / 2 };
                // Type 0 is outlined as a rectangle; any other type uses the 32-point oval.
                if (info.type == 0)
                {
                    g.DrawPolygon(info.layer == this.layer ? Pens.Red : Pens.Blue, AffineTransformation(polyRect, am));
                }
                else
                {
                    g.DrawPolygon(info.layer == this.layer ? Pens.Red : Pens.Blue, AffineTransformation(polyOval, am));
                }
            }
            else
            {
                if (info.type == 0)
                {
                    g.DrawRectangle(info.layer == this.layer ? Pens.Red : Pens.Blue, r);
                }
                else
                {
                    g.DrawEllipse(info.layer == this.layer ? Pens.Red : Pens.Blue, r);
                }
            }
        }

        public static double ToRadian(float rot)
        {
            // Degrees to radians, e.g. 90 gives about 1.5708.
            return (rot / 360) * 2 * Pi;
        }

        public void SetLayer(int layer)
        {
            this.layer = layer;
        }
    }
}
