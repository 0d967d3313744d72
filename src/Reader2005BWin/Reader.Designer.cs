namespace AozoraDocumentReader2005
{
    partial class Reader
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は真</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォーム上のコントロールとメニューを構成する
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reader));
            this.lblSeed = new System.Windows.Forms.Label();
            this.lblSeedRubi = new System.Windows.Forms.Label();
            this.fdgFont = new System.Windows.Forms.FontDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm開く = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsm終了 = new System.Windows.Forms.ToolStripMenuItem();
            this.フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm本文 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmルビ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsm設定適用 = new System.Windows.Forms.ToolStripMenuItem();
            this.表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmルビ表示 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmトラックバー = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm縦書き = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm基本設定 = new System.Windows.Forms.ToolStripMenuItem();
            this.odgOpen = new System.Windows.Forms.OpenFileDialog();
            this.lblPage = new System.Windows.Forms.Label();
            this.lblSeedRubiLeft = new System.Windows.Forms.Label();
            this.tkbPage = new System.Windows.Forms.TrackBar();
            this.lblSeedReturn = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbPage)).BeginInit();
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
            this.lblSeed.Paint += new System.Windows.Forms.PaintEventHandler(this.lbl_Paint);
            this.lblSeed.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseMove);
            this.lblSeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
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
            this.フォントToolStripMenuItem,
            this.表示ToolStripMenuItem,
            this.設定ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(818, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm開く,
            this.toolStripMenuItem2,
            this.tsm終了});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // tsm開く
            // 
            this.tsm開く.Name = "tsm開く";
            this.tsm開く.Size = new System.Drawing.Size(94, 22);
            this.tsm開く.Text = "開く";
            this.tsm開く.Click += new System.EventHandler(this.tsm開く_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(91, 6);
            // 
            // tsm終了
            // 
            this.tsm終了.Name = "tsm終了";
            this.tsm終了.Size = new System.Drawing.Size(94, 22);
            this.tsm終了.Text = "終了";
            this.tsm終了.Click += new System.EventHandler(this.tsm終了_Click);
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
            // 表示ToolStripMenuItem
            // 
            this.表示ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmルビ表示,
            this.tsmトラックバー});
            this.表示ToolStripMenuItem.Name = "表示ToolStripMenuItem";
            this.表示ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.表示ToolStripMenuItem.Text = "表示";
            // 
            // tsmルビ表示
            // 
            this.tsmルビ表示.Checked = true;
            this.tsmルビ表示.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmルビ表示.Name = "tsmルビ表示";
            this.tsmルビ表示.Size = new System.Drawing.Size(121, 22);
            this.tsmルビ表示.Text = "ルビ";
            this.tsmルビ表示.Click += new System.EventHandler(this.tsmルビ表示_Click);
            // 
            // tsmトラックバー
            // 
            this.tsmトラックバー.Name = "tsmトラックバー";
            this.tsmトラックバー.Size = new System.Drawing.Size(121, 22);
            this.tsmトラックバー.Text = "トラックバー";
            this.tsmトラックバー.Click += new System.EventHandler(this.tsmトラックバー_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm縦書き,
            this.tsm基本設定});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // tsm縦書き
            // 
            this.tsm縦書き.Checked = true;
            this.tsm縦書き.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsm縦書き.Name = "tsm縦書き";
            this.tsm縦書き.Size = new System.Drawing.Size(118, 22);
            this.tsm縦書き.Text = "縦書き";
            this.tsm縦書き.Click += new System.EventHandler(this.tsm縦書き_Click);
            // 
            // tsm基本設定
            // 
            this.tsm基本設定.Name = "tsm基本設定";
            this.tsm基本設定.Size = new System.Drawing.Size(118, 22);
            this.tsm基本設定.Text = "基本設定";
            this.tsm基本設定.Click += new System.EventHandler(this.tsm基本設定_Click);
            // 
            // odgOpen
            // 
            this.odgOpen.Filter = "テキストファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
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
            // lblSeedRubiLeft
            // 
            this.lblSeedRubiLeft.AutoSize = true;
            this.lblSeedRubiLeft.Font = new System.Drawing.Font("ＭＳ 明朝", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSeedRubiLeft.Location = new System.Drawing.Point(334, 189);
            this.lblSeedRubiLeft.Name = "lblSeedRubiLeft";
            this.lblSeedRubiLeft.Size = new System.Drawing.Size(17, 11);
            this.lblSeedRubiLeft.TabIndex = 4;
            this.lblSeedRubiLeft.Text = "あ";
            this.lblSeedRubiLeft.Visible = false;
            // 
            // tkbPage
            // 
            this.tkbPage.Location = new System.Drawing.Point(37, 517);
            this.tkbPage.Name = "tkbPage";
            this.tkbPage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tkbPage.RightToLeftLayout = true;
            this.tkbPage.Size = new System.Drawing.Size(104, 45);
            this.tkbPage.TabIndex = 5;
            this.tkbPage.TickFrequency = 10;
            this.tkbPage.Scroll += new System.EventHandler(this.tkbPage_Scroll);
            this.tkbPage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbPage_MouseUp);
            this.tkbPage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tkbPage_MouseMove);
            // 
            // lblSeedReturn
            // 
            this.lblSeedReturn.AutoSize = true;
            this.lblSeedReturn.Font = new System.Drawing.Font("ＭＳ 明朝", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSeedReturn.Location = new System.Drawing.Point(402, 205);
            this.lblSeedReturn.Name = "lblSeedReturn";
            this.lblSeedReturn.Size = new System.Drawing.Size(13, 8);
            this.lblSeedReturn.TabIndex = 6;
            this.lblSeedReturn.Text = "レ";
            this.lblSeedReturn.Visible = false;
            // 
            // Reader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 595);
            this.Controls.Add(this.lblSeedReturn);
            this.Controls.Add(this.tkbPage);
            this.Controls.Add(this.lblSeedRubiLeft);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.lblSeedRubi);
            this.Controls.Add(this.lblSeed);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Reader";
            this.Text = "青空ドキュメントリーダー";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reader_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Reader_MouseDown);
            this.Resize += new System.EventHandler(this.Reader_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Reader_MouseMove);
            this.ResizeEnd += new System.EventHandler(this.Reader_ResizeEnd);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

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
        private System.Windows.Forms.Label lblSeedRubiLeft;
        private System.Windows.Forms.ToolStripMenuItem 表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmルビ表示;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsm縦書き;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsm終了;
        private System.Windows.Forms.ToolStripMenuItem tsm基本設定;
        private System.Windows.Forms.TrackBar tkbPage;
        private System.Windows.Forms.ToolStripMenuItem tsmトラックバー;
        private System.Windows.Forms.Label lblSeedReturn;
    }
}
