namespace Triming
{
    partial class TrimingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SrcTextBox;
        private System.Windows.Forms.TextBox DesTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton EndYRadioButton;
        private System.Windows.Forms.RadioButton EndXRadioButton;
        private System.Windows.Forms.RadioButton StartYRadioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton StartXRadioButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.CheckBox AutoEndCheckBox;
        private System.Windows.Forms.Button SynthesisButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox MainPictureBox;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SrcTextBox = new System.Windows.Forms.TextBox();
            this.DesTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EndYRadioButton = new System.Windows.Forms.RadioButton();
            this.EndXRadioButton = new System.Windows.Forms.RadioButton();
            this.StartYRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.StartXRadioButton = new System.Windows.Forms.RadioButton();
            this.StartButton = new System.Windows.Forms.Button();
            this.AutoEndCheckBox = new System.Windows.Forms.CheckBox();
            this.SynthesisButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MainPictureBox = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 389);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "変換前";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 414);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "変換後";
            // 
            // SrcTextBox
            // 
            this.SrcTextBox.AllowDrop = true;
            this.SrcTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SrcTextBox.Location = new System.Drawing.Point(52, 386);
            this.SrcTextBox.Name = "SrcTextBox";
            this.SrcTextBox.Size = new System.Drawing.Size(736, 19);
            this.SrcTextBox.TabIndex = 3;
            this.SrcTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.SrcTextBox_DragDrop);
            this.SrcTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.SrcTextBox_DragEnter);
            // 
            // DesTextBox
            // 
            this.DesTextBox.AllowDrop = true;
            this.DesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DesTextBox.Location = new System.Drawing.Point(52, 411);
            this.DesTextBox.Name = "DesTextBox";
            this.DesTextBox.Size = new System.Drawing.Size(736, 19);
            this.DesTextBox.TabIndex = 4;
            this.DesTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.DesTextBox_DragDrop);
            this.DesTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.DesTextBox_DragEnter);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.EndYRadioButton);
            this.groupBox1.Controls.Add(this.EndXRadioButton);
            this.groupBox1.Controls.Add(this.StartYRadioButton);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.StartXRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(13, 333);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 47);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "開始-終了位置";
            // 
            // EndYRadioButton
            // 
            this.EndYRadioButton.AutoSize = true;
            this.EndYRadioButton.Location = new System.Drawing.Point(199, 18);
            this.EndYRadioButton.Name = "EndYRadioButton";
            this.EndYRadioButton.Size = new System.Drawing.Size(55, 16);
            this.EndYRadioButton.TabIndex = 4;
            this.EndYRadioButton.TabStop = true;
            this.EndYRadioButton.Text = "XXXX)";
            this.EndYRadioButton.UseVisualStyleBackColor = true;
            this.EndYRadioButton.CheckedChanged += new System.EventHandler(this.EndYRadioButton_CheckedChanged);
            // 
            // EndXRadioButton
            // 
            this.EndXRadioButton.AutoSize = true;
            this.EndXRadioButton.Location = new System.Drawing.Point(140, 18);
            this.EndXRadioButton.Name = "EndXRadioButton";
            this.EndXRadioButton.Size = new System.Drawing.Size(53, 16);
            this.EndXRadioButton.TabIndex = 3;
            this.EndXRadioButton.TabStop = true;
            this.EndXRadioButton.Text = "XXXX,";
            this.EndXRadioButton.UseVisualStyleBackColor = true;
            this.EndXRadioButton.CheckedChanged += new System.EventHandler(this.EndXRadioButton_CheckedChanged);
            // 
            // StartYRadioButton
            // 
            this.StartYRadioButton.AutoSize = true;
            this.StartYRadioButton.Location = new System.Drawing.Point(72, 18);
            this.StartYRadioButton.Name = "StartYRadioButton";
            this.StartYRadioButton.Size = new System.Drawing.Size(73, 16);
            this.StartYRadioButton.TabIndex = 2;
            this.StartYRadioButton.TabStop = true;
            this.StartYRadioButton.Text = "XXXX) - (";
            this.StartYRadioButton.UseVisualStyleBackColor = true;
            this.StartYRadioButton.CheckedChanged += new System.EventHandler(this.StartYRadioButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(9, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "(";
            // 
            // StartXRadioButton
            // 
            this.StartXRadioButton.AutoSize = true;
            this.StartXRadioButton.Location = new System.Drawing.Point(18, 18);
            this.StartXRadioButton.Name = "StartXRadioButton";
            this.StartXRadioButton.Size = new System.Drawing.Size(57, 16);
            this.StartXRadioButton.TabIndex = 0;
            this.StartXRadioButton.TabStop = true;
            this.StartXRadioButton.Text = "XXXX, ";
            this.StartXRadioButton.UseVisualStyleBackColor = true;
            this.StartXRadioButton.CheckedChanged += new System.EventHandler(this.StartXRadioButton_CheckedChanged);
            // 
            // StartButton
            // 
            this.StartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StartButton.Location = new System.Drawing.Point(713, 448);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 6;
            this.StartButton.Text = "開　始";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // AutoEndCheckBox
            // 
            this.AutoEndCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoEndCheckBox.AutoSize = true;
            this.AutoEndCheckBox.Location = new System.Drawing.Point(627, 452);
            this.AutoEndCheckBox.Name = "AutoEndCheckBox";
            this.AutoEndCheckBox.Size = new System.Drawing.Size(72, 16);
            this.AutoEndCheckBox.TabIndex = 7;
            this.AutoEndCheckBox.Text = "自動終了";
            this.AutoEndCheckBox.UseVisualStyleBackColor = true;
            // 
            // SynthesisButton
            // 
            this.SynthesisButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SynthesisButton.Location = new System.Drawing.Point(13, 448);
            this.SynthesisButton.Name = "SynthesisButton";
            this.SynthesisButton.Size = new System.Drawing.Size(75, 23);
            this.SynthesisButton.TabIndex = 8;
            this.SynthesisButton.Text = "合　成";
            this.SynthesisButton.UseVisualStyleBackColor = true;
            this.SynthesisButton.Click += new System.EventHandler(this.SynthesisButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.MainPictureBox);
            this.panel1.Location = new System.Drawing.Point(13, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(775, 315);
            this.panel1.TabIndex = 9;
            // 
            // MainPictureBox
            // 
            this.MainPictureBox.Location = new System.Drawing.Point(81, 41);
            this.MainPictureBox.Name = "MainPictureBox";
            this.MainPictureBox.Size = new System.Drawing.Size(775, 314);
            this.MainPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.MainPictureBox.TabIndex = 1;
            this.MainPictureBox.TabStop = false;
            this.MainPictureBox.Click += new System.EventHandler(this.MainPictureBox_Click);
            this.MainPictureBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainPictureBox_DragDrop);
            this.MainPictureBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainPictureBox_DragEnter);
            // 
            // TrimingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 483);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.SynthesisButton);
            this.Controls.Add(this.AutoEndCheckBox);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DesTextBox);
            this.Controls.Add(this.SrcTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TrimingForm";
            this.Text = "Triming V2.0";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TrimingForm_FormClosed);
            this.Load += new System.EventHandler(this.TrimingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrimingForm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
