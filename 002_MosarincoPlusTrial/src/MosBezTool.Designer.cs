namespace MosarincoPlus {
    partial class MosBezTool {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MosBezTool));
            this.radioTool3 = new System.Windows.Forms.RadioButton();
            this.radioTool4 = new System.Windows.Forms.RadioButton();
            this.radioTool5 = new System.Windows.Forms.RadioButton();
            this.radioTool6 = new System.Windows.Forms.RadioButton();
            this.radioTool7 = new System.Windows.Forms.RadioButton();
            this.radioTool8 = new System.Windows.Forms.RadioButton();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.radioTool2 = new System.Windows.Forms.RadioButton();
            this.radioTool1 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioTool3
            // 
            this.radioTool3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool3.Image = ((System.Drawing.Image)(resources.GetObject("radioTool3.Image")));
            this.radioTool3.Location = new System.Drawing.Point(0, 74);
            this.radioTool3.Name = "radioTool3";
            this.radioTool3.Size = new System.Drawing.Size(40, 40);
            this.radioTool3.TabIndex = 1;
            this.radioTool3.UseVisualStyleBackColor = true;
            this.radioTool3.CheckedChanged += new System.EventHandler(this.radioTool3_CheckedChanged);
            // 
            // radioTool4
            // 
            this.radioTool4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool4.Image = ((System.Drawing.Image)(resources.GetObject("radioTool4.Image")));
            this.radioTool4.Location = new System.Drawing.Point(46, 74);
            this.radioTool4.Name = "radioTool4";
            this.radioTool4.Size = new System.Drawing.Size(40, 40);
            this.radioTool4.TabIndex = 2;
            this.radioTool4.UseVisualStyleBackColor = true;
            this.radioTool4.CheckedChanged += new System.EventHandler(this.radioTool4_CheckedChanged);
            // 
            // radioTool5
            // 
            this.radioTool5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool5.Image = ((System.Drawing.Image)(resources.GetObject("radioTool5.Image")));
            this.radioTool5.Location = new System.Drawing.Point(0, 120);
            this.radioTool5.Name = "radioTool5";
            this.radioTool5.Size = new System.Drawing.Size(40, 40);
            this.radioTool5.TabIndex = 3;
            this.radioTool5.UseVisualStyleBackColor = true;
            this.radioTool5.CheckedChanged += new System.EventHandler(this.radioTool5_CheckedChanged);
            // 
            // radioTool6
            // 
            this.radioTool6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool6.Image = ((System.Drawing.Image)(resources.GetObject("radioTool6.Image")));
            this.radioTool6.Location = new System.Drawing.Point(46, 120);
            this.radioTool6.Name = "radioTool6";
            this.radioTool6.Size = new System.Drawing.Size(40, 40);
            this.radioTool6.TabIndex = 4;
            this.radioTool6.UseVisualStyleBackColor = true;
            this.radioTool6.CheckedChanged += new System.EventHandler(this.radioTool6_CheckedChanged);
            // 
            // radioTool7
            // 
            this.radioTool7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool7.Image = ((System.Drawing.Image)(resources.GetObject("radioTool7.Image")));
            this.radioTool7.Location = new System.Drawing.Point(0, 166);
            this.radioTool7.Name = "radioTool7";
            this.radioTool7.Size = new System.Drawing.Size(40, 40);
            this.radioTool7.TabIndex = 5;
            this.radioTool7.UseVisualStyleBackColor = true;
            this.radioTool7.CheckedChanged += new System.EventHandler(this.radioTool7_CheckedChanged);
            // 
            // radioTool8
            // 
            this.radioTool8.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool8.Image = ((System.Drawing.Image)(resources.GetObject("radioTool8.Image")));
            this.radioTool8.Location = new System.Drawing.Point(46, 166);
            this.radioTool8.Name = "radioTool8";
            this.radioTool8.Size = new System.Drawing.Size(40, 40);
            this.radioTool8.TabIndex = 6;
            this.radioTool8.UseVisualStyleBackColor = true;
            this.radioTool8.CheckedChanged += new System.EventHandler(this.radioTool8_CheckedChanged);
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(0, 212);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(40, 40);
            this.btnLeft.TabIndex = 7;
            this.btnLeft.Text = "←";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(46, 212);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(40, 40);
            this.btnRight.TabIndex = 8;
            this.btnRight.Text = "→";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // radioTool2
            // 
            this.radioTool2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool2.Image = ((System.Drawing.Image)(resources.GetObject("radioTool2.Image")));
            this.radioTool2.Location = new System.Drawing.Point(46, 28);
            this.radioTool2.Name = "radioTool2";
            this.radioTool2.Size = new System.Drawing.Size(40, 40);
            this.radioTool2.TabIndex = 10;
            this.radioTool2.UseVisualStyleBackColor = true;
            this.radioTool2.CheckedChanged += new System.EventHandler(this.radioTool2_CheckedChanged);
            // 
            // radioTool1
            // 
            this.radioTool1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioTool1.Checked = true;
            this.radioTool1.Image = ((System.Drawing.Image)(resources.GetObject("radioTool1.Image")));
            this.radioTool1.Location = new System.Drawing.Point(0, 28);
            this.radioTool1.Name = "radioTool1";
            this.radioTool1.Size = new System.Drawing.Size(40, 40);
            this.radioTool1.TabIndex = 9;
            this.radioTool1.UseVisualStyleBackColor = true;
            this.radioTool1.CheckedChanged += new System.EventHandler(this.radioTool1_CheckedChanged);
            // 
            // MosBezTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(86, 255);
            this.ControlBox = false;
            this.Controls.Add(this.radioTool2);
            this.Controls.Add(this.radioTool1);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.radioTool8);
            this.Controls.Add(this.radioTool7);
            this.Controls.Add(this.radioTool6);
            this.Controls.Add(this.radioTool5);
            this.Controls.Add(this.radioTool4);
            this.Controls.Add(this.radioTool3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MosBezTool";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MosBezTool_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MosBezTool_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton radioTool3;
        private System.Windows.Forms.RadioButton radioTool4;
        private System.Windows.Forms.RadioButton radioTool5;
        private System.Windows.Forms.RadioButton radioTool6;
        private System.Windows.Forms.RadioButton radioTool7;
        private System.Windows.Forms.RadioButton radioTool8;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.RadioButton radioTool2;
        private System.Windows.Forms.RadioButton radioTool1;
    }
}
