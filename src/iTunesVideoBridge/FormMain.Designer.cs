namespace iTunesVideoBridge
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.panelSource = new System.Windows.Forms.Panel();
            this.pbSource = new System.Windows.Forms.PictureBox();
            this.trackBarPosition = new System.Windows.Forms.TrackBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.bSourceVideo = new System.Windows.Forms.ToolStripButton();
            this.bStart = new System.Windows.Forms.ToolStripButton();
            this.bCancel = new System.Windows.Forms.ToolStripButton();
            this.gbTargetDevice = new System.Windows.Forms.GroupBox();
            this.rbiPhoneBig = new System.Windows.Forms.RadioButton();
            this.rbIpodBig = new System.Windows.Forms.RadioButton();
            this.rbBig = new System.Windows.Forms.RadioButton();
            this.rbiPod = new System.Windows.Forms.RadioButton();
            this.rbiPhone = new System.Windows.Forms.RadioButton();
            this.imgiPhone = new System.Windows.Forms.PictureBox();
            this.imgiPod = new System.Windows.Forms.PictureBox();
            this.panelTarget = new System.Windows.Forms.Panel();
            this.pbTarget = new System.Windows.Forms.PictureBox();
            this.tbBlackBars = new System.Windows.Forms.TrackBar();
            this.labelBlackBars = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.labelTimeLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.gbTargetDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgiPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgiPod)).BeginInit();
            this.panelTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBlackBars)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSource
            // 
            this.panelSource.BackColor = System.Drawing.Color.Silver;
            this.panelSource.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSource.Controls.Add(this.pbSource);
            this.panelSource.Location = new System.Drawing.Point(12, 28);
            this.panelSource.Name = "panelSource";
            this.panelSource.Size = new System.Drawing.Size(264, 198);
            this.panelSource.TabIndex = 2;
            // 
            // pbSource
            // 
            this.pbSource.Location = new System.Drawing.Point(3, 39);
            this.pbSource.Name = "pbSource";
            this.pbSource.Size = new System.Drawing.Size(242, 106);
            this.pbSource.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSource.TabIndex = 0;
            this.pbSource.TabStop = false;
            // 
            // trackBarPosition
            // 
            this.trackBarPosition.LargeChange = 60;
            this.trackBarPosition.Location = new System.Drawing.Point(12, 232);
            this.trackBarPosition.Maximum = 0;
            this.trackBarPosition.Name = "trackBarPosition";
            this.trackBarPosition.Size = new System.Drawing.Size(250, 45);
            this.trackBarPosition.TabIndex = 3;
            this.trackBarPosition.TickFrequency = 60;
            this.trackBarPosition.Scroll += new System.EventHandler(this.trackBarPosition_Scroll);
            this.trackBarPosition.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarPosition_KeyUp);
            this.trackBarPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPosition_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.bSourceVideo,
            this.bStart,
            this.bCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(545, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(10, 22);
            this.toolStripLabel1.Text = " ";
            // 
            // bSourceVideo
            // 
            this.bSourceVideo.Image = ((System.Drawing.Image)(resources.GetObject("bSourceVideo.Image")));
            this.bSourceVideo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSourceVideo.Name = "bSourceVideo";
            this.bSourceVideo.Size = new System.Drawing.Size(135, 22);
            this.bSourceVideo.Text = "Open source video...";
            this.bSourceVideo.Click += new System.EventHandler(this.bSourceVideo_Click);
            // 
            // bStart
            // 
            this.bStart.Enabled = false;
            this.bStart.Image = ((System.Drawing.Image)(resources.GetObject("bStart.Image")));
            this.bStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(112, 22);
            this.bStart.Text = "Start conversion";
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bCancel
            // 
            this.bCancel.Image = ((System.Drawing.Image)(resources.GetObject("bCancel.Image")));
            this.bCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(63, 22);
            this.bCancel.Text = "Cancel";
            this.bCancel.Visible = false;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // gbTargetDevice
            // 
            this.gbTargetDevice.Controls.Add(this.rbiPhoneBig);
            this.gbTargetDevice.Controls.Add(this.rbIpodBig);
            this.gbTargetDevice.Controls.Add(this.rbBig);
            this.gbTargetDevice.Controls.Add(this.rbiPod);
            this.gbTargetDevice.Controls.Add(this.rbiPhone);
            this.gbTargetDevice.Location = new System.Drawing.Point(12, 272);
            this.gbTargetDevice.Name = "gbTargetDevice";
            this.gbTargetDevice.Size = new System.Drawing.Size(264, 147);
            this.gbTargetDevice.TabIndex = 5;
            this.gbTargetDevice.TabStop = false;
            this.gbTargetDevice.Text = "Where will you watch the video?";
            // 
            // rbiPhoneBig
            // 
            this.rbiPhoneBig.AutoSize = true;
            this.rbiPhoneBig.Location = new System.Drawing.Point(6, 92);
            this.rbiPhoneBig.Name = "rbiPhoneBig";
            this.rbiPhoneBig.Size = new System.Drawing.Size(208, 17);
            this.rbiPhoneBig.TabIndex = 4;
            this.rbiPhoneBig.Text = "on my iPhone / iPod Touch and on TV";
            this.rbiPhoneBig.UseVisualStyleBackColor = true;
            this.rbiPhoneBig.CheckedChanged += new System.EventHandler(this.rbiPhoneBig_CheckedChanged);
            // 
            // rbIpodBig
            // 
            this.rbIpodBig.AutoSize = true;
            this.rbIpodBig.Location = new System.Drawing.Point(6, 46);
            this.rbIpodBig.Name = "rbIpodBig";
            this.rbIpodBig.Size = new System.Drawing.Size(130, 17);
            this.rbIpodBig.TabIndex = 3;
            this.rbIpodBig.Text = "on my iPod and on TV";
            this.rbIpodBig.UseVisualStyleBackColor = true;
            this.rbIpodBig.CheckedChanged += new System.EventHandler(this.rbIpodBig_CheckedChanged);
            // 
            // rbBig
            // 
            this.rbBig.AutoSize = true;
            this.rbBig.Location = new System.Drawing.Point(6, 115);
            this.rbBig.Name = "rbBig";
            this.rbBig.Size = new System.Drawing.Size(76, 17);
            this.rbBig.TabIndex = 2;
            this.rbBig.Text = "only on TV";
            this.rbBig.UseVisualStyleBackColor = true;
            this.rbBig.CheckedChanged += new System.EventHandler(this.rbBig_CheckedChanged);
            // 
            // rbiPod
            // 
            this.rbiPod.AutoSize = true;
            this.rbiPod.Checked = true;
            this.rbiPod.Location = new System.Drawing.Point(6, 23);
            this.rbiPod.Name = "rbiPod";
            this.rbiPod.Size = new System.Drawing.Size(99, 17);
            this.rbiPod.TabIndex = 0;
            this.rbiPod.TabStop = true;
            this.rbiPod.Text = "only on my iPod";
            this.rbiPod.UseVisualStyleBackColor = true;
            this.rbiPod.CheckedChanged += new System.EventHandler(this.rbiPod_CheckedChanged);
            // 
            // rbiPhone
            // 
            this.rbiPhone.AutoSize = true;
            this.rbiPhone.Location = new System.Drawing.Point(6, 69);
            this.rbiPhone.Name = "rbiPhone";
            this.rbiPhone.Size = new System.Drawing.Size(177, 17);
            this.rbiPhone.TabIndex = 1;
            this.rbiPhone.Text = "only on my iPhone / iPod Touch";
            this.rbiPhone.UseVisualStyleBackColor = true;
            this.rbiPhone.CheckedChanged += new System.EventHandler(this.rbiPhone_CheckedChanged);
            // 
            // imgiPhone
            // 
            this.imgiPhone.BackColor = System.Drawing.Color.White;
            this.imgiPhone.Image = ((System.Drawing.Image)(resources.GetObject("imgiPhone.Image")));
            this.imgiPhone.Location = new System.Drawing.Point(285, 99);
            this.imgiPhone.Name = "imgiPhone";
            this.imgiPhone.Size = new System.Drawing.Size(435, 231);
            this.imgiPhone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgiPhone.TabIndex = 6;
            this.imgiPhone.TabStop = false;
            this.imgiPhone.Visible = false;
            // 
            // imgiPod
            // 
            this.imgiPod.BackColor = System.Drawing.Color.White;
            this.imgiPod.Image = ((System.Drawing.Image)(resources.GetObject("imgiPod.Image")));
            this.imgiPod.Location = new System.Drawing.Point(285, 28);
            this.imgiPod.Name = "imgiPod";
            this.imgiPod.Size = new System.Drawing.Size(240, 399);
            this.imgiPod.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgiPod.TabIndex = 7;
            this.imgiPod.TabStop = false;
            // 
            // panelTarget
            // 
            this.panelTarget.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelTarget.Controls.Add(this.pbTarget);
            this.panelTarget.Location = new System.Drawing.Point(309, 51);
            this.panelTarget.Name = "panelTarget";
            this.panelTarget.Size = new System.Drawing.Size(194, 145);
            this.panelTarget.TabIndex = 8;
            // 
            // pbTarget
            // 
            this.pbTarget.Location = new System.Drawing.Point(48, 36);
            this.pbTarget.Name = "pbTarget";
            this.pbTarget.Size = new System.Drawing.Size(100, 50);
            this.pbTarget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTarget.TabIndex = 0;
            this.pbTarget.TabStop = false;
            // 
            // tbBlackBars
            // 
            this.tbBlackBars.Location = new System.Drawing.Point(133, 425);
            this.tbBlackBars.Maximum = 100;
            this.tbBlackBars.Name = "tbBlackBars";
            this.tbBlackBars.Size = new System.Drawing.Size(143, 45);
            this.tbBlackBars.TabIndex = 9;
            this.tbBlackBars.TickFrequency = 10;
            this.tbBlackBars.Scroll += new System.EventHandler(this.tbBlackBars_Scroll);
            // 
            // labelBlackBars
            // 
            this.labelBlackBars.AutoSize = true;
            this.labelBlackBars.Location = new System.Drawing.Point(12, 433);
            this.labelBlackBars.Name = "labelBlackBars";
            this.labelBlackBars.Size = new System.Drawing.Size(111, 13);
            this.labelBlackBars.TabIndex = 10;
            this.labelBlackBars.Text = "Black bars adjustment";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(285, 453);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(240, 9);
            this.label12.TabIndex = 12;
            this.label12.Text = "Version 1.0 - Copyright 2007 - JALLETO - Powered by ffmpeg";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelStatus,
            this.progressBar,
            this.labelTimeLeft});
            this.statusStrip1.Location = new System.Drawing.Point(0, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(545, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labelStatus
            // 
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(39, 17);
            this.labelStatus.Text = "Ready";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            this.progressBar.Visible = false;
            // 
            // labelTimeLeft
            // 
            this.labelTimeLeft.Name = "labelTimeLeft";
            this.labelTimeLeft.Size = new System.Drawing.Size(0, 17);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(545, 486);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelBlackBars);
            this.Controls.Add(this.tbBlackBars);
            this.Controls.Add(this.panelTarget);
            this.Controls.Add(this.imgiPod);
            this.Controls.Add(this.imgiPhone);
            this.Controls.Add(this.gbTargetDevice);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.trackBarPosition);
            this.Controls.Add(this.panelSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormMain";
            this.Text = "iTunesVideoBridge";
            this.panelSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbTargetDevice.ResumeLayout(false);
            this.gbTargetDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgiPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgiPod)).EndInit();
            this.panelTarget.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBlackBars)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelSource;
        private System.Windows.Forms.PictureBox pbSource;
        private System.Windows.Forms.TrackBar trackBarPosition;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bSourceVideo;
        private System.Windows.Forms.GroupBox gbTargetDevice;
        private System.Windows.Forms.RadioButton rbBig;
        private System.Windows.Forms.RadioButton rbiPhone;
        private System.Windows.Forms.RadioButton rbiPod;
        private System.Windows.Forms.RadioButton rbiPhoneBig;
        private System.Windows.Forms.RadioButton rbIpodBig;
        private System.Windows.Forms.PictureBox imgiPhone;
        private System.Windows.Forms.PictureBox imgiPod;
        private System.Windows.Forms.ToolStripButton bStart;
        private System.Windows.Forms.Panel panelTarget;
        private System.Windows.Forms.PictureBox pbTarget;
        private System.Windows.Forms.TrackBar tbBlackBars;
        private System.Windows.Forms.Label labelBlackBars;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelStatus;
        private System.Windows.Forms.ToolStripButton bCancel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel labelTimeLeft;




    }
}
