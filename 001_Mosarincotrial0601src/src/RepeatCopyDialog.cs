/*
 * Collects the parameters for a repeat copy and hands them to the owning MainForm. The owner can
 * preload values with SetData and then show them with ResetComponent. On OK, the text boxes are
 * parsed back into the public fields and checked against the owner's frame length, and then
 * owner.RepeatCopyMethod runs. The GET buttons pull the owner's current frame into the start
 * boxes. Cancel asks the owner to close the dialog through CloseRepeatCopy instead of closing it
 * here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mosarinco
{
	/// <summary>
	/// ???s?R?s?[?ݒ???s?_?C?A???O
	/// </summary>
	public class RepeatCopyDialog : Form
	{
		// ???s?R?s?[?֘A???ܐ?

		public int srcStartFrame;
		public int trgStartFrame;
		public int loopLength;
		public int copies;
		public bool allLayers;
		public bool onlyFirst;
		public bool checkOK;

		/// <summary>
		/// Kept for the callbacks GetFrame, GetFrameLength, RepeatCopyMethod and CloseRepeatCopy.
		/// </summary>
		private MainForm owner;

		private System.ComponentModel.IContainer components;
		private GroupBox grpSource;
		private TextBox txtLoopLength;
		private Label labelLoopLength;
		private TextBox txtSrcStartFrame;
		private Label labelSrcStartFrame;
		private GroupBox grpTarget;
		private Button btnGetTrgFrame;
		private TextBox txtCopies;
		private Label labelCopies;
		private TextBox txtTrgStartFrame;
		private Label labelTrgStartFrame;
		private GroupBox grpOption;
		private Button btnSetDefault;
		private CheckBox checkOnlyFirst;
		private CheckBox checkAllLayers;
		private Button btnOK;
		private Button btnCancel;
		private Button btnGetSrcFrame;

		public RepeatCopyDialog(MainForm owner)
		{
			InitializeComponent();

			this.srcStartFrame = 0;
			this.trgStartFrame = 0;
			this.loopLength = 0;
			this.copies = 0;
			this.allLayers = false;
			this.onlyFirst = false;
			this.checkOK = false;

			this.owner = owner;
		}

		/// <summary>
		/// ?l???Z?b?g
		/// </summary>
		/// <param name="srcStartFrame">?R?s?[????t???[????</param>
		/// <param name="trgStartFrame">?Ώۂ̐???J?n?t???[????</param>
		/// <param name="loopLength">?R?s?[???s???t???[???̒???</param>
		/// <param name="copies">?R?s?[???s????????</param>
		/// <param name="allLayers">?S???C???[?ւ̔??f?̗L??</param>
		/// <param name="onlyFirst">?ŏ????m?[?h?̂ݏ????̗L??</param>
		public void SetData(int srcStartFrame, int trgStartFrame, int loopLength, int copies, bool allLayers, bool onlyFirst)
		{
			// Only the fields change here; the controls show the new values after ResetComponent
			// is called.
			this.srcStartFrame = srcStartFrame;
			this.trgStartFrame = trgStartFrame;
			this.loopLength = loopLength;
			this.copies = copies;
			this.allLayers = allLayers;
			this.onlyFirst = onlyFirst;
		}

		/// <summary>
		/// ?R???|?[?l???g??x?????[?h
		/// </summary>
		public void ResetComponent()
		{
			txtSrcStartFrame.Text = srcStartFrame.ToString();
			txtTrgStartFrame.Text = trgStartFrame.ToString();
			txtLoopLength.Text = loopLength.ToString();
			txtCopies.Text = copies.ToString();
			checkAllLayers.Checked = allLayers;
			checkOnlyFirst.Checked = onlyFirst;
		}

		#region ?C?x???g
		/// <summary>
		/// ?f?t?H???g?ɖ߂??{?^??????
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetDefault_Click(object sender, EventArgs e)
		{
			// Only the two option boxes are reset; the frame and copy numbers are left as they
			// are.
			checkAllLayers.Checked = false;
			checkOnlyFirst.Checked = false;
		}

		/// <summary>
		/// OK?{?^??????????
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Each field is overwritten as soon as its box parses, so a later parse failure or
				// a rejected value leaves the earlier fields already holding the new input.
				srcStartFrame = int.Parse(txtSrcStartFrame.Text);
				trgStartFrame = int.Parse(txtTrgStartFrame.Text);
				loopLength = int.Parse(txtLoopLength.Text);
				copies = int.Parse(txtCopies.Text);
				allLayers = checkAllLayers.Checked;
				onlyFirst = checkOnlyFirst.Checked;
				// Loop length must be from 1 up to the total frame length; with 100 frames, 100 is
				// accepted while 0 and 101 are rejected.
				if( 0 >= loopLength || loopLength > owner.GetFrameLength() )
				{
					MessageBox.Show("Loop length is too long", "ERROR - " + Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Both start frames must be valid indices, 0 to length minus 1, so with 100 frames
				// 99 passes and 100 fails. Copies may be 0, since only negative values are
				// rejected.
				if( 0 > srcStartFrame || srcStartFrame >= owner.GetFrameLength()
					|| 0 > trgStartFrame || trgStartFrame >= owner.GetFrameLength()
					|| 0 > copies )
				{
					MessageBox.Show("Wring value", "ERROR - " + Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				owner.RepeatCopyMethod();
			}
			catch(Exception ex)
			{
				// Parse errors from int.Parse get a generic message; any other exception,
				// including one thrown inside RepeatCopyMethod, shows its own text.
				MessageBox.Show(ex is FormatException || ex is OverflowException ? "Input error" : ex.Message, "ERROR - " + Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// ?\?[?X?t???[???̎擾
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGetSrcFrame_Click(object sender, EventArgs e)
		{
			// Updates both the field and the box, so they agree without needing ResetComponent.
			srcStartFrame = owner.GetFrame();
			txtSrcStartFrame.Text = srcStartFrame.ToString();
		}

		/// <summary>
		/// ?^?[?Q?b?g?t???[???̎擾
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGetTrgFrame_Click(object sender, EventArgs e)
		{
			trgStartFrame = owner.GetFrame();
			txtTrgStartFrame.Text = trgStartFrame.ToString();
		}

		/// <summary>
		/// ?L?????Z???{?^??????
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// The dialog never closes itself; the owner decides how to close or hide it.
			owner.CloseRepeatCopy();
		}
		#endregion

		#region Windows ?t?H?[?????f?U?C?i???????????_?R?[?h
		/// <summary>
		/// ?g???????N???[???????????\?[?X???????????????????????B
		/// </summary>
		/// <param name="disposing">?}?l?[?W???\?[?X??j????????ꍇ? true? j????????ꍇ? false ?B</param>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// ?f?U?C?i?T?|?[?g???g?p???K?v?????\?b?h?b?胁?\?b?h?̓Ÿ?e?i???g?Ń????A????????????????????B
		/// ?R?[?h?????W?b?g?G?f?B?^???????????????????B
		/// </summary>
		private void InitializeComponent()
		{
					this.grpSource = new System.Windows.Forms.GroupBox();
					this.btnGetSrcFrame = new System.Windows.Forms.Button();
					this.txtLoopLength = new System.Windows.Forms.TextBox();
					this.labelLoopLength = new System.Windows.Forms.Label();
					this.txtSrcStartFrame = new System.Windows.Forms.TextBox();
					this.labelSrcStartFrame = new System.Windows.Forms.Label();
					this.grpTarget = new System.Windows.Forms.GroupBox();
					this.btnGetTrgFrame = new System.Windows.Forms.Button();
					this.txtCopies = new System.Windows.Forms.TextBox();
					this.labelCopies = new System.Windows.Forms.Label();
					this.txtTrgStartFrame = new System.Windows.Forms.TextBox();
					this.labelTrgStartFrame = new System.Windows.Forms.Label();
					this.grpOption = new System.Windows.Forms.GroupBox();
					this.btnSetDefault = new System.Windows.Forms.Button();
					this.checkOnlyFirst = new System.Windows.Forms.CheckBox();
					this.checkAllLayers = new System.Windows.Forms.CheckBox();
					this.btnOK = new System.Windows.Forms.Button();
					this.btnCancel = new System.Windows.Forms.Button();
					this.grpSource.SuspendLayout();
					this.grpTarget.SuspendLayout();
					this.grpOption.SuspendLayout();
					this.SuspendLayout();
					// 
					// grpSource
					// 
					this.grpSource.Controls.Add(this.btnGetSrcFrame);
					this.grpSource.Controls.Add(this.txtLoopLength);
					this.grpSource.Controls.Add(this.labelLoopLength);
					this.grpSource.Controls.Add(this.txtSrcStartFrame);
					this.grpSource.Controls.Add(this.labelSrcStartFrame);
					this.grpSource.Location = new System.Drawing.Point(12, 12);
					this.grpSource.Name = "grpSource";
					this.grpSource.Size = new System.Drawing.Size(272, 84);
					this.grpSource.TabIndex = 0;
					this.grpSource.TabStop = false;
					this.grpSource.Text = "Source";
					// 
					// btnGetSrcFrame
					// 
					this.btnGetSrcFrame.Location = new System.Drawing.Point(87, 22);
					this.btnGetSrcFrame.Name = "btnGetSrcFrame";
					this.btnGetSrcFrame.Size = new System.Drawing.Size(46, 19);
					this.btnGetSrcFrame.TabIndex = 3;
					this.btnGetSrcFrame.Text = "GET";
					this.btnGetSrcFrame.UseVisualStyleBackColor = true;
					this.btnGetSrcFrame.Click += new System.EventHandler(this.btnGetSrcFrame_Click);
					// 
					// txtLoopLength
					// 
					this.txtLoopLength.ImeMode = System.Windows.Forms.ImeMode.Disable;
					this.txtLoopLength.Location = new System.Drawing.Point(139, 47);
					this.txtLoopLength.Name = "txtLoopLength";
					this.txtLoopLength.Size = new System.Drawing.Size(118, 19);
					this.txtLoopLength.TabIndex = 2;
					// 
					// labelLoopLength
					// 
					this.labelLoopLength.AutoSize = true;
					this.labelLoopLength.Location = new System.Drawing.Point(18, 50);
					this.labelLoopLength.Name = "labelLoopLength";
					this.labelLoopLength.Size = new System.Drawing.Size(64, 12);
					this.labelLoopLength.TabIndex = 2;
					this.labelLoopLength.Text = "Loop length";
					// 
					// txtSrcStartFrame
					// 
					this.txtSrcStartFrame.ImeMode = System.Windows.Forms.ImeMode.Disable;
					this.txtSrcStartFrame.Location = new System.Drawing.Point(139, 22);
					this.txtSrcStartFrame.Name = "txtSrcStartFrame";
					this.txtSrcStartFrame.Size = new System.Drawing.Size(118, 19);
					this.txtSrcStartFrame.TabIndex = 1;
					// 
					// labelSrcStartFrame
					// 
					this.labelSrcStartFrame.AutoSize = true;
					this.labelSrcStartFrame.Location = new System.Drawing.Point(18, 25);
					this.labelSrcStartFrame.Name = "labelSrcStartFrame";
					this.labelSrcStartFrame.Size = new System.Drawing.Size(63, 12);
					this.labelSrcStartFrame.TabIndex = 0;
					this.labelSrcStartFrame.Text = "Start frame";
					// 
					// grpTarget
					// 
					this.grpTarget.Controls.Add(this.btnGetTrgFrame);
					this.grpTarget.Controls.Add(this.txtCopies);
					this.grpTarget.Controls.Add(this.labelCopies);
					this.grpTarget.Controls.Add(this.txtTrgStartFrame);
					this.grpTarget.Controls.Add(this.labelTrgStartFrame);
					this.grpTarget.Location = new System.Drawing.Point(290, 12);
					this.grpTarget.Name = "grpTarget";
					this.grpTarget.Size = new System.Drawing.Size(272, 84);
					this.grpTarget.TabIndex = 4;
					this.grpTarget.TabStop = false;
					this.grpTarget.Text = "Target";
					// 
					// btnGetTrgFrame
					// 
					this.btnGetTrgFrame.Location = new System.Drawing.Point(87, 22);
					this.btnGetTrgFrame.Name = "btnGetTrgFrame";
					this.btnGetTrgFrame.Size = new System.Drawing.Size(46, 19);
					this.btnGetTrgFrame.TabIndex = 6;
					this.btnGetTrgFrame.Text = "GET";
					this.btnGetTrgFrame.UseVisualStyleBackColor = true;
					this.btnGetTrgFrame.Click += new System.EventHandler(this.btnGetTrgFrame_Click);
					// 
					// txtCopies
					// 
					this.txtCopies.ImeMode = System.Windows.Forms.ImeMode.Disable;
					this.txtCopies.Location = new System.Drawing.Point(139, 47);
					this.txtCopies.Name = "txtCopies";
					this.txtCopies.Size = new System.Drawing.Size(118, 19);
					this.txtCopies.TabIndex = 5;
					// 
					// labelCopies
					// 
					this.labelCopies.AutoSize = true;
					this.labelCopies.Location = new System.Drawing.Point(18, 50);
					this.labelCopies.Name = "labelCopies";
					this.labelCopies.Size = new System.Drawing.Size(40, 12);
					this.labelCopies.TabIndex = 2;
					this.labelCopies.Text = "Copies";
					// 
					// txtTrgStartFrame
					// 
					this.txtTrgStartFrame.ImeMode = System.Windows.Forms.ImeMode.Disable;
					this.txtTrgStartFrame.Location = new System.Drawing.Point(139, 22);
					this.txtTrgStartFrame.Name = "txtTrgStartFrame";
					this.txtTrgStartFrame.Size = new System.Drawing.Size(118, 19);
					this.txtTrgStartFrame.TabIndex = 4;
					// 
					// labelTrgStartFrame
					// 
					this.labelTrgStartFrame.AutoSize = true;
					this.labelTrgStartFrame.Location = new System.Drawing.Point(18, 25);
					this.labelTrgStartFrame.Name = "labelTrgStartFrame";
					this.labelTrgStartFrame.Size = new System.Drawing.Size(63, 12);
					this.labelTrgStartFrame.TabIndex = 0;
					this.labelTrgStartFrame.Text = "Start frame";
					// 
					// grpOption
					// 
					this.grpOption.Controls.Add(this.btnSetDefault);
					this.grpOption.Controls.Add(this.checkOnlyFirst);
					this.grpOption.Controls.Add(this.checkAllLayers);
					this.grpOption.Location = new System.Drawing.Point(13, 102);
					this.grpOption.Name = "grpOption";
					this.grpOption.Size = new System.Drawing.Size(549, 94);
					this.grpOption.TabIndex = 5;
					this.grpOption.TabStop = false;
					this.grpOption.Text = "Advanced option";
					// 
					// btnSetDefault
					// 
					this.btnSetDefault.Location = new System.Drawing.Point(378, 56);
					this.btnSetDefault.Name = "btnSetDefault";
					this.btnSetDefault.Size = new System.Drawing.Size(156, 19);
					this.btnSetDefault.TabIndex = 9;
					this.btnSetDefault.Text = "Set default";
					this.btnSetDefault.UseVisualStyleBackColor = true;
					this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
					// 
					// checkOnlyFirst
					// 
					this.checkOnlyFirst.AutoSize = true;
					this.checkOnlyFirst.Location = new System.Drawing.Point(19, 59);
					this.checkOnlyFirst.Name = "checkOnlyFirst";
					this.checkOnlyFirst.Size = new System.Drawing.Size(100, 16);
					this.checkOnlyFirst.TabIndex = 8;
					this.checkOnlyFirst.Text = "Only first node";
					this.checkOnlyFirst.UseVisualStyleBackColor = true;
					// 
					// checkAllLayers
					// 
					this.checkAllLayers.AutoSize = true;
					this.checkAllLayers.Location = new System.Drawing.Point(19, 28);
					this.checkAllLayers.Name = "checkAllLayers";
					this.checkAllLayers.Size = new System.Drawing.Size(101, 16);
					this.checkAllLayers.TabIndex = 7;
					this.checkAllLayers.Text = "All layers copy";
					this.checkAllLayers.UseVisualStyleBackColor = true;
					// 
					// btnOK
					// 
					this.btnOK.Location = new System.Drawing.Point(310, 222);
					this.btnOK.Name = "btnOK";
					this.btnOK.Size = new System.Drawing.Size(123, 23);
					this.btnOK.TabIndex = 10;
					this.btnOK.Text = "Repeat copy";
					this.btnOK.UseVisualStyleBackColor = true;
					this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
					// 
					// btnCancel
					// 
					this.btnCancel.Location = new System.Drawing.Point(439, 222);
					this.btnCancel.Name = "btnCancel";
					this.btnCancel.Size = new System.Drawing.Size(123, 23);
					this.btnCancel.TabIndex = 11;
					this.btnCancel.Text = "Cancel";
					this.btnCancel.UseVisualStyleBackColor = true;
					this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
					// 
					// RepeatCopyDialog
					// 
					this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
					this.ClientSize = new System.Drawing.Size(578, 257);
					this.ControlBox = false;
					this.Controls.Add(this.btnCancel);
					this.Controls.Add(this.btnOK);
					this.Controls.Add(this.grpOption);
					this.Controls.Add(this.grpTarget);
					this.Controls.Add(this.grpSource);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
					this.MaximizeBox = false;
					this.MinimizeBox = false;
					this.Name = "RepeatCopyDialog";
					this.ShowIcon = false;
					this.Text = "RepeatCopy";
					this.grpSource.ResumeLayout(false);
					this.grpSource.PerformLayout();
					this.grpTarget.ResumeLayout(false);
					this.grpTarget.PerformLayout();
					this.grpOption.ResumeLayout(false);
					this.grpOption.PerformLayout();
					this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
