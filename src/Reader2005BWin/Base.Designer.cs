namespace AozoraDocumentReader2005
{
    partial class Base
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
        /// 基本設定の各項目と OK、キャンセルのボタンを構成する
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl横マージン = new System.Windows.Forms.Label();
            this.nud横マージン = new System.Windows.Forms.NumericUpDown();
            this.lbl縦マージン = new System.Windows.Forms.Label();
            this.nud縦マージン = new System.Windows.Forms.NumericUpDown();
            this.lbl文字間 = new System.Windows.Forms.Label();
            this.nud文字間 = new System.Windows.Forms.NumericUpDown();
            this.lbl行間 = new System.Windows.Forms.Label();
            this.nud行間 = new System.Windows.Forms.NumericUpDown();
            this.lblルビ間 = new System.Windows.Forms.Label();
            this.nudルビ間 = new System.Windows.Forms.NumericUpDown();
            this.lbl左ルビ間 = new System.Windows.Forms.Label();
            this.nud左ルビ間 = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nud横マージン)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud縦マージン)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud文字間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud行間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudルビ間)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud左ルビ間)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl横マージン
            // 
            this.lbl横マージン.AutoSize = true;
            this.lbl横マージン.Location = new System.Drawing.Point(12, 16);
            this.lbl横マージン.Name = "lbl横マージン";
            this.lbl横マージン.Size = new System.Drawing.Size(65, 12);
            this.lbl横マージン.TabIndex = 0;
            this.lbl横マージン.Text = "横マージン";
            // 
            // nud横マージン
            // 
            this.nud横マージン.Location = new System.Drawing.Point(100, 14);
            this.nud横マージン.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud横マージン.Name = "nud横マージン";
            this.nud横マージン.Size = new System.Drawing.Size(80, 19);
            this.nud横マージン.TabIndex = 1;
            // 
            // lbl縦マージン
            // 
            this.lbl縦マージン.AutoSize = true;
            this.lbl縦マージン.Location = new System.Drawing.Point(12, 43);
            this.lbl縦マージン.Name = "lbl縦マージン";
            this.lbl縦マージン.Size = new System.Drawing.Size(65, 12);
            this.lbl縦マージン.TabIndex = 2;
            this.lbl縦マージン.Text = "縦マージン";
            // 
            // nud縦マージン
            // 
            this.nud縦マージン.Location = new System.Drawing.Point(100, 41);
            this.nud縦マージン.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud縦マージン.Name = "nud縦マージン";
            this.nud縦マージン.Size = new System.Drawing.Size(80, 19);
            this.nud縦マージン.TabIndex = 3;
            // 
            // lbl文字間
            // 
            this.lbl文字間.AutoSize = true;
            this.lbl文字間.Location = new System.Drawing.Point(12, 70);
            this.lbl文字間.Name = "lbl文字間";
            this.lbl文字間.Size = new System.Drawing.Size(41, 12);
            this.lbl文字間.TabIndex = 4;
            this.lbl文字間.Text = "文字間";
            // 
            // nud文字間
            // 
            this.nud文字間.Location = new System.Drawing.Point(100, 68);
            this.nud文字間.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud文字間.Name = "nud文字間";
            this.nud文字間.Size = new System.Drawing.Size(80, 19);
            this.nud文字間.TabIndex = 5;
            // 
            // lbl行間
            // 
            this.lbl行間.AutoSize = true;
            this.lbl行間.Location = new System.Drawing.Point(12, 97);
            this.lbl行間.Name = "lbl行間";
            this.lbl行間.Size = new System.Drawing.Size(29, 12);
            this.lbl行間.TabIndex = 6;
            this.lbl行間.Text = "行間";
            // 
            // nud行間
            // 
            this.nud行間.Location = new System.Drawing.Point(100, 95);
            this.nud行間.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud行間.Name = "nud行間";
            this.nud行間.Size = new System.Drawing.Size(80, 19);
            this.nud行間.TabIndex = 7;
            // 
            // lblルビ間
            // 
            this.lblルビ間.AutoSize = true;
            this.lblルビ間.Location = new System.Drawing.Point(12, 124);
            this.lblルビ間.Name = "lblルビ間";
            this.lblルビ間.Size = new System.Drawing.Size(41, 12);
            this.lblルビ間.TabIndex = 8;
            this.lblルビ間.Text = "ルビ間";
            // 
            // nudルビ間
            // 
            this.nudルビ間.Location = new System.Drawing.Point(100, 122);
            this.nudルビ間.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudルビ間.Name = "nudルビ間";
            this.nudルビ間.Size = new System.Drawing.Size(80, 19);
            this.nudルビ間.TabIndex = 9;
            // 
            // lbl左ルビ間
            // 
            this.lbl左ルビ間.AutoSize = true;
            this.lbl左ルビ間.Location = new System.Drawing.Point(12, 151);
            this.lbl左ルビ間.Name = "lbl左ルビ間";
            this.lbl左ルビ間.Size = new System.Drawing.Size(53, 12);
            this.lbl左ルビ間.TabIndex = 10;
            this.lbl左ルビ間.Text = "左ルビ間";
            // 
            // nud左ルビ間
            // 
            this.nud左ルビ間.Location = new System.Drawing.Point(100, 149);
            this.nud左ルビ間.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud左ルビ間.Name = "nud左ルビ間";
            this.nud左ルビ間.Size = new System.Drawing.Size(80, 19);
            this.nud左ルビ間.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(24, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(105, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Base
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(196, 219);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nud左ルビ間);
            this.Controls.Add(this.lbl左ルビ間);
            this.Controls.Add(this.nudルビ間);
            this.Controls.Add(this.lblルビ間);
            this.Controls.Add(this.nud行間);
            this.Controls.Add(this.lbl行間);
            this.Controls.Add(this.nud文字間);
            this.Controls.Add(this.lbl文字間);
            this.Controls.Add(this.nud縦マージン);
            this.Controls.Add(this.lbl縦マージン);
            this.Controls.Add(this.nud横マージン);
            this.Controls.Add(this.lbl横マージン);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Base";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本設定";
            ((System.ComponentModel.ISupportInitialize)(this.nud横マージン)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud縦マージン)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud文字間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud行間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudルビ間)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud左ルビ間)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl横マージン;
        private System.Windows.Forms.NumericUpDown nud横マージン;
        private System.Windows.Forms.Label lbl縦マージン;
        private System.Windows.Forms.NumericUpDown nud縦マージン;
        private System.Windows.Forms.Label lbl文字間;
        private System.Windows.Forms.NumericUpDown nud文字間;
        private System.Windows.Forms.Label lbl行間;
        private System.Windows.Forms.NumericUpDown nud行間;
        private System.Windows.Forms.Label lblルビ間;
        private System.Windows.Forms.NumericUpDown nudルビ間;
        private System.Windows.Forms.Label lbl左ルビ間;
        private System.Windows.Forms.NumericUpDown nud左ルビ間;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
