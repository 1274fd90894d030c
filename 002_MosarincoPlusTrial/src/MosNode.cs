/*
 * Holds one keyframe as a frame number plus an ordered list of points, each with a position and
 * two further coordinate pairs. A node is read from a <node frame="..."> element whose <p>
 * children each carry six comma-separated numbers, built from a rectangle or oval template, or
 * created empty for Clone. Translate, Scale and Rotate change every point in place, and ToXmlNode
 * writes back the same element shape the XML constructor reads. The shared templates stay null
 * until Initialize has run on some node, so SetRect and SetOval depend on that call coming first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace MosarincoPlus
{
	/// <summary>
	/// Mosarincoのノード1つ分
	/// </summary>
	class MosNode
	{
		public static double PI = 3.14159265359;

		public int frame;//ノードが持つフレーム
		public List<BPoint> polylist;//ポリゴン似BPointの集まり

		//ポリゴン設定
		public static BPoint[] polyRect;
		/// <summary>
		/// Shared by every node and laid out in the unit square from 0 to 1, so SetRect and SetOval
		/// can stretch them to any rectangle.
		/// </summary>
		public static BPoint[] polyOval;

		/// <summary>
		/// Nodeの初期化
		/// </summary>
		/// <param name="frame">フレーム番号</param>
		public MosNode(int frame)
		{
			this.frame = frame;
			this.polylist = new List<BPoint>();
		}
		/// <summary>
		/// Nodeの初期化
		/// </summary>
		/// <param name="nodenode">
		/// <node frame="フレーム">
		/// <p>x,y,v1x,v1y,v2x,v2y</p>
		/// </node>
		/// </param>
		public MosNode(XmlNode nodenode)
		{
			// -1 marks "no frame seen yet", so a missing attribute throws; the attribute name is
			// matched case-insensitively, and an explicit frame="-1" is rejected the same way.
			this.frame = -1;
			foreach (XmlAttribute attr in nodenode.Attributes)
			{
				if (attr.Name.ToLower() == "frame")
				{
					this.frame = int.Parse(attr.Value);
				}
			}
			//framは必須パラメーター
			if (this.frame == -1)
			{
				throw new Exception(MosLanguage.ErrNodeData);
			}
			this.polylist = new List<BPoint>();
			foreach (XmlNode node in nodenode.ChildNodes)
			{
				// Children other than p are skipped, and the points keep their document order.
				if (node.Name.ToLower() == "p")
				{
					string value = node.InnerText;
					int mark = 0;
					int len = 0;
					BPoint point = new BPoint();
					// mark and len are passed by ref to every call, so the six values come out in
					// sequence from the one string.
					point.x = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					point.y = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					point.v1x = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					point.v1y = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					point.v2x = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					point.v2y = MainForm.ParseFloatToken(value, ref mark, ref len, ',');
					this.polylist.Add(point);
				}
			}
		}
		/// <summary>
		/// Leaves frame at 0 and the list empty, for Clone to fill in.
		/// </summary>
		public MosNode()
		{
			polylist = new List<BPoint>();
		}

		/// <summary>
		/// 長方形・楕円の初期化
		/// </summary>
		public void Initialize()
		{
			// This is an instance method, but it replaces the static templates used by all nodes.
			polyRect = new BPoint[4];
			polyRect[0] = new BPoint(0, 0);
			polyRect[1] = new BPoint(1, 0);
			polyRect[2] = new BPoint(1, 1);
			polyRect[3] = new BPoint(0, 1);

			polyOval = new BPoint[4];
			// The four oval points sit at the midpoints of the left, top, right and bottom edges
			// of the unit square.
			polyOval[0] = new BPoint(0, 0.5f, 0, -0.3f, 0, 0.3f);
			polyOval[1] = new BPoint(0.5f, 0, -0.3f, 0, 0.3f, 0);
			polyOval[2] = new BPoint(1, 0.5f, 1, -0.3f, 1, 0.3f);
			polyOval[3] = new BPoint(0.5f, 1, 0.3f, 1, -0.3f, 1);
		}
		public void SetRect(Rectangle rect)
		{
			for (int dex = 0; dex < polyRect.Length; dex++)
			{
				// Each template point is cloned so the shared template stays unchanged, then
				// scaled by the rectangle's size and moved by its left and top, and appended, so a
				// node that already holds points gains four more.
				BPoint point = polyRect[dex].Clone();
				point.Scale(rect.Width, rect.Height);
				point.Translate(rect.Left, rect.Top);
				polylist.Add(point);
			}
		}
		public void SetOval(Rectangle rect)
		{
			for (int dex = 0; dex < polyOval.Length; dex++)
			{
				BPoint point = polyOval[dex].Clone();
				point.Scale(rect.Width, rect.Height);
				point.Translate(rect.Left, rect.Top);
				polylist.Add(point);
			}
		}

		/// <summary>
		/// 移動する
		/// </summary>
		/// <param name="dx">x移動量</param>
		/// <param name="dy">y移動量</param>
		public void Translate(float dx, float dy)
		{
			foreach (BPoint p in polylist)
			{
				p.Translate(dx, dy);
			}
		}
		/// <summary>
		/// 拡大・縮小する
		/// </summary>
		/// <param name="sx">x拡大率</param>
		/// <param name="sy">y拡大率</param>
		public void Scale(float sx, float sy)
		{
			foreach (BPoint p in polylist)
			{
				p.Scale(sx, sy);
			}
		}
		/// <summary>
		/// 回転させる
		/// </summary>
		/// <param name="cx">中心点</param>
		/// <param name="cy">中心点</param>
		/// <param name="rotate">回転角度</param>
		public void Rotate(float cx, float cy, float rotate)
		{
			foreach (BPoint p in polylist)
			{
				p.Rotate(cx, cy, rotate);
			}
		}

		public override string ToString()
		{
			// Uses the current culture, unlike ToXmlNode, so this text is not meant to be parsed
			// back.
			string str = string.Format("{0}:{1}\n",
				frame, polylist.Count);
			for (int dex = 0; dex < polylist.Count; dex++)
			{
				BPoint p = polylist[dex];
				str = str + string.Format("{0},{1},{2},{3},{4},{5}\n",
					p.x, p.y, p.v1x, p.v1y, p.v2x, p.v2y);
			}
			return str;
		}
		/// <summary>
		/// nodeデータをXmlNodeに変換する
		/// </summary>
		/// <returns>
		/// <node frame="フレーム">
		/// <p>x,y,v1x,v1y,v2x,v2y</p>
		/// </node>
		/// </returns>
		public XmlNode ToXmlNode(XmlDocument doc)
		{
			XmlNode node = doc.CreateElement("node");
			XmlAttribute attr = doc.CreateAttribute("frame");
			attr.Value = frame.ToString();
			node.Attributes.Append(attr);

			foreach (BPoint p in polylist)
			{
				XmlNode p_node = doc.CreateElement("p");
				// InvariantCulture keeps '.' as the decimal mark, so it never clashes with the
				// comma separator that the XML constructor splits on.
				p_node.InnerText = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}",
					p.x, p.y, p.v1x, p.v1y, p.v2x, p.v2y);
				node.AppendChild(p_node);
			}
			return node;
		}
		/// <summary>
		/// nodeをコピーする。
		/// </summary>
		public MosNode Clone()
		{
			MosNode node = new MosNode();
			node.frame = frame;
			foreach (BPoint p in polylist)
			{
				// Each point is cloned, so transforming the copy leaves the original untouched.
				node.polylist.Add(p.Clone());
			}
			return node;
		}
		/// <summary>
		/// データが壊れているかチェックする
		/// </summary>
		public bool IsBroken(int framelength)
		{
			//polylistはnullでないこと(middleNodeのチェック)
			//framelengthの長さ以下であること
			//framelengthの数はマイナスにならないこと
			return frame < 0 || frame >= framelength || polylist == null;
		}
	}
}
