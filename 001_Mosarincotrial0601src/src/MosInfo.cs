/*
 * Plain data record pairing a rectangle with integer size, type, rotation and layer values, all
 * held in public fields.
 */
using System.Drawing;

namespace Mosarinco
{
    class MosInfo
    {
        public Rectangle rect;
        public int size;
        public int type;
        public int rotation;
        public int layer;

        public MosInfo(Rectangle rect, int size, int type, int rotation)
        {
            this.rect = rect;
            this.size = size;
            this.type = type;
            this.rotation = rotation;
            // Layer is not a constructor argument, so every new instance starts with layer -1.
            this.layer = -1;
        }
    }
}
