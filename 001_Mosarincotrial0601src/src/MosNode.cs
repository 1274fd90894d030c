/*
 * Holds one node's frame index, rectangle edges and rotation as public fields, and converts
 * between three forms: a text line "frame:left,top,right,bottom,rotation" parsed by the stream
 * constructor and written back by ToString, a log line from NodeDataOutput, and a
 * System.Drawing.Rectangle. Callers may change the fields directly or through Set, and Clone gives
 * an independent copy built field by field.
 */
using System.IO;
using System.Drawing;

namespace Mosarinco
{
	/// <summary>
	/// ?m?[?h?N???X
	/// ?Q?[??????????????Hitkey?f?[?^???????????N???X
	/// </summary>
	class MosNode
	{
		/// <summary>
		/// ?m?[?h?f?[?^?̐ݒ???s???R???X?g???N?^
		/// </summary>
		public MosNode()
		{
			// Rotation is not assigned here, so it keeps the int default of 0.
			left = 0;
			top = 0;
			right = 0;
			bottom = 0;
			frame = 0;
		}

		public MosNode(int frame, int left, int top, int right, int bottom, int rotation)
		{
			this.frame = frame;
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
			this.rotation = rotation;
		}

		public MosNode(StreamReader sr)
		{
			// Parses one line by walking head/foot indices across the separators; for example
			// "12:10,20,30,40,90" gives frame 12, left 10, top 20, right 30, bottom 40 and
			// rotation 90. A missing separator makes IndexOf return -1 and Substring throw, and a
			// non-numeric field makes int.Parse throw a FormatException.
			string strNode = MainForm.ReadLine(sr);

			int head = 0;
			int foot = strNode.IndexOf(':');
			// Because head is 0, the length argument foot is exactly the number of characters
			// before the colon.
			frame = int.Parse(strNode.Substring(head, foot));
			head = foot + 1;

			foot = strNode.IndexOf(',', head);
			left = int.Parse(strNode.Substring(head, foot - head));
			head = foot + 1;

			foot = strNode.IndexOf(',', head);
			top = int.Parse(strNode.Substring(head, foot - head));
			head = foot + 1;

			foot = strNode.IndexOf(',', head);
			right = int.Parse(strNode.Substring(head, foot - head));
			head = foot + 1;

			foot = strNode.IndexOf(',', head);
			bottom = int.Parse(strNode.Substring(head, foot - head));
			head = foot + 1;

			// Rotation is the rest of the line after the fourth comma, so no trailing separator is
			// expected.
			rotation = int.Parse(strNode.Substring(head));
		}

		/// <summary>
		/// ?m?[?h?I?u?W?F?N?g?̐ݒ? ?e?m?[?h???Q?Ǝ??s???̂Ń?????????p?ӂ??K?v??????
		/// </summary>
		/// <param name="left">?m?[?h?̍??\?W</param>
		/// <param name="top">?m?[?h?̏??\?W</param>
		/// <param name="right">?m?[?h?̉E???W</param>
		/// <param name="bottom">?m?[?h?̉????W</param>
		/// <param name="rotation">?m?[?h????]</param>
		public void Set(int left, int top, int right, int bottom, int rotation)
		{
			// Frame is left untouched; only position and rotation change.
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
			this.rotation = rotation;
		}

		/// <summary>
		/// dump???
		/// ?m?[?h?̏???Log?t?@?C???o?͗p?̕?????ɕϊ???????
		/// </summary>
		/// <returns>?????ɕϊ??????O?o?͗p?m?[?h????</returns>
		public string NodeDataOutput()
		{
			// Rotation is not included in this log form.
			return "  Node : frame=" + frame +
				"; rect=" + left + "," + top + "," + right + "," + bottom + "\n";
		}
		/// <summary>
		/// Rect?^?ւ̕ϊ?
		/// </summary>
		/// <returns>Rect?^???ϊ??????m?[?h????</returns>
		public Rectangle ToRectangle()
		{
			// Width and height are edge differences, so left 10 and right 30 give width 20; right
			// less than left gives a negative width.
			return new Rectangle(
				left, top,
				right - left, bottom - top);
		}

		public override string ToString()
		{
			// Uses the same layout that the stream constructor parses, ending with CRLF.
			return frame + ":" +left + "," + top + "," + right + "," + bottom + "," + rotation + "\r\n";
		}

		public MosNode Clone()
		{
			return new MosNode(frame, left, top, right, bottom, rotation);
		}

		//MosNode???????o??????ꗗ

		public int left;						//Current frame node position x
		public int top;						//Current frame node position y
		public int right;
		public int bottom;
		public int rotation;
		public int frame;					//Current frame(?S???X?g?ł̐???????Ԗڂ̃m?[?h????)
	}
}
