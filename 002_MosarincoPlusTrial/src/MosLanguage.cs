/*
 * Holds every user-visible menu label, dialog caption and message as a public static string with
 * an English default, and lets an optional language.xml replace them. Init loads the XML and hands
 * each param child of the first mosarinco-language element to AddWord, which matches its name
 * attribute case-insensitively against the field names and overwrites the one it matches.
 * ShowError and ShowAsk wrap MessageBox and turn a literal backslash-n in any text into a real
 * line break. Callers read the fields when they build controls, so Init has to run before that;
 * text already copied into a control keeps the old string when a field is later reassigned.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace MosarincoPlus
{
	/// <summary>
	/// All members are static, so the strings are shared by the whole process rather than owned by
	/// an instance.
	/// </summary>
	class MosLanguage
	{
		/// <summary>
		/// In WinForms menu text an ampersand marks the access key, so "&amp;File" shows F
		/// underlined and opens with Alt+F; a replacement value needs its own ampersand to keep a
		/// key.
		/// </summary>
		public static String FileMenu = "&File";
		public static String EditMenu = "&Edit";
		public static String LayerMenu = "&Layer";
		public static String ViewMenu = "&View";
		public static String HelpMenu = "&Help";
		public static String FileNew = "&New";
		public static String FileOpen = "&Open";
		public static String FileClose = "&Close";
		public static String FileSave = "&Save";
		public static String FileSaveAs = "Save &As";
		public static String FileOutput = "Out&put";
		public static String FileExit = "E&xit";
		public static String EditCutNode = "Cu&t Node";
		public static String EditCopyNode = "&Copy Node";
		public static String EditPasteNode = "&Paste Node";
		public static String EditRepeatCopy = "&Repeat Copy";
		public static String EditDeleteNode = "&Delete Node";
		public static String EditSkipFrame = "Skip&Frame";
		/// <summary>
		/// The four frame-step labels have no ampersand, so their menu items get no access key
		/// unless a translation adds one.
		/// </summary>
		public static String EditPlus10Frames = "+10 Frames";
		public static String EditMinus10Frames = "-10 Frames";
		public static String EditPlus100Frames = "+100 Frames";
		public static String EditMinus100Frames = "-100 Frames";
		public static String EditSkipNode = "Skip&Node";
		public static String EditPrevNode = "Prev Node";
		public static String EditNextNode = "Next Node";
		public static String LayerCreateNewLayer = "&Create New Layer";
		public static String LayerChangeLayer = "Change &Layer";
		public static String LayerPrevLayer = "&Prev Layer";
		public static String LayerNextLayer = "&Next Layer";
		public static String LayerShowAllLayers = "Show &All Layers";
		public static String LayerDeleteLayer = "&Delete Layer";
		public static String LayerSortLayer = "&Sort Layer";
		public static String LayerDownLayer = "&Down Layer";
		public static String LayerUpLayer = "&Up Layer";
		public static String ViewShowPreview = "Show &Preview";
		public static String ViewScale = "&Scale";
		public static String ViewRealSize = "&Real Size";
		public static String ViewHalfSize = "&Half Size";
		public static String ViewDoubleSize = "&Double Size";
		public static String HelpAbout = "&About";
		public static String LayerProperty = "Layer Property";
		public static String LayerNumber = "Layer No.";
		public static String MosaicSize = "Mosaic Size";
		public static String Interpolation = "Interpolation";
		public static String ZeroLoop = "Zero loop";
		public static String PrevLayer = "Prev Layer";
		public static String NextLayer = "Next Layer";
		public static String NodeProperty = "Node Property";
		public static String NodeFrame = "Node frame";
		public static String Vertices = "Vertices";
		public static String PrevNode = "Prev Node";
		public static String NextNode = "Next Node";
		public static String OutputSetting = "Output Setting";
		public static String SaveFormat = "Format";
		/// <summary>
		/// The Ask strings are questions shown through ShowAsk, and the Err strings are error
		/// messages; each is overridden by a param named the same as its field.
		/// </summary>
		public static String AskExit = "Do you EXIT application?";
		public static String ErrEndOfFile = "FAILED : End of file";
		public static String AskClose = "Do you CLOSE this project?";
		public static String ErrLastLayer = "FAILED : This is a last layer";
		public static String AskDeleteLayer = "Do you DELETE this layer?";
		public static String ErrSameFolder = "FAILED : Same folder";
		public static String ErrNoLayers = "FAILED : No layers";
		/// <summary>
		/// Two separate keys split one node lookup error by cause, so each can be translated on its
		/// own.
		/// </summary>
		public static String ErrGetNode_Interpolation = "FAILED : Get current nodes(unknown interpolation type)";
		public static String ErrGetNode_FrameOrder = "FAILED : Get current nodes(frame order)";
		public static String ErrLayerData = "FAILED : Layer data is broken";
		public static String ErrNodeData = "FAILED : Node data is broken";
		public static String ErrNoImages = "FAILED : No images";
		public static String ErrFileBroken = "FAILED : This file is broken(directory data is not found)";
		public static String ErrFileFormat = "FAILED : This is not mosarinco file / Unsupported file version";
		public static String ErrFileNotFound = "FAILED : The file is not found";
		public static String ErrRCInput = "FAILED : Input error";
		public static String ErrRCLoopLength = "FAILED : Loop length is too long";
		public static String ErrImageSize = "FAILED : Different sizes";
		public static String ErrVertices = "FAILED : Different vertices count";
		/// <summary>
		/// The fields from here to RCCancel share the RC prefix and hold the labels of one dialog.
		/// </summary>
		public static String RCSource = "Source";
		public static String RCGet = "GET";
		public static String RCSrcStartFrame = "Start frame";
		public static String RCLoopLength = "Loop length";
		public static String RCTarget = "Target";
		/// <summary>
		/// Same default text as RCSrcStartFrame, but it is a separate field with its own key, so
		/// the two can be translated differently.
		/// </summary>
		public static String RCTrgStartFrame = "Start frame";
		public static String RCCopies = "Copies";
		public static String RCAdvancedOption = "Advanced option";
		public static String RCAllLayersCopy = "All layers copy";
		public static String RCOnlyFirstNode = "Only first node";
		public static String RCSetDefault = "Set default";
		public static String RCRepeatCopy = "Repeat copy";
		public static String RCCancel = "Cancel";


		/// <summary>
		/// Call once at startup before any form reads the fields; with no usable file every default
		/// stays in place.
		/// </summary>
		public static void Init()
		{
			//language.xmlを読み込む
			XmlDocument doc = new XmlDocument();
			// The path is relative, so the file is looked up against the process's current
			// directory rather than the executable's folder.
			try
			{
				doc.Load("language.xml");
			}
			catch (Exception)
			{
				// This text is fixed English because it is shown before any translation could have
				// loaded. Execution goes on after the box closes, and the empty document then
				// produces an empty node list below.
				MessageBox.Show("\"language.xml\" file is not found or it is broken",
					"FAILED : Init language", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			//mosarinco-languageが無ければ終了
			XmlNodeList list = doc.GetElementsByTagName("mosarinco-language");
			// A missing or broken file, or a file whose root has another name, all end here with
			// the defaults untouched.
			if (list.Count <= 0)
			{
				return;
			}
			// Only the first mosarinco-language element is read, and only its direct children;
			// comment and text nodes are skipped because their Name is "#comment" or "#text",
			// never "param".
			foreach (XmlNode node in list.Item(0).ChildNodes)
			{
				// The outer tag is matched case-sensitively by GetElementsByTagName, but the child
				// tag is lowered first, so "Param" and "PARAM" are accepted too.
				if (node.Name.ToLower() == "param")
				{
					AddWord(node);
				}
			}
		}


		/// <summary>
		/// Applies one param element; a name that matches no field is ignored without any message.
		/// Params are handled in document order, so when a name appears twice the later value wins.
		/// </summary>
		private static void AddWord(XmlNode node)
		{
			// Starting from empty strings means that a missing attribute and an empty attribute
			// are treated alike by the check below.
			string name = "";
			string value = "";
			// Attribute names are compared case-insensitively; attributes other than name and
			// value are ignored.
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (attr.Name.ToLower() == "name")
				{
					name = attr.Value;
				}
				else if (attr.Name.ToLower() == "value")
				{
					value = attr.Value;
				}
			}
			// Skipping an empty value keeps the English default, so a translation file cannot
			// blank out a label.
			if (name.Length <= 0 || value.Length <= 0)
			{
				return;
			}
			// Both sides of every comparison below are lowered, so "FileNew", "filenew" and
			// "FILENEW" all reach the FileNew branch. The keys are exactly the field names, and a
			// new string needs both a field and a branch here.
			name = name.ToLower();
			if (name == "filemenu".ToLower())
			{
				// The first five keys are written in lower case already; ToLower leaves them as
				// they are.
				FileMenu = value;
			}
			else if (name == "editmenu".ToLower())
			{
				EditMenu = value;
			}
			else if (name == "layermenu".ToLower())
			{
				LayerMenu = value;
			}
			else if (name == "viewmenu".ToLower())
			{
				ViewMenu = value;
			}
			else if (name == "helpmenu".ToLower())
			{
				HelpMenu = value;
			}
			else if (name == "FileNew".ToLower())
			{
				FileNew = value;
			}
			else if (name == "FileOpen".ToLower())
			{
				FileOpen = value;
			}
			else if (name == "FileClose".ToLower())
			{
				FileClose = value;
			}
			else if (name == "FileSave".ToLower())
			{
				FileSave = value;
			}
			else if (name == "FileSaveAs".ToLower())
			{
				FileSaveAs = value;
			}
			else if (name == "FileOutput".ToLower())
			{
				FileOutput = value;
			}
			else if (name == "FileExit".ToLower())
			{
				FileExit = value;
			}
			else if (name == "EditCutNode".ToLower())
			{
				EditCutNode = value;
			}
			else if (name == "EditCopyNode".ToLower())
			{
				EditCopyNode = value;
			}
			else if (name == "EditPasteNode".ToLower())
			{
				EditPasteNode = value;
			}
			else if (name == "EditRepeatCopy".ToLower())
			{
				EditRepeatCopy = value;
			}
			else if (name == "EditDeleteNode".ToLower())
			{
				EditDeleteNode = value;
			}
			else if (name == "EditSkipFrame".ToLower())
			{
				EditSkipFrame = value;
			}
			else if (name == "EditPlus10Frames".ToLower())
			{
				EditPlus10Frames = value;
			}
			else if (name == "EditMinus10Frames".ToLower())
			{
				EditMinus10Frames = value;
			}
			else if (name == "EditPlus100Frames".ToLower())
			{
				EditPlus100Frames = value;
			}
			else if (name == "EditMinus100Frames".ToLower())
			{
				EditMinus100Frames = value;
			}
			else if (name == "EditSkipNode".ToLower())
			{
				EditSkipNode = value;
			}
			else if (name == "EditPrevNode".ToLower())
			{
				EditPrevNode = value;
			}
			else if (name == "EditNextNode".ToLower())
			{
				EditNextNode = value;
			}
			else if (name == "LayerCreateNewLayer".ToLower())
			{
				LayerCreateNewLayer = value;
			}
			else if (name == "LayerChangeLayer".ToLower())
			{
				LayerChangeLayer = value;
			}
			else if (name == "LayerPrevLayer".ToLower())
			{
				LayerPrevLayer = value;
			}
			else if (name == "LayerNextLayer".ToLower())
			{
				LayerNextLayer = value;
			}
			else if (name == "LayerShowAllLayers".ToLower())
			{
				LayerShowAllLayers = value;
			}
			else if (name == "LayerDeleteLayer".ToLower())
			{
				LayerDeleteLayer = value;
			}
			else if (name == "LayerSortLayer".ToLower())
			{
				LayerSortLayer = value;
			}
			else if (name == "LayerDownLayer".ToLower())
			{
				LayerDownLayer = value;
			}
			else if (name == "LayerUpLayer".ToLower())
			{
				LayerUpLayer = value;
			}
			else if (name == "ViewShowPreview".ToLower())
			{
				ViewShowPreview = value;
			}
			else if (name == "ViewScale".ToLower())
			{
				ViewScale = value;
			}
			else if (name == "ViewRealSize".ToLower())
			{
				ViewRealSize = value;
			}
			else if (name == "ViewHalfSize".ToLower())
			{
				ViewHalfSize = value;
			}
			else if (name == "ViewDoubleSize".ToLower())
			{
				ViewDoubleSize = value;
			}
			else if (name == "HelpAbout".ToLower())
			{
				HelpAbout = value;
			}
			else if (name == "LayerProperty".ToLower())
			{
				LayerProperty = value;
			}
			else if (name == "LayerNumber".ToLower())
			{
				LayerNumber = value;
			}
			else if (name == "MosaicSize".ToLower())
			{
				MosaicSize = value;
			}
			else if (name == "Interpolation".ToLower())
			{
				Interpolation = value;
			}
			else if (name == "ZeroLoop".ToLower())
			{
				ZeroLoop = value;
			}
			else if (name == "PrevLayer".ToLower())
			{
				PrevLayer = value;
			}
			else if (name == "NextLayer".ToLower())
			{
				NextLayer = value;
			}
			else if (name == "NodeProperty".ToLower())
			{
				NodeProperty = value;
			}
			else if (name == "NodeFrame".ToLower())
			{
				NodeFrame = value;
			}
			else if (name == "Vertices".ToLower())
			{
				Vertices = value;
			}
			else if (name == "PrevNode".ToLower())
			{
				PrevNode = value;
			}
			else if (name == "NextNode".ToLower())
			{
				NextNode = value;
			}
			else if (name == "OutputSetting".ToLower())
			{
				OutputSetting = value;
			}
			else if (name == "SaveFormat".ToLower())
			{
				// The key is "SaveFormat", the field name, not the default text "Format".
				SaveFormat = value;
			}
			else if (name == "AskExit".ToLower())
			{
				AskExit = value;
			}
			else if (name == "ErrEndOfFile".ToLower())
			{
				ErrEndOfFile = value;
			}
			else if (name == "AskClose".ToLower())
			{
				AskClose = value;
			}
			else if (name == "ErrLastLayer".ToLower())
			{
				ErrLastLayer = value;
			}
			else if (name == "AskDeleteLayer".ToLower())
			{
				AskDeleteLayer = value;
			}
			else if (name == "ErrSameFolder".ToLower())
			{
				ErrSameFolder = value;
			}
			else if (name == "ErrNoLayers".ToLower())
			{
				ErrNoLayers = value;
			}
			else if (name == "ErrGetNode_Interpolation".ToLower())
			{
				ErrGetNode_Interpolation = value;
			}
			else if (name == "ErrGetNode_FrameOrder".ToLower())
			{
				ErrGetNode_FrameOrder = value;
			}
			else if (name == "ErrLayerData".ToLower())
			{
				ErrLayerData = value;
			}
			else if (name == "ErrNodeData".ToLower())
			{
				ErrNodeData = value;
			}
			else if (name == "ErrNoImages".ToLower())
			{
				ErrNoImages = value;
			}
			else if (name == "ErrFileBroken".ToLower())
			{
				ErrFileBroken = value;
			}
			else if (name == "ErrFileFormat".ToLower())
			{
				ErrFileFormat = value;
			}
			else if (name == "ErrFileNotFound".ToLower())
			{
				ErrFileNotFound = value;
			}
			else if (name == "ErrRCInput".ToLower())
			{
				ErrRCInput = value;
			}
			else if (name == "ErrRCLoopLength".ToLower())
			{
				ErrRCLoopLength = value;
			}
			else if (name == "ErrImageSize".ToLower())
			{
				ErrImageSize = value;
			}
			else if (name == "ErrVertices".ToLower())
			{
				ErrVertices = value;
			}
			else if (name == "RCSource".ToLower())
			{
				RCSource = value;
			}
			else if (name == "RCGet".ToLower())
			{
				RCGet = value;
			}
			else if (name == "RCSrcStartFrame".ToLower())
			{
				RCSrcStartFrame = value;
			}
			else if (name == "RCLoopLength".ToLower())
			{
				RCLoopLength = value;
			}
			else if (name == "RCTarget".ToLower())
			{
				RCTarget = value;
			}
			else if (name == "RCTrgStartFrame".ToLower())
			{
				RCTrgStartFrame = value;
			}
			else if (name == "RCCopies".ToLower())
			{
				RCCopies = value;
			}
			else if (name == "RCAdvancedOption".ToLower())
			{
				RCAdvancedOption = value;
			}
			else if (name == "RCAllLayersCopy".ToLower())
			{
				RCAllLayersCopy = value;
			}
			else if (name == "RCOnlyFirstNode".ToLower())
			{
				RCOnlyFirstNode = value;
			}
			else if (name == "RCSetDefault".ToLower())
			{
				RCSetDefault = value;
			}
			else if (name == "RCRepeatCopy".ToLower())
			{
				RCRepeatCopy = value;
			}
			else if (name == "RCCancel".ToLower())
			{
				// Last branch; any name that falls past it changes nothing.
				RCCancel = value;
			}
		}




		/// <summary>
		/// XML attribute values have no escape for a line break, and a raw newline in an attribute
		/// is normalised to a space, so translators write the two characters backslash and n
		/// instead. For example, the value "Saved\nDone" shows as two lines. Both the message and
		/// the caption get this replacement, and the default strings contain no such sequence.
		/// </summary>
		private static DialogResult ShowMessage(string msg, string cap, MessageBoxButtons btn, MessageBoxIcon ico)
		{
			string message = msg.Replace("\\n", "\n");
			string caption = cap.Replace("\\n", "\n");
			return MessageBox.Show(message, caption, btn, ico);
		}
		/// <summary>
		/// The button result is thrown away because an OK-only box offers no choice.
		/// </summary>
		public static void ShowError(string message, string caption)
		{
			ShowMessage(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Returns DialogResult.Yes or DialogResult.No, so callers compare the result with Yes
		/// before acting on questions such as AskExit or AskDeleteLayer.
		/// </summary>
		public static DialogResult ShowAsk(string message, string caption)
		{
			return ShowMessage(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}
