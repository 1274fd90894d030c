/*
 * A small always-on-top tool window that picks an edit mode for the owning MainForm and forwards
 * its two arrow buttons to it. Each radio handler stores its MainForm.EditMode in state and
 * reports it through MosBezToolChanged, while the owner drives the window back by index through
 * SelectRadio and SetEnableRadio. Dragging the client area with the left button moves the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MosarincoPlus {
	public partial class MosBezTool : Form {
		// ウィンドウ移動用の記憶用
		Point ml;

		// 本体
		MainForm owner;

		// 現在選んでる状態
		MainForm.EditMode state = MainForm.EditMode.TOOL_VIEW;
		/// <summary>
		/// Starts as TOOL_VIEW, matching radioTool1, which the designer checks initially.
		/// </summary>
		public MainForm.EditMode SelectedEditMode { get { return state; } }

		public MosBezTool(MainForm owner) {
			InitializeComponent();
			this.owner = owner;
		}

		// ウィンドウ移動用
		private void MosBezTool_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) ml = e.Location;
		}

		private void MosBezTool_MouseMove(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				Point p = this.Location;
				// Worked example: pressed at (10,5) and now at (14,3) moves the window by (4,-2).
				p.Offset(e.Location.X - ml.X, e.Location.Y - ml.Y);
				this.Location = p;
			}
		}

		/// <summary>
		/// These handlers do not test Checked, so they also run when a radio is unchecked, and each
		/// one then reports its own mode to the owner.
		/// </summary>
		private void radioTool1_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_VIEW);
		}

		private void radioTool2_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_DRAW);
		}

		private void radioTool3_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_ADD);
		}

		private void radioTool4_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_DELETE);

		}

		private void radioTool5_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_MOVEONE);

		}

		private void radioTool6_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_MOVEALL);

		}

		private void radioTool7_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_MOVEHANDLE);
		}

		private void radioTool8_CheckedChanged(object sender, EventArgs e) {
			owner.MosBezToolChanged(state = MainForm.EditMode.TOOL_MOVECENTER);
		}

		private void btnLeft_Click(object sender, EventArgs e) {
			PressedButton(true);

		}

		private void btnRight_Click(object sender, EventArgs e) {
			PressedButton(false);
		}

		private void PressedButton(bool isLeft) {
			owner.MosBezLRPressed(isLeft);

		}

		public void SelectRadio(int stateIndex) {
			// Setting Checked raises CheckedChanged, so this also notifies the owner. An index
			// outside 0–7 gets null and throws here.
			ToRadioTool(stateIndex).Checked = true;

		}

		// ツールボタンの有効無効。
		public void SetEnableRadio(int stateIndex, bool enable) {
			ToRadioTool(stateIndex).Enabled = enable;
		}

		// 全選択とかは切る戻すを見ちゃうから。
		public void SetEnableButton(bool isLeft, bool enable) {
			if (isLeft) {
				btnLeft.Enabled = enable;
				return;
			}
			btnRight.Enabled = enable;
		}

		// ツールバーインデックスでRadioを返す。
		private RadioButton ToRadioTool(int stateIndex) {
			// Index 0–7 maps to radioTool1–8, the same order as the modes set in the handlers,
			// TOOL_VIEW through TOOL_MOVECENTER.
			switch(stateIndex){
			case 0: return this.radioTool1;
			case 1: return this.radioTool2;
			case 2: return this.radioTool3;
			case 3: return this.radioTool4;
			case 4: return this.radioTool5;
			case 5: return this.radioTool6;
			case 6: return this.radioTool7;
			case 7: return this.radioTool8;
			}
			return null;
		}


	}
}
