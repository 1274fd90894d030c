namespace MosarincoPlus
{
	partial class Version
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing) picIcon.Image.Dispose();
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.labelMosarincoTitle = new System.Windows.Forms.Label();
			this.labelVersionTitle = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.picIcon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(269, 106);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// labelMosarincoTitle
			// 
			this.labelMosarincoTitle.AutoSize = true;
			this.labelMosarincoTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMosarincoTitle.Location = new System.Drawing.Point(90, 25);
			this.labelMosarincoTitle.Name = "labelMosarincoTitle";
			this.labelMosarincoTitle.Size = new System.Drawing.Size(180, 19);
			this.labelMosarincoTitle.TabIndex = 1;
			this.labelMosarincoTitle.Text = "Mosarionco Plus_trial";
			// 
			// labelVersionTitle
			// 
			this.labelVersionTitle.AutoSize = true;
			this.labelVersionTitle.Location = new System.Drawing.Point(82, 59);
			this.labelVersionTitle.Name = "labelVersionTitle";
			this.labelVersionTitle.Size = new System.Drawing.Size(42, 12);
			this.labelVersionTitle.TabIndex = 2;
			this.labelVersionTitle.Text = "version";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(157, 59);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(35, 12);
			this.labelVersion.TabIndex = 3;
			this.labelVersion.Text = "label3";
			// 
			// labelCopyright
			// 
			this.labelCopyright.AutoSize = true;
			this.labelCopyright.Location = new System.Drawing.Point(82, 81);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(186, 12);
			this.labelCopyright.TabIndex = 4;
			this.labelCopyright.Text = "Copyright (C) Sample Studio, 2009";
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(26, 25);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.TabIndex = 5;
			this.picIcon.TabStop = false;
			// 
			// Version
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 141);
			this.ControlBox = false;
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelVersionTitle);
			this.Controls.Add(this.labelMosarincoTitle);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Version";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mosarinco version";
			this.Load += new System.EventHandler(this.Version_Load);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label labelMosarincoTitle;
		private System.Windows.Forms.Label labelVersionTitle;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.PictureBox picIcon;
	}
}
