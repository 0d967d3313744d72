namespace AozoraDocumentReader2005
{
    partial class Reader
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 使用されているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージドリソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lblSeed;
        private System.Windows.Forms.Label lblSeedRubi;
        private System.Windows.Forms.FontDialog fdgFont;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem フォントToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsm本文;
        private System.Windows.Forms.ToolStripMenuItem tsmルビ;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsm開く;
        private System.Windows.Forms.OpenFileDialog odgOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsm設定適用;
        private System.Windows.Forms.Label lblPage;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeed = new System.Windows.Forms.Label();
            this.lblSeedRubi = new System.Windows.Forms.Label();
            this.fdgFont = new System.Windows.Forms.FontDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm開く = new System.Windows.Forms.ToolStripMenuItem();
            this.フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm本文 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmルビ = new System.Windows.Forms.ToolStripMenuItem();
            this.odgOpen = new System.Windows.Forms.OpenFileDialog();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsm設定適用 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPage = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSeed
            // 
            this.lblSeed.AutoSize = true;
            this.lblSeed.Font = new System.Drawing.Font("ＭＳ 明朝", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSeed.Location = new System.Drawing.Point(369, 141);
            this.lblSeed.Name = "lblSeed";
            this.lblSeed.Size = new System.Drawing.Size(34, 24);
            this.lblSeed.TabIndex = 0;
            this.lblSeed.Text = "あ";
            this.lblSeed.Visible = false;
            this.lblSeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            this.lblSeed.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseMove);
            // 
            // lblSeedRubi
            // 
            this.lblSeedRubi.AutoSize = true;
            this.lblSeedRubi.Font = new System.Drawing.Font("ＭＳ 明朝", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSeedRubi.Location = new System.Drawing.Point(286, 170);
            this.lblSeedRubi.Name = "lblSeedRubi";
            this.lblSeedRubi.Size = new System.Drawing.Size(17, 11);
            this.lblSeedRubi.TabIndex = 1;
            this.lblSeedRubi.Text = "あ";
            this.lblSeedRubi.Visible = false;
            this.lblSeedRubi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.フォントToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(818, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm開く});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // tsm開く
            // 
            this.tsm開く.Name = "tsm開く";
            this.tsm開く.Size = new System.Drawing.Size(88, 22);
            this.tsm開く.Text = "開く";
            this.tsm開く.Click += new System.EventHandler(this.tsm開く_Click);
            // 
            // フォントToolStripMenuItem
            // 
            this.フォントToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm本文,
            this.tsmルビ,
            this.toolStripMenuItem1,
            this.tsm設定適用});
            this.フォントToolStripMenuItem.Name = "フォントToolStripMenuItem";
            this.フォントToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.フォントToolStripMenuItem.Text = "フォント";
            // 
            // tsm本文
            // 
            this.tsm本文.Name = "tsm本文";
            this.tsm本文.Size = new System.Drawing.Size(237, 22);
            this.tsm本文.Text = "本文";
            this.tsm本文.Click += new System.EventHandler(this.tsm本文_Click);
            // 
            // tsmルビ
            // 
            this.tsmルビ.Name = "tsmルビ";
            this.tsmルビ.Size = new System.Drawing.Size(237, 22);
            this.tsmルビ.Text = "ルビ";
            this.tsmルビ.Click += new System.EventHandler(this.tsmルビ_Click);
            // 
            // odgOpen
            // 
            this.odgOpen.FileName = "openFileDialog1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(234, 6);
            // 
            // tsm設定適用
            // 
            this.tsm設定適用.Name = "tsm設定適用";
            this.tsm設定適用.Size = new System.Drawing.Size(237, 22);
            this.tsm設定適用.Text = "現在の設定を新規ファイルにも適用";
            this.tsm設定適用.Click += new System.EventHandler(this.tsm設定適用_Click);
            // 
            // lblPage
            // 
            this.lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(426, 574);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(42, 12);
            this.lblPage.TabIndex = 3;
            this.lblPage.Text = "lblPage";
            // 
            // Reader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 595);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.lblSeedRubi);
            this.Controls.Add(this.lblSeed);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Reader";
            this.Text = "青空ドキュメントリーダー";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reader_FormClosed);
            this.ResizeEnd += new System.EventHandler(this.Reader_ResizeEnd);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Reader_MouseDown);
            this.Resize += new System.EventHandler(this.Reader_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Reader_MouseMove);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
