/*
 * Loads an Aozora-style text file, restores its layout settings from XML and hands the text to
 * PageDrawClass, which paginates and draws it onto this form using the hidden seed labels as
 * character templates. The layout properties derive line counts and characters per line from
 * ClientSize, the margins in 基本設定 and the sizes of those seed labels, so any font, menu, margin or
 * window-size change ends in 再構成処理. ファイル入力 must succeed, setting 読み込み成功, before 再構成処理 draws
 * anything. Clicks on either half of the page area turn pages. On close, the file name goes to
 * application settings and the reading position and layout go to a per-file XML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace AozoraDocumentReader2005
{
    /// <summary>
    ///  Reader.cs
    ///  青空ドキュメントリーダー
    /// </summary>
    public partial class Reader : Form
    {
        /// <summary>
        /// XMLにて保存した基本設定保存クラス
        /// </summary>
        private SettingBase 設定 = new SettingBase();
        /// <summary>
        /// フォーム上の基本設定保存クラス
        /// </summary>
        private SettingBase.Set 基本設定 = new SettingBase.Set();
        /// <summary>
        /// 頁数表示領域表示有の場合のページ送り領域を上下に出す範囲
        /// </summary>
        private int トラックバーマージン = 20;
        /// <summary>
        /// ルビを左に表示する場合は真
        /// </summary>
        public bool 左ルビ有効 = false;
        /// <summary>
        /// 読み込み成功フラグ
        /// </summary>
        private bool 読み込み成功 = false;
        /// <summary>
        /// 読み込んだファイル名を保存する文字列
        /// </summary>
        private string ファイル名 = "";
        /// <summary>
        /// 基本設定（デフォルト設定ファイルから読み込んだ値）保存クラス
        /// </summary>
        private SettingBase.Set デフォルト基本設定;
        /// <summary>
        /// リサイズ中であることを示すフラグ（リサイズ終了時に再構成する）
        /// </summary>
        private bool resize = false;
        /// <summary>
        /// 最大化、元に戻すを判別するための前回のウィンドウ状態
        /// </summary>
        private FormWindowState 前回ウィンドウ状態 = FormWindowState.Normal;
        /// <summary>
        /// 源文字位置（リサイズ解像度、フォント変更に影響されない値）
        /// </summary>
        private int 源文字位置 = 0;
        /// <summary>
        /// 本文のデフォルトフォント（現在フォントとの変更比較用）
        /// </summary>
        private Font デフォルトフォント設定;
        /// <summary>
        /// ルビの現在フォント表示状態変更保存との比較用
        /// </summary>
        private Font デフォルトルビフォント設定;
        /// <summary>
        /// 左ルビフォントの現在表示状態変更保存との比較用
        /// </summary>
        private Font デフォルト左ルビフォント設定;

        /// <summary>
        /// フォーム画面での横の有効幅取得（マージン差し引き）
        /// </summary>
        private int 横有効幅 { get { return ClientSize.Width - 基本設定.横マージン * 2; } }
        /// <summary>
        /// フォーム画面での縦の有効幅取得（マージンとトラックバーの位置差し引き）
        /// </summary>
        private int 縦有効幅 { get { return (ClientSize.Height - 基本設定.縦マージン * 2 - トラックバー高さ); } }
        /// <summary>
        /// 縦書きする場合は右原点、よこ書きする場合は左原点
        /// </summary>
        private int 横開始位置
        {
            // In vertical writing, columns are laid out from the right edge inward; with
            // ClientSize.Width 818 and 横マージン 20 this returns 798, while horizontal text starts at
            // x = 20.
            get 
            {
                if (縦書き)
                {
                    return ClientSize.Width - 基本設定.横マージン;
                }
                else 
                {
                    return 基本設定.横マージン;
                }
            } 
        }
        /// <summary>
        /// 上原点
        /// </summary>
        private int 縦開始位置 { get { return 基本設定.縦マージン; } }
        /// <summary>
        /// 縦書き、よこ書きどちらも1文字の幅
        /// </summary>
        private int 文字幅 { get { if (縦書き) return lblSeed.Width; else return lblSeed.Height; } }
        /// <summary>
        /// 縦書き、よこ書きどちらも1文字の高さ
        /// </summary>
        private int 文字高さ { get { if (縦書き) return lblSeed.Height; else return lblSeed.Width; } }

        /// <summary>
        /// メニューでのルビ表示チェック状態の抽象化処理（代理メソッド）
        /// </summary>
        public bool ルビ有効  { get { return tsmルビ表示.Checked; } set { tsmルビ表示.Checked = value; } }

        /// <summary>
        /// メニューでの縦書きチェック状態の抽象化処理（代理メソッド）
        /// </summary>
        public bool 縦書き { get { return tsm縦書き.Checked; } set { tsm縦書き.Checked = value; } }
        
        /// <summary>
        /// メニューでのトラックバー有効チェック状態の抽象化処理（代理メソッド）
        /// </summary>
        public bool トラックバー有効 { get { return tsmトラックバー.Checked; } set { tkbPage.Visible = value;tsmトラックバー.Checked = value; } }
        
        /// <summary>
        /// トラックバー有効時の上下余白値
        /// </summary>
        private int トラックバー高さ { get { if (トラックバー有効) return tkbPage.Height + トラックバーマージン; else return 0;} }
        /// <summary>
        /// ルビ表示時の横幅（縦書きの場合は、文字誤差を考慮し、他は必要部分だけ）
        /// </summary>
        private int ルビ幅 
        { 
            // In horizontal mode the label's Height is returned instead of its Width, because
            // every measure here is taken across the line, whatever the direction; hidden ruby
            // contributes 0, so 行差分 shrinks and more lines fit.
            get { 
                    if (ルビ有効) 
                    {
                        if (縦書き) 
                        {
                            return lblSeedRubi.Width; 
                        }
                        else 
                        {
                            return lblSeedRubi.Height; 
                        }
                    }
                    else 
                    {
                        return 0; 
                    }
                }
        }
        /// <summary>
        /// ルビ表示時の高さ（縦書きの場合は、文字誤差を考慮し、他は必要部分だけ）
        /// </summary>
        private int ルビ高さ 
        { 
            // Returns 0 when ruby is hidden, and 再構成処理 checks for that before dividing by this
            // value.
            get { 
                    if (ルビ有効) 
                    {
                        if (縦書き) 
                        {
                            return lblSeedRubi.Height; 
                        }
                        else 
                        {
                            return lblSeedRubi.Width; 
                        }
                    }
                    else 
                    {
                        return 0; 
                    }
                }
        }
        /// <summary>
        /// 左ルビの横幅（縦書きの場合は、文字誤差を考慮し、他は必要部分だけ）
        /// </summary>
        private int 左ルビ幅 
        { 
            // 左ルビ有効 is a plain field with no menu item, so this stays 0 unless other code sets the
            // field to true.
            get 
            { 
                if (左ルビ有効) 
                {
                    if (縦書き) 
                    {
                        return lblSeedRubiLeft.Width; 
                    }
                    else 
                    {
                        return lblSeedRubiLeft.Height; 
                    }
                }
                else
                {   
                    return 0; 
                }
            }
        }
        /// <summary>
        /// 返り点の高さ
        /// </summary>
        private int 返り点高さ 
        { 
            // Unlike ruby, the kaeriten size does not depend on any toggle; it always follows
            // lblSeedReturn, swapping axes in horizontal mode.
            get 
            { 
                if (縦書き) 
                {
                    return lblSeedReturn.Height; 
                }
                else 
                {
                    return lblSeedReturn.Width; 
                }
            }
        }
        /// <summary>
        /// 返り点の幅
        /// </summary>
        private int 返り点幅 
        { 
            get 
            { 
                if (縦書き) 
                {
                    return lblSeedReturn.Width; 
                }
                else 
                {
                    return lblSeedReturn.Height; 
                }
            }
        }
        /// <summary>
        /// 縦書き、横書き判別なしに、行を挿入する場合の誤差を読みする式
        /// </summary>
        private int 行差分{get { return 文字幅 + 基本設定.行間 + ルビ幅 + 基本設定.ルビ間 + 左ルビ幅 + 基本設定.左ルビ間; } }
        /// <summary>
        /// 縦書き、横書き判別なしに、文字間を挿入する場合の誤差を読みする式
        /// </summary>
        private int 文字差分 { get { return 文字高さ + 基本設定.文字間; } }
        /// <summary>
        /// 計算上必要で横長に表示する行の文字数
        /// </summary>
        private int 行文字数 
        {
            // With the designer sizes in vertical mode: 横有効幅 = 818 - 40 = 778 and 行差分 = 34 + 3 +
            // 17 = 54, so 778 / 54 gives 14 lines. Math.Max keeps at least one line when the
            // window is narrower than one line step.
            get
            {
                if (縦書き)
                {
                    return Math.Max(1, 横有効幅 / 行差分);
                }
                else
                {
                    return Math.Max(1, 縦有効幅 / 行差分);
                }
            }
        }
        /// <summary>
        /// 計算上必要で縦長に表示する列だが横書きは行のみで列はない
        /// </summary>
        private int 列文字数 
        {
            // Vertical example: 縦有効幅 = 595 - 100 - (45 + 20) = 430, and 文字差分 = 24 + 0, so 17
            // characters per column. There is no lower bound here, so a very short window yields
            // 0.
            get 
            {
                if (縦書き)
                {
                    return (縦有効幅 / 文字差分);
                }
                else
                {
                    return (横有効幅 / 文字差分);
                }
            }
        }
        /// <summary>
        /// ページ描画処理クラス
        /// </summary>
        private PageDrawClass ページ描画クラス = new PageDrawClass();
        /// <summary>
        /// 基本設定を初期化し、前回読み込んだファイルがあれば読み込んで表示する
        /// </summary>
        public Reader()
        {
            // InitializeComponent must run first, because the properties set below read and write
            // the menu items and tkbPage it creates.
            InitializeComponent();
            // Double buffering lets the many character labels repaint without visible flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // These go through the properties, so they set the menu check marks, and トラックバー有効 also
            // shows tkbPage.
            ルビ有効 = true;
            縦書き = true;
            トラックバー有効 = true;
            
            // Built-in defaults; the XML files read in ファイル入力 may overwrite any of them.
            基本設定.縦書き = 縦書き;
            基本設定.トラックバー有効 = トラックバー有効;
            基本設定.横幅 = Width;
            基本設定.縦幅 = Height;
            基本設定.横マージン = 20;
            基本設定.縦マージン = 50;
            基本設定.文字間 = 0;
            基本設定.行間 = 3;
            基本設定.ルビ間 = 0;
            基本設定.左ルビ間 = 0;

            // CurrentFileName is written in Reader_FormClosed, so the last successfully read file
            // reopens at start-up.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.CurrentFileName))
            {
                ファイル名 = Properties.Settings.Default.CurrentFileName;
                源文字位置 = 0;
                ページ描画クラス.ページ位置リセット();
                // Passes false so that the 源文字位置 just restored from the per-file XML is used as
                // is, instead of being recomputed from the reset page state.
                if (ファイル入力())
                {
                     再構成処理(false);
                }
            }
            return;
        }

        /// <summary>
        ///  ファイル読み込みに関わる処理
        ///  ・デフォルト設定ファイルが存在すれば適用
        ///  ・読み込むファイルが存在すれば、
        ///  ・テキストファイル単独設定反映
        ///  （テキストファイルと同じファイル名でパスはXMLファイルがあるパスでXMLがなければ何もしない）
        ///  ・処理クラスにファイル読み込み処理を引き渡す
        /// </summary>
        /// <returns>ファイルを読み込めた場合は真</returns>
        private bool ファイル入力()
        {
            // Only reading the settings is guarded here. A settings error shows a warning and
            // returns false without reading the text.
            try
            {
                //デフォルト設定ファイルが存在すれば最初に初期化
                string 読み込みファイル名 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
                // The default file is applied first, so a per-file XML read afterwards overrides
                // it.
                if (File.Exists(読み込みファイル名))
                {
                    設定.設定読み込み(読み込みファイル名,this,ref 基本設定,ref 源文字位置,lblSeed,lblSeedRubi,lblSeedRubiLeft);
                    // These defaults are what 設定保存 compares against to decide which fonts differ;
                    // without a default file they stay null.
                    デフォルト基本設定 = 基本設定;
                    デフォルトフォント設定 = this.lblSeed.Font;
                    デフォルトルビフォント設定 = this.lblSeedRubi.Font;
                    デフォルト左ルビフォント設定 = this.lblSeedRubiLeft.Font;
                }
                //読み込むファイル名が存在し、
                //同名のXMLは存在すれば読み込み反映（XMLパスは起動フォルダ下のAozoraDocumentReader2005フォルダ以下に元のパスのまま）
                if (!string.IsNullOrEmpty(ファイル名))
                {
                    // The per-file XML lives under the start-up folder and mirrors the text file's
                    // directory.
                    string 設定ファイル名 = 設定ファイル名取得();
                    if (File.Exists(設定ファイル名))
                    {
                        設定.設定読み込み(設定ファイル名,this, ref 基本設定, ref 源文字位置, lblSeed, lblSeedRubi, lblSeedRubiLeft);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "設定ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            //構成パターンを変更時と同じように受け渡して処理
            if (ページ描画クラス.ファイル読み込み処理(ファイル名))
            {
                // This flag gates drawing in 再構成処理 and saving on open and on close.
                読み込み成功 = true;
            }
            else 
            {
                読み込み成功 = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 基本設定を反映した場合の再構成を行う
        /// </summary>
        /// <param name="源文字位置計算有">解像度などで再読み込みする必要がない状態なら偽</param>

        private void 再構成処理( bool 源文字位置計算有)
        {
            // Menu and resize events can arrive before any file is loaded; nothing is laid out
            // then.
            if (!読み込み成功)
            {
                return;
            }
            // When the layout changes, the current page is first turned back into a source
            // character position, so the same text stays on screen after repagination.
            if (源文字位置計算有)
            {
                源文字位置 = ページ描画クラス.源文字位置計算();
            }
            // Integer ratio of a character step to a ruby height; for example 24 / 11 gives 2.
            // Hidden ruby makes ルビ高さ 0, so 1 is used to avoid dividing by zero.
            int 誤差調整 = 0;
            if (ルビ高さ > 0)
                誤差調整 = 文字差分 / ルビ高さ;
            else
                誤差調整 = 1;

            // Pages are recalculated with the new line and column counts before drawing, since
            // drawing uses the adjusted page positions.
            ページ描画クラス.ページ位置調整(源文字位置, ルビ有効, 誤差調整, 行文字数, 列文字数);

            ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効,
                横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
            //tkbPage位置調整縦横切り替え左右反転
            this.tkbPage.Left = 基本設定.横マージン;
            // Places the trackbar below the text area; with the defaults, 50 + 430 + 20 gives 500.
            this.tkbPage.Top = 基本設定.縦マージン + 縦有効幅 + トラックバーマージン;
            this.tkbPage.Width = 横有効幅;
            // Vertical Japanese pages advance leftward, so the trackbar is mirrored to move in the
            // same direction as reading.
            if (縦書き)
            {
                this.tkbPage.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                this.tkbPage.RightToLeft = RightToLeft.No;
            }
            this.tkbPage.RightToLeftLayout = 縦書き;
            // The trackbar range and position are set only after the new pagination exists.
            ページ描画クラス.トラックバー設定(tkbPage);
        }
        /// <summary>
        /// 本文フォントを変更した場合の処理
        /// 構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void tsm本文_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current body font selected.
            fdgFont.Font = this.lblSeed.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                // lblSeed is AutoSize, so a new font changes its size and with it 文字幅, 文字高さ and
                // every count derived from them.
                this.lblSeed.Font = fdgFont.Font;
                再構成処理(true);
            }
        }
        /// <summary>
        /// ルビのフォントを変更し、構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void tsmルビ_Click(object sender, EventArgs e)
        {
            fdgFont.Font = this.lblSeedRubi.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                // The ruby font must be strictly smaller than the body font; an equal size is
                // rejected too.
                if (fdgFont.Font.Size >= this.lblSeed.Font.Size)
                {
                    MessageBox.Show("本文より大きなフォントは指定出来ません。", "フォント", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.lblSeedRubi.Font = fdgFont.Font;
                再構成処理(true);
            }
        }
        /// <summary>
        /// リサイズは終了時に構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void Reader_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd also fires after a plain move of the window, so the flag limits
            // recomposition to real resizes.
            if (resize)
            {
                再構成処理(true);
            }
            resize = false;
        }
        /// <summary>
        /// リサイズのイベント中はリサイズ終了のイベント取得までは読み込まない為の禁止フラグverリサイズは実処理まで
        /// （最大化、元に戻すはリサイズ終了のイベントが来ないので、ここで再構成する）
        /// </summary>
        private void Reader_Resize(object sender, EventArgs e)
        {
            // Maximize and restore do not raise ResizeEnd, so a change of WindowState triggers it
            // here; minimizing is skipped because there is nothing to lay out.
            resize = true;
            if (WindowState != FormWindowState.Minimized && WindowState != 前回ウィンドウ状態)
            {
                前回ウィンドウ状態 = WindowState;
                Reader_ResizeEnd(sender, e);
            }
        }
        /// <summary>
        /// 開くをクリックして、ファイル読み込みに成功した場合は語は、
        /// 源文字位置と頁情報を破棄し、構成パターンを変更時と同じように受け渡して処理
        /// 変更前のファイルが読み込み成功済みなら設定保存
        /// </summary>
        private void tsm開く_Click(object sender, EventArgs e)
        {
            // Settings of the current file are saved before ファイル名 is replaced.
            if (読み込み成功)
            {
                設定保存();
            }
            if (odgOpen.ShowDialog() == DialogResult.OK)
            {
                ファイル名 = odgOpen.FileName;
                // The old position and pages belong to the previous file, so both are cleared
                // before the new one is read.
                源文字位置 = 0;
                ページ描画クラス.ページ位置リセット();
                if (ファイル入力())
                {
                    再構成処理(false);
                }
            }
        }

        /// <summary>
        /// マウスイベントの横縦位置受け渡しによるページ送り判定 
        /// </summary>
        private void ページ送り(int 横位置, int 縦位置)
        {
            // Clicks in the top or bottom margin, where the menu and trackbar sit, do not turn
            // pages.
            if (縦位置 < 基本設定.縦マージン || 縦位置 > ClientSize.Height - 基本設定.縦マージン)
            {
                return;
            }
            // Vertical mode: the left half goes to the next page; with width 818, a click at x 300
            // (below 409) goes forward.
            if (縦書き)
            {
                if (横位置 < ClientSize.Width / 2)
                {
                    ページ描画クラス.次ページ();
                }
                else
                {
                    ページ描画クラス.前ページ();
                }
            }
            else
            {
                // Horizontal mode: the lower half goes forward and the upper half goes back.
                if (縦位置 >= ClientSize.Height / 2)
                {
                    ページ描画クラス.次ページ();
                }
                else
                {
                    ページ描画クラス.前ページ();
                }
            }
            // After turning, the page is redrawn with the current layout and the trackbar is moved
            // to match.
            ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効,
                横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
            ページ描画クラス.トラックバーページ位置変更(tkbPage);
        }
        /// <summary>
        /// 描画画面フォーム本体クリックでページ送り
        /// </summary>
        private void Reader_MouseDown(object sender, MouseEventArgs e)
        {
            ページ送り(e.X, e.Y);
        }
        /// <summary>
        /// 表示を持っているラベルのクリックでページ送り
        /// </summary>
        public void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse coordinates are relative to the label, so adding its Left and Top gives form
            // coordinates for the same test as a click on the form.
            int 横位置 = ((Label)sender).Left + e.X;
            int 縦位置 = ((Label)sender).Top + e.Y;
            ページ送り(横位置, 縦位置);
        }


        /// <summary>
        /// マウスイベントによるページ送りの際のカーソル判定
        /// </summary>
        private void ページ送りカーソル(int 横位置, int 縦位置)
        {
            // Uses the same regions as ページ送り, so the cursor shows what a click there would do;
            // inside the margins it goes back to the default.
            if (縦位置 < 基本設定.縦マージン || 縦位置 > ClientSize.Height - 基本設定.縦マージン)
            {
                Cursor = Cursors.Default;
                return;
            }
            if (縦書き)
            {
                if (横位置 < ClientSize.Width / 2)
                {
                    ページ描画クラス.次ページカーソル(this);
                }
                else
                {
                    ページ描画クラス.前ページカーソル(this);
                }
            }
            else
            {
                if (縦位置 >= ClientSize.Height / 2)
                {
                    ページ描画クラス.次ページカーソル(this);
                }
                else
                {
                    ページ描画クラス.前ページカーソル(this);
                }
            }
        }
        /// <summary>
        /// 描画画面フォーム本体上のマウス座標でページ送りカーソル判定
        /// </summary>
        private void Reader_MouseMove(object sender, MouseEventArgs e)
        {
            ページ送りカーソル(e.X, e.Y);
        }
        /// <summary>
        /// 表示を持っているラベル上のマウス座標でページ送りカーソル判定
        /// </summary>
        public void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts label-relative coordinates to form coordinates, as in lbl_MouseDown.
            int 横位置 = ((Label)sender).Left + e.X;
            int 縦位置 = ((Label)sender).Top + e.Y;
            ページ送りカーソル(横位置, 縦位置);
        }
        /// <summary>
        /// 設定ファイル名パス取得
        /// </summary>
        private string 設定ファイル名取得()
        {
            // Example: for C:\books\a.txt the directory is C:\books; skipping the colon and the
            // separator gives books, and the result is
            // StartupPath\AozoraDocumentReader2005\books\a.xml.
            string ディレクトリ = Path.GetDirectoryName(ファイル名);

            // The drive or leading separators are removed because Path.Combine would otherwise
            // discard the start-up folder when given a rooted second path.
            string 相対ディレクトリ = ディレクトリ.IndexOf(":") >= 0 ? ディレクトリ.Substring(ディレクトリ.IndexOf(":") + 2) : ディレクトリ.TrimStart('\\', '/');

            string 設定ファイル名 = Path.Combine("AozoraDocumentReader2005", 相対ディレクトリ);

            設定ファイル名 = Path.Combine(Application.StartupPath, 設定ファイル名);
            
            return Path.Combine( 設定ファイル名, Path.GetFileNameWithoutExtension(ファイル名) + ".xml");
        }

        /// <summary>
        ///  読み込んだファイルの設定（源文字位置、基本設定、変更したフォント）を
        ///  ファイル単独の設定ファイルに保存する
        ///  ・ファイル名がなければ何もしない
        /// </summary>
        private void 設定保存()
        {
            // Nothing is saved until a file name exists.
            if (!string.IsNullOrEmpty(ファイル名))
            {
                string 設定ファイル名 = 設定ファイル名取得();
                // The current page is turned into a source character position so the file reopens
                // at the same text.
                源文字位置 = ページ描画クラス.源文字位置計算();
                // Menu states and window size are copied into 基本設定, since the menus and window
                // change them without updating it.
                基本設定.縦書き = 縦書き;
                基本設定.トラックバー有効 = トラックバー有効;
                基本設定.横幅 = Width;
                基本設定.縦幅 = Height;
                // Each font flag is true when the label font differs from the stored default, and
                // also when no default file was read, since the default is then null.
                設定.設定保存元(
                    設定ファイル名, 源文字位置,
                    デフォルトフォント設定 != lblSeed.Font,
                    デフォルトルビフォント設定 != lblSeedRubi.Font,
                    デフォルト左ルビフォント設定 != lblSeedRubiLeft.Font,
                    this, 基本設定, デフォルト基本設定,
                    lblSeed, lblSeedRubi, lblSeedRubiLeft);
            }
        }
        /// <summary>
        /// 終了 - ファイル入力済みなら読み込んだファイル名と設定を保存
        /// </summary>
        private void Reader_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only after a successful read, so a failed or absent file is not remembered for the
            // next start.
            if (読み込み成功)
            {
                Properties.Settings.Default.CurrentFileName = ファイル名;
                Properties.Settings.Default.Save();
                設定保存();
            }
        }
        /// <summary>
        /// 現在の設定をデフォルト設定ファイルに保存し、新規ファイルにも適用する
        /// （ファイル未読み込みなら何もしない）
        /// </summary>
        private void tsm設定適用_Click(object sender, EventArgs e)
        {
            string 設定ファイル名 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
            // Without a loaded file nothing is written.
            if (!string.IsNullOrEmpty(ファイル名))
            {
                基本設定.縦書き = 縦書き;
                基本設定.トラックバー有効 = トラックバー有効;
                基本設定.横幅 = Width;
                基本設定.縦幅 = Height;
                // Position 0 and all three font flags true, so the default file always carries
                // every font and no reading position.
                設定.設定保存元(
                    設定ファイル名,0,true,
                    true ,
                    true, 
                    this, 基本設定, デフォルト基本設定,
                    lblSeed, lblSeedRubi, lblSeedRubiLeft);
                // New defaults become the basis of later per-file comparisons, so fonts now
                // matching them are no longer flagged as changed.
                デフォルト基本設定 = 基本設定;
                デフォルトフォント設定 = lblSeed.Font;
                デフォルトルビフォント設定 = lblSeedRubi.Font;
                デフォルト左ルビフォント設定 = lblSeedRubiLeft.Font;
            }
        }
        /// <summary>
        /// ルビメニュー表示トグル構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void tsmルビ表示_Click(object sender, EventArgs e)
        {
            // Toggling changes ルビ幅 and ルビ高さ, so the layout is recomputed while keeping the reading
            // position.
            ルビ有効 = !ルビ有効;
            再構成処理(true);
        }
        /// <summary>
        /// 縦書きメニュー表示トグル構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void tsm縦書き_Click(object sender, EventArgs e)
        {
            // Switching direction swaps every width and height measure, so pages are rebuilt.
            縦書き = !縦書き;
            再構成処理(true);
        }
        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void tsm終了_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 基本設定ダイアログボックから、値をもらい、構成パターンを変更時と同じように受け渡して処理
        /// </summary>
        private void tsm基本設定_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current settings; 基本設定 is replaced only when it returns
            // OK.
            Base BaseForm = new Base(基本設定);
            if (BaseForm.ShowDialog() == DialogResult.OK)
            {
                基本設定 = BaseForm.設定画面基本設定;
                再構成処理(true);
            }
        }

        /// <summary>
        /// トラックバーマウスを離した場合、位置変更し、スクロールバーイベント有で再描画
        /// </summary>
        private void tkbPage_MouseUp(object sender, MouseEventArgs e)
        {
            // While dragging, the Scroll event only updates the page number; the jump and the
            // redraw happen when the mouse is released.
            ページ描画クラス.トラックバースクロール(tkbPage);
            ページ描画クラス.ページ描画処理(縦書き, this, lblSeed, lblSeedRubi, lblSeedReturn, lblPage, ルビ有効,
                横開始位置, 縦開始位置, 行文字数, 列文字数, 行差分, 文字差分, ルビ幅, 返り点高さ, 返り点幅, 基本設定);
        }

        /// <summary>
        /// トラックバー有り無しで、フォーム全体を更新する
        /// </summary>
        private void tsmトラックバー_Click(object sender, EventArgs e)
        {
            // Showing or hiding the trackbar changes トラックバー高さ and so 縦有効幅, which requires new
            // pagination.
            トラックバー有効 = !トラックバー有効;
            再構成処理(true);
        }

        /// <summary>
        /// トラックバー関係マウスが動いたら、カーソルを通常状態に変更
        /// </summary>
        private void tkbPage_MouseMove(object sender, MouseEventArgs e)
        {
            // The trackbar area never turns pages, so it keeps the default cursor.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// トラックバースクロールページ値を描画クラス経由で引き渡して、頁表示
        /// </summary>
        private void tkbPage_Scroll(object sender, EventArgs e)
        {
            // Only the page number label follows the drag; the page itself is drawn in
            // tkbPage_MouseUp.
            ページ描画クラス.ページ番号表示(tkbPage.Value, lblPage);
        }

        /// <summary>
        /// 句読点、約物の座標を補正する
        /// </summary>
        private bool 位置修正文字(char 検査文字)
	    {
            // Only the ideographic comma and full stop are matched.
            if ("、。".IndexOf(検査文字) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }

	    }
        /// <summary>
        /// 約物の回転位置を補正する
        /// </summary>
        private bool 回転文字(char 検査文字)
        {
            // Brackets, dashes and the long vowel mark are matched here; they are drawn rotated in
            // vertical text.
            if ("「」『』（）〔〕〈〉【】［］｛｝…―ー‐".IndexOf(検査文字) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 句読点、約物の座標、約物の回転　を文字要素としてラベル上で補正描画する
        /// </summary>
        public void lbl_Paint(object sender, PaintEventArgs e)
        {
            // Horizontal text keeps the standard label painting; only vertical text needs the
            // corrections below.
            if (縦書き)
            {
                string 取得文字 = ((Label)sender).Text;
                // The first character of the label's text decides which correction applies.
                if (位置修正文字(取得文字[0]))
                {
                    // The background is cleared and the mark redrawn shifted right by half a width
                    // and up by half a height, moving it toward the top-right of its cell; with a
                    // 34 by 24 label the offset is 17 and -12.
                    e.Graphics.Clear(lblSeed.BackColor);
                    e.Graphics.TranslateTransform(lblSeed.Width/2, -lblSeed.Height/2);
                    e.Graphics.DrawString(取得文字,lblSeed.Font,Brushes.Black, 0, 0);
                    return;
                }
                if (回転文字(取得文字[0]))
                {
                    e.Graphics.Clear(lblSeed.BackColor);
                    // After a 90 degree rotation the axes turn, so the draw offsets are given in
                    // rotated coordinates; with 34 by 24 they are -4 and -27, bringing the glyph
                    // back inside the label.
                    e.Graphics.RotateTransform(90);
                    e.Graphics.DrawString(取得文字,lblSeed.Font,Brushes.Black, -lblSeed.Height/6,-lblSeed.Width*4/5);
                    return;
                }
           }
        }
        /// <summary>
        /// 句読点、約物の座標、約物の回転　を文字要素としてラベル上で補正描画する
        /// </summary>
        public void lblRubi_Paint(object sender, PaintEventArgs e)
        {
            // Same corrections as lbl_Paint, but measured with the ruby seed label's size and
            // font.
            if (縦書き)
            {
                string 取得文字 = ((Label)sender).Text;
                if (位置修正文字(取得文字[0]))
                {
                    e.Graphics.Clear(lblSeedRubi.BackColor);
                    e.Graphics.TranslateTransform(lblSeedRubi.Width/2, -lblSeedRubi.Height/2);
                    e.Graphics.DrawString(取得文字, lblSeedRubi.Font, Brushes.Black, 0, 0);
                    return;
                }
                if (回転文字(取得文字[0]))
                {
                    e.Graphics.Clear(lblSeedRubi.BackColor);
                    e.Graphics.RotateTransform(90);
                    e.Graphics.DrawString(取得文字, lblSeedRubi.Font, Brushes.Black, -lblSeedRubi.Height/6, -lblSeedRubi.Width*4/5);
                    return;
                }
            }
        }
    }
}
