namespace MosarincoPlus
{
    partial class RepeatCopyDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.txtLoopLength = new System.Windows.Forms.TextBox();
            this.labelLoopLength = new System.Windows.Forms.Label();
            this.txtSrcStartFrame = new System.Windows.Forms.TextBox();
            this.labelSrcStartFrame = new System.Windows.Forms.Label();
            this.grpTarget = new System.Windows.Forms.GroupBox();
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
            this.btnGetSrcFrame = new System.Windows.Forms.Button();
            this.btnGetTrgFrame = new System.Windows.Forms.Button();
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

        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.TextBox txtLoopLength;
        private System.Windows.Forms.Label labelLoopLength;
        private System.Windows.Forms.TextBox txtSrcStartFrame;
        private System.Windows.Forms.Label labelSrcStartFrame;
        private System.Windows.Forms.GroupBox grpTarget;
        private System.Windows.Forms.TextBox txtCopies;
        private System.Windows.Forms.Label labelCopies;
        private System.Windows.Forms.TextBox txtTrgStartFrame;
        private System.Windows.Forms.Label labelTrgStartFrame;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.Button btnSetDefault;
        private System.Windows.Forms.CheckBox checkOnlyFirst;
        private System.Windows.Forms.CheckBox checkAllLayers;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGetSrcFrame;
        private System.Windows.Forms.Button btnGetTrgFrame;
    }
}
