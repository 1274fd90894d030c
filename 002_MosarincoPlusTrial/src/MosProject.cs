/*
 * Holds one editing project: a folder of same-sized frame images plus an ordered list of layers
 * whose nodes store vertex lists with two handle points per vertex. NewProject or OpenProject
 * fills the folder and layers, then CreateProject lists and checks the images and every layer. The
 * current frame and layer drive SetCurrentFrame, which rebuilds the between-node label and the
 * cached per-layer infos read by GetCurrentInfosFast and GetInfoOne. Edit methods fetch or create
 * the node at the current frame of the current layer, change its points, and hand it back through
 * SetNode. SaveAsProject writes the folder and layers back to XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace MosarincoPlus
{
	class MosProject
	{
		/// <summary>
		/// Stays -1 unless OpenProject finds a version attribute; OpenProject rejects the file if
		/// it is still negative afterwards.
		/// </summary>
		int fileVersion = -1;		// < 0 : new proj.
		/// <summary>
		/// Set by OpenProject and SaveAsProject, so IsAbleToOverwrite tells whether SaveProject has
		/// a path to write to.
		/// </summary>
		string projectFile;			// != null : Can Overwrite
		string imagesFolder;
		/// <summary>
		/// Sorted full paths of the .png, .jpg and .bmp files; the array index is the frame number.
		/// </summary>
		string[] imageFiles;			// original image
		List<MosLayer> layerList;

		/// <summary>
		/// Taken from the first image; CreateProject throws if any other image differs from it.
		/// </summary>
		Size imageSize;					// ALL images size
		int numFrames;					// images count
		int currentFrame;				// (0 <=)
		int currentLayer;		// (0 <=)
		string betweenNodeString = "";
		/// <summary>
		/// One slot per layer, rebuilt by SetCurrentFrame; a slot is null where that layer gave no
		/// node or was not previewed.
		/// </summary>
		MosInfo[] infos;			// for preview

		/// <summary>
		/// Image of the current frame, loaded lazily by GetImageAt and disposed on every frame
		/// change and on Release.
		/// </summary>
		Image lastImage;
		//------------------
		public MainForm.EditMode editMode;
		//--edit
		public int selectedEdge;
		/// <summary>
		/// Pivot for EditRotate; SetEditMode moves it to the vertex average when TOOL_MOVECENTER is
		/// entered.
		/// </summary>
		public PointF rotationCenter;
		/// <summary>
		/// When true, SetCurrentFrame fills infos for every layer; otherwise it fills only the
		/// current layer, and SetCurrentLayer refreshes infos itself.
		/// </summary>
		public bool allLayerPreview;
		public float scaling = 1f;
		//--edit vertex
		public MainForm.VertexType selectType;
		public int selectIndex;
		//------------------
		public MosProject()
		{
		}

		//-------------
		public bool IsAbleToOverwrite()
		{
			return projectFile != null;
		}

		/// <summary>
		/// The current frame returns the shared cached image, which the project keeps and disposes
		/// on the next frame change. Any other in-range frame loads a fresh image from disk on each
		/// call, and the caller then owns it. Out-of-range frames return null.
		/// </summary>
		public Image GetImageAt(int frame)
		{
			if (frame == currentFrame) {
				if (lastImage == null) {
					lastImage = Image.FromFile(imageFiles[frame]);
				}
				return lastImage;
			}
			if (frame >= 0 && frame < numFrames) {
				return Image.FromFile(imageFiles[frame]);
			}

			return null;
		}

		//--
		public List<MosLayer> LayerList { get{ return layerList; } }
		public Size ImageSize { get{ return imageSize; } }
		public int NumFrames { get{ return numFrames; } }
		public int NumLayers { get{ return layerList.Count; } }

		public int NumCurFrame {
			get{ return currentFrame; }
			set{ SetCurrentFrame(value); }
		}
		public int NumCurLayer {
			get{ return currentLayer; }
			set{ SetCurrentLayer(value); }
		}

		public string BetweenNodeString { get { return betweenNodeString; } }
		public string ImageFolder { get { return imagesFolder; } }

		//-------------
		public void NewProject(string imagesFolder)
		{
			// A missing folder returns silently and leaves the previous state in place.
			if (!Directory.Exists(imagesFolder)) {
				return;
			}

			this.imagesFolder = imagesFolder;
			layerList = new List<MosLayer>();
			layerList.Add(new MosLayer());

			CreateProject();
		}

		public void OpenProject(string dataFile)
		{
			if (!File.Exists(dataFile)) {
				throw new Exception(MosLanguage.ErrFileNotFound);
			}
			// The tag match is case-insensitive. int.Parse throws on a non-numeric version.
			projectFile = dataFile;

			XmlDocument xml = new XmlDocument();
			xml.Load(projectFile);
			XmlNode root = null;
			foreach (XmlNode node in xml.ChildNodes) {
				if (node.Name.ToLower() == "mosarinco") {
					root = node;
					break;
				}
			}
			if (root == null) {
				throw new Exception(MosLanguage.ErrFileFormat);
			}
			foreach (XmlAttribute attr in root.Attributes) {
				if (attr.Name.ToLower() == "version") {
					fileVersion = int.Parse(attr.Value);
					if (!MainForm.CheckSupportVersions(fileVersion)) {
						throw new Exception(MosLanguage.ErrFileFormat);
					}
				}
			}
			if (fileVersion < 0) {
				throw new Exception(MosLanguage.ErrFileFormat);
			}

			//-----
			Release();
			layerList = new List<MosLayer>();
			imagesFolder = null;

			foreach (XmlNode node in root.ChildNodes) {
				if (node.Name.ToLower() == "directory") {
					// If there are several directory nodes, the last one wins.
					imagesFolder = node.InnerText;
				}
				if (node.Name.ToLower() == "layer") {
					try {
						layerList.Add(new MosLayer(node));
					} catch (Exception e) {
						// Count is the number of layers already read, so a failure in the third
						// layer reports "(at Layer2)".
						throw new Exception(e.Message + "\n(at Layer" + layerList.Count + ")");
					}
				}
				//--
			}

			if (imagesFolder == null) {
				throw new Exception(MosLanguage.ErrFileBroken);
			}
			// A file with no layer nodes still gets one empty layer, so GetCurrentLayer has
			// something to return.
			if (layerList.Count <= 0) {
				layerList.Add(new MosLayer());
			}

			CreateProject();
		}

		/// <summary>
		/// On Windows a three-letter pattern such as *.png also matches longer extensions. The
		/// length test keeps only names with exactly three characters after the last dot: "a.png"
		/// gives 5 - 1 = 4.
		/// </summary>
		void CreateProject()
		{
			// load images
			List<string> list = new List<string>();
			foreach (string filename in Directory.GetFiles(imagesFolder, "*.png")) {
				if (filename.Length - filename.LastIndexOf('.') == 4) {
					list.Add(filename);
				}
			}
			foreach (string filename in Directory.GetFiles(imagesFolder, "*.jpg")) {
				if (filename.Length - filename.LastIndexOf('.') == 4) {
					list.Add(filename);
				}
			}
			foreach (string filename in Directory.GetFiles(imagesFolder, "*.bmp")) {
				if (filename.Length - filename.LastIndexOf('.') == 4) {
					list.Add(filename);
				}
			}

			// This is a string sort of full paths, so "f10.png" comes before "f2.png" and becomes
			// the earlier frame.
			list.Sort();

			imageFiles = list.ToArray();
			if (imageFiles.Length == 0) {
				throw new Exception(MosLanguage.ErrNoImages);
			}
			numFrames = imageFiles.Length;

			Image image;
			// The first image fixes imageSize. Each later image is opened only for the size
			// comparison and is disposed at once.
			image = new Bitmap(imageFiles[0]);
			imageSize = image.Size;
			image.Dispose();

			for (int i = 1; i < imageFiles.Length; i++) {
				using (image = Image.FromFile(imageFiles[i])) {
					if (image.Width != imageSize.Width || image.Height != imageSize.Height) {
						throw new Exception(MosLanguage.ErrImageSize);
					}
				}
			}

			int j = 0;
			foreach (MosLayer x in layerList) {
				if (x.IsBroken(numFrames)) {
					// The layer number in the message is 1-based.
					throw new Exception(string.Format("Layer({0}) is broken", j+1));
				}
				j++;
			}
		}

		//-
		public void SaveProject()
		{
			SaveAsProject(projectFile);
		}

		/// <summary>
		/// Writes the version, the directory and each layer's ToXmlNode in list order, which
		/// OpenProject reads back in the same order. projectFile changes only after Save succeeds.
		/// </summary>
		public void SaveAsProject(string fname)
		{
			XmlDocument xml = new XmlDocument();

			//directory nodes
			XmlComment cm = xml.CreateComment("Mosarinco, Copyright(C)examplemaker");
			xml.AppendChild(cm);

			XmlNode root = xml.CreateElement("mosarinco");
			XmlAttribute attr = xml.CreateAttribute("version");
			attr.Value = MainForm.FILEVERSION.ToString();
			root.Attributes.Append(attr);
			xml.AppendChild(root);

			XmlNode directory = xml.CreateElement("directory");
			directory.InnerText = imagesFolder;
			root.AppendChild(directory);

			//at layer nodes
			foreach (MosLayer layer in layerList) {
				XmlNode layerNode = layer.ToXmlNode(xml);
				root.AppendChild(layerNode);
			}

			xml.Save(fname);
			projectFile = fname;	// update
		}

		/// <summary>
		/// Empties every layer's nodes and the list itself, and drops the cached infos and image.
		/// currentFrame and currentLayer are left unchanged.
		/// </summary>
		public void Release()
		{
			if (layerList != null) {
				foreach (MosLayer layer in layerList) {
					layer.nodes.Clear();
				}
				layerList.Clear();
			}
			imageFiles = null;
			infos = null;

			if (lastImage != null) {
				lastImage.Dispose();
				lastImage = null;
			}
		}

		/// <summary>
		/// The new layer copies size, interpolation and zeroLoop from the current layer and goes
		/// directly after it. The SetCurrentFrame call refreshes infos even when allLayerPreview
		/// makes SetCurrentLayer skip the refresh.
		/// </summary>
		public void CreateNewLayer()
		{
			var c = GetCurrentLayer();
			var newLayer = new MosLayer(c.size, c.interpolation, c.zeroLoop);

			if (NumCurLayer == NumLayers - 1) {
				layerList.Add(newLayer);
			}
			else {
				layerList.Insert(NumCurLayer + 1, newLayer);
			}

			SetCurrentLayer(currentLayer + 1);
			SetCurrentFrame(NumCurFrame);
		}

		/// <summary>
		/// The last remaining layer cannot be removed. The selection moves even when the removed
		/// layer was not the current one: with 3 layers, removing 2 selects 1, and removing 0
		/// selects 0, the layer that slid into that index.
		/// </summary>
		public void RemoveLayer(int layer)
		{
			int n = NumLayers;
			if (n <= 1 || layer < 0 || layer >= n) {
				return;
			}

			layerList.RemoveAt(layer);

			//--
			SetCurrentLayer(layer == n - 1 ? layer - 1 : layer);
		}

		//---------------
		public void SetCurrentFrame(int frame)
		{
			currentFrame = frame;
			if (lastImage != null) {
				lastImage.Dispose();
				lastImage = null;
			}

			//--
			MosNode[] nodes = GetCurrentLayer().GetCurrentNodes(frame);
			if (nodes[0] == null) {
				betweenNodeString = "-";
			}
			else if (nodes[1] == null) {
				betweenNodeString = "" + nodes[0].frame;
			}
			else if (nodes[0].frame <= nodes[1].frame) {
				betweenNodeString = nodes[0].frame + " ... " + nodes[1].frame;
			}
			else {
				betweenNodeString = nodes[0].frame + " .. | .. " + nodes[1].frame;
			}

			// The infos hold clones of the interpolated nodes, unlike GetInfos.
			MosInfo[] layerInfos = new MosInfo[NumLayers];

			if (allLayerPreview) {
				int j = 0;
				foreach (var layer in layerList) {
					if (j >= layerInfos.Length) {
						break;
					}
					MosNode node = layer.GetCurrentInterpolationNode(frame, numFrames);
					if (node == null) {
						layerInfos[j] = null;
						j++;
						continue;
					}

					layerInfos[j] = new MosInfo(layer.size, node.Clone());
					layerInfos[j].layer = j;
					j++;
				}
			}
			else {
				for (int k = 0; k < layerInfos.Length; k++) {
					layerInfos[k] = null;
				}
				MosLayer layer = GetCurrentLayer();
				MosNode node = layer.GetCurrentInterpolationNode(frame, numFrames);
				if (node != null) {
					layerInfos[currentLayer] = new MosInfo(layer.size, node.Clone());
					layerInfos[currentLayer].layer = currentLayer;
				}
			}

			infos = layerInfos;
		}

		/// <summary>
		/// A negative index is ignored, and so is any index above NumLayers. An index equal to
		/// NumLayers appends a layer: with n = 3 and layer 3, currentLayer becomes 2, then
		/// CreateNewLayer adds layer 3 and selects it.
		/// </summary>
		public void SetCurrentLayer(int layer)
		{
			if (layer < 0) {
				return;
			}

			int n = NumLayers;
			if (layer < n) {
				currentLayer = layer;

				if (!allLayerPreview) {
					SetCurrentFrame(currentFrame);
				}
			}
			else if (layer == n) {
				currentLayer = n - 1;
				CreateNewLayer();
				if (!allLayerPreview) {
					SetCurrentFrame(currentFrame);
				}
			}
		}

		/// <summary>
		/// Builds fresh infos for every layer whatever allLayerPreview is, uses the layer's nodes
		/// without cloning, and leaves the cache alone.
		/// </summary>
		public MosInfo[] GetInfos(int frame)
		{
			MosInfo[] layerInfos = new MosInfo[NumLayers];

			for (int i = 0; i < layerInfos.Length; i++) {
				MosNode node = layerList[i].GetCurrentInterpolationNode(frame, numFrames);
				if (node == null) {
					layerInfos[i] = null;
					continue;
				}

				layerInfos[i] = new MosInfo(layerList[i].size, node);
				layerInfos[i].layer = i;
			}

			return layerInfos;
		}

		public MosInfo[] GetCurrentInfos()
		{
			return GetInfos(currentFrame);
		}

		// for preview
		public MosInfo[] GetCurrentInfosFast()
		{
			return infos;
		}

		public MosInfo GetInfoOne(int layer)
		{
			if (layer < 0 || layer >= NumLayers) {
				return null;
			}

			return infos[layer];
		}

		public void SetEditMode(MainForm.EditMode editmode)
		{
			editMode = editmode;

			// The center is the plain mean of the vertex locations with handles ignored, cut to
			// whole numbers: vertices (0,0), (3,0) and (3,1) give (2,0).
			if (editmode == MainForm.EditMode.TOOL_MOVECENTER) {
				// Set RotationCenter to average;
				MosNode edited = layerList[currentLayer].GetCurrentNode(currentFrame);
				if (edited != null) {
					int n = edited.polylist.Count;
					if (n > 0) {
						float ax = 0f, ay = 0f;
						foreach (BPoint pt in edited.polylist) {
							ax += pt.x;
							ay += pt.y;
						}
						rotationCenter.X = (int)(ax / n);
						rotationCenter.Y = (int)(ay / n);
					}
				}
			}
		}

		public MosLayer GetCurrentLayer()
		{
			return layerList[currentLayer];
		}

		public string GetImageFilename(int frame)
		{
			if (frame < 0 || frame >= numFrames) {
				return null;
			}
			return imageFiles[frame];
		}

		//-- check if all of layer are consistent
		public bool CheckVerticesCount()
		{
			for (int i = 0; i < layerList.Count; i++) {
				var layer = layerList[i];
				if (layer.nodes.Count < 2) {
					continue;
				}

				int num = layer.nodes[0].polylist.Count;
				for (int j = 1; j < layer.nodes.Count; j++) {
					if (layer.nodes[j].polylist.Count != num) {
						return false;
					}
				}
			}
			return true;
		}

		//--------------------
		public void EditDraw(PointF location)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null) {
				node = new MosNode(currentFrame);
				layer.SetNode(node);	// IMPT!!
			}

			BPoint bpt = new BPoint(location.X, location.Y);
			node.polylist.Add(bpt);

			//
			layer.SetNode(node);
			selectedEdge = node.polylist.Count-1;
			selectIndex = selectedEdge;
		}

		/// <summary>
		/// Inserts before edgeIndex when it is in range, else appends. The selection index then
		/// steps up by one and is clamped: with 3 vertices, selectedEdge 1 and an insert at 1,
		/// there are 4 vertices and selectedEdge is 2.
		/// </summary>
		public void EditAdd(PointF location, int edgeIndex)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null) {
				node = new MosNode(currentFrame);
				layer.SetNode(node);	// IMPT!!
			}

			BPoint bpt = new BPoint(location.X, location.Y);
			if (edgeIndex >= 0 && edgeIndex < node.polylist.Count) {
				node.polylist.Insert(edgeIndex, bpt);
			}
			else {
				node.polylist.Add(bpt);
			}

			//
			layer.SetNode(node);
			selectedEdge++;
			if (selectedEdge >= node.polylist.Count) {
				selectedEdge = node.polylist.Count - 1;
			}
			selectIndex = selectedEdge;
		}

		// Change Curve
		public void EditSetV(PointF dv2, int edgeIndex)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null) {
				return;
			}

			if (edgeIndex >= node.polylist.Count) {
				return;
			}

			BPoint pt = node.polylist[edgeIndex];
			PointF dv1 = new PointF(pt.x - dv2.X, pt.y - dv2.Y);
			PointF nv2 = new PointF(pt.x + dv2.X, pt.y + dv2.Y);

			pt.V1 = dv1;
			pt.V2 = nv2;
			layer.SetNode(node);
		}

		/// <summary>
		/// With a single vertex left, the whole node of the current frame is removed instead of the
		/// vertex.
		/// </summary>
		public void EditDelete(int vertexIndex)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null || vertexIndex >= node.polylist.Count) {
				return;
			}

			if (node.polylist.Count >= 2) {
				node.polylist.RemoveAt(vertexIndex);
				layer.SetNode(node);

				if (selectedEdge >= node.polylist.Count) {
					selectedEdge--;
				}
			}
			else {
				// Remove a Node, NOT Pol!!
				layer.RemoveNode(NumCurFrame);
			}
		}

		/// <summary>
		/// Moves the vertex and both of its handles by the same vector, so the handles keep their
		/// offsets from the vertex.
		/// </summary>
		public void EditMoveLocation(int vertexIndex, PointF vector)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = GetCurrentLayer().GetCurrentNode(currentFrame);
			if (node != null) {
				if (vertexIndex < node.polylist.Count) {
					BPoint pt = node.polylist[vertexIndex];
					pt.x += vector.X;
					pt.y += vector.Y;
					pt.v1x += vector.X;
					pt.v1y += vector.Y;
					pt.v2x += vector.X;
					pt.v2y += vector.Y;
				}
				layer.SetNode(node);
			}
		}

		/// <summary>
		/// With pair set, BPoint.TransformPairHand recomputes V2 from the location, the old V1, the
		/// new V1 and the current V2.
		/// </summary>
		public void EditMoveV1(int vertexIndex, PointF vector, bool pair)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null || vertexIndex >= node.polylist.Count) {
				return;
			}

			BPoint pt = node.polylist[vertexIndex];
			PointF nv1 = new PointF(pt.v1x + vector.X, pt.v1y + vector.Y);

			if (!pair) {
				pt.V1 = nv1;
			}
			else {
				PointF v2 = BPoint.TransformPairHand(pt.Location, pt.V1, nv1, pt.V2);
				pt.V1 = nv1;
				pt.V2 = v2;
			}

			layer.SetNode(node);
		}

		/// <summary>
		/// Works like EditMoveV1 with the roles of V1 and V2 swapped.
		/// </summary>
		public void EditMoveV2(int vertexIndex, PointF vector, bool pair)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = layer.GetCurrentNode(currentFrame);
			if (node == null || vertexIndex >= node.polylist.Count) {
				return;
			}

			BPoint pt = node.polylist[vertexIndex];
			PointF nv2 = new PointF(pt.v2x + vector.X, pt.v2y + vector.Y);

			if (!pair) {
				pt.V2 = nv2;
			}
			else {
				PointF v1 = BPoint.TransformPairHand(pt.Location, pt.V2, nv2, pt.V1);
				pt.V1 = v1;
				pt.V2 = nv2;
			}

			layer.SetNode(node);
		}

		/// <summary>
		/// Matrix.RotateAt takes degrees. The location and both handles of every vertex turn about
		/// rotationCenter.
		/// </summary>
		public void EditRotate(float value)
		{
			MosLayer layer = GetCurrentLayer();
			MosNode node = GetCurrentLayer().GetCurrentNode(currentFrame);
			if (node != null) {
				Matrix tr = new Matrix();
				tr.RotateAt(value, rotationCenter);

				foreach (var pt in node.polylist) {
					PointF[] pts = new PointF[3] {pt.Location, pt.V1, pt.V2};
					tr.TransformPoints(pts);
					pt.Location = pts[0];
					pt.V1 = pts[1];
					pt.V2 = pts[2];
				}
				tr.Dispose();

				layer.SetNode(node);
			}
		}

	}
}
