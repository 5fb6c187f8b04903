namespace Outpost3D
{
    partial class frmLauncher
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLauncher));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.cmdReinstall = new System.Windows.Forms.Button();
            this.cmdOnlineHelp = new System.Windows.Forms.Button();
            this.cmdWebPage = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(401, 397);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // cmdPlay
            // 
            this.cmdPlay.BackColor = System.Drawing.Color.Black;
            this.cmdPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPlay.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cmdPlay.FlatAppearance.BorderSize = 0;
            this.cmdPlay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.cmdPlay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.cmdPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdPlay.ForeColor = System.Drawing.Color.Black;
            this.cmdPlay.Image = ((System.Drawing.Image)(resources.GetObject("cmdPlay.Image")));
            this.cmdPlay.Location = new System.Drawing.Point(13, 168);
            this.cmdPlay.Margin = new System.Windows.Forms.Padding(0);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(145, 29);
            this.cmdPlay.TabIndex = 1;
            this.cmdPlay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdPlay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdPlay.UseVisualStyleBackColor = false;
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // cmdReinstall
            // 
            this.cmdReinstall.BackColor = System.Drawing.Color.Black;
            this.cmdReinstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdReinstall.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cmdReinstall.FlatAppearance.BorderSize = 0;
            this.cmdReinstall.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.cmdReinstall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.cmdReinstall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.cmdReinstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdReinstall.ForeColor = System.Drawing.Color.Black;
            this.cmdReinstall.Image = ((System.Drawing.Image)(resources.GetObject("cmdReinstall.Image")));
            this.cmdReinstall.Location = new System.Drawing.Point(13, 202);
            this.cmdReinstall.Name = "cmdReinstall";
            this.cmdReinstall.Size = new System.Drawing.Size(145, 29);
            this.cmdReinstall.TabIndex = 2;
            this.cmdReinstall.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdReinstall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdReinstall.UseVisualStyleBackColor = false;
            this.cmdReinstall.Click += new System.EventHandler(this.cmdReinstall_Click);
            // 
            // cmdOnlineHelp
            // 
            this.cmdOnlineHelp.BackColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOnlineHelp.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.FlatAppearance.BorderSize = 0;
            this.cmdOnlineHelp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOnlineHelp.ForeColor = System.Drawing.Color.Black;
            this.cmdOnlineHelp.Image = ((System.Drawing.Image)(resources.GetObject("cmdOnlineHelp.Image")));
            this.cmdOnlineHelp.Location = new System.Drawing.Point(13, 235);
            this.cmdOnlineHelp.Name = "cmdOnlineHelp";
            this.cmdOnlineHelp.Size = new System.Drawing.Size(145, 29);
            this.cmdOnlineHelp.TabIndex = 3;
            this.cmdOnlineHelp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdOnlineHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdOnlineHelp.UseVisualStyleBackColor = false;
            this.cmdOnlineHelp.Click += new System.EventHandler(this.cmdOnlineHelp_Click);
            // 
            // cmdWebPage
            // 
            this.cmdWebPage.BackColor = System.Drawing.Color.Black;
            this.cmdWebPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdWebPage.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cmdWebPage.FlatAppearance.BorderSize = 0;
            this.cmdWebPage.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.cmdWebPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.cmdWebPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.cmdWebPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWebPage.ForeColor = System.Drawing.Color.Black;
            this.cmdWebPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdWebPage.Image")));
            this.cmdWebPage.Location = new System.Drawing.Point(13, 270);
            this.cmdWebPage.Name = "cmdWebPage";
            this.cmdWebPage.Size = new System.Drawing.Size(145, 29);
            this.cmdWebPage.TabIndex = 4;
            this.cmdWebPage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdWebPage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdWebPage.UseVisualStyleBackColor = false;
            this.cmdWebPage.Click += new System.EventHandler(this.cmdWebPage_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Black;
            this.cmdExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdExit.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cmdExit.FlatAppearance.BorderSize = 0;
            this.cmdExit.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.cmdExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.cmdExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Black;
            this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdExit.ForeColor = System.Drawing.Color.Black;
            this.cmdExit.Image = ((System.Drawing.Image)(resources.GetObject("cmdExit.Image")));
            this.cmdExit.Location = new System.Drawing.Point(12, 338);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(145, 29);
            this.cmdExit.TabIndex = 5;
            this.cmdExit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdExit.UseVisualStyleBackColor = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(370, 381);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "0.34";
            // 
            // frmLauncher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(401, 397);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdWebPage);
            this.Controls.Add(this.cmdOnlineHelp);
            this.Controls.Add(this.cmdReinstall);
            this.Controls.Add(this.cmdPlay);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLauncher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "launcher";
            this.Load += new System.EventHandler(this.frmLauncher_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button cmdPlay;
        private System.Windows.Forms.Button cmdReinstall;
        private System.Windows.Forms.Button cmdOnlineHelp;
        private System.Windows.Forms.Button cmdWebPage;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.Label label1;
    }
}
