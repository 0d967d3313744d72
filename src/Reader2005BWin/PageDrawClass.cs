/*
 * Draws the current page as one Label for each character, each ruby character and each return
 * mark. ページ描画処理 walks the page's lines and columns through the inherited 行, 文字位置 and 終端. 座標 turns
 * each position into a screen point, and ラベル配置 places a label there. Each of the three label lists
 * keeps growing across redraws and is reused. A counter per list, reset at each call, marks how
 * many labels are in use, and 余り非表示処理 hides the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// ページ描画クラス
    /// </summary>
    public class PageDrawClass : PageClass
    {
        /// <summary>
        /// 文字ラベル一覧（描画のたびに使い回す）
        /// </summary>
        private List<Label> ラベルリスト = new List<Label>();

        /// <summary>
        /// ルビラベル一覧
        /// </summary>
        private List<Label> ルビラベルリスト = new List<Label>();

        /// <summary>
        /// 返り点ラベル一覧
        /// </summary>
        private List<Label> 返り点ラベルリスト = new List<Label>();

        /// <summary>
        /// 行の方向（縦書きは右から左、横書きは上から下）と列の方向の位置から、ラベルの左上の座標を求める
        /// </summary>
        private Point 座標(bool 縦書き, int 横開始位置, int 縦開始位置, int 行方向位置, int 列方向位置, int 行方向幅)
        {
            // In vertical text lines run leftward from 横開始位置, and the label's left edge is one
            // 行方向幅 further left. For example, start 500, line offset 40 and width 20 give X = 440,
            // and Y is 縦開始位置 plus the column offset. In horizontal text 行方向幅 is not used.
            if (縦書き)
            {
                return new Point(横開始位置 - 行方向位置 - 行方向幅, 縦開始位置 + 列方向位置);
            }
            else
            {
                return new Point(横開始位置 + 列方向位置, 縦開始位置 + 行方向位置);
            }
        }

        /// <summary>
        /// 一覧のラベルを使い回し（足りなければ作り）、文字と位置を設定して表示する
        /// </summary>
        private void ラベル配置(List<Label> 一覧, ref int 使用数, Reader リーダークラス, Label 種, string 文字, Point 位置, PaintEventHandler 描画)
        {
            // A label is created only when every existing one is in use. Its handlers are attached
            // once here, so reusing a label does not add them again.
            if (使用数 >= 一覧.Count)
            {
                Label 新ラベル = new Label();
                新ラベル.AutoSize = true;
                新ラベル.BackColor = Color.Transparent;
                新ラベル.MouseDown += リーダークラス.lbl_MouseDown;
                新ラベル.MouseMove += リーダークラス.lbl_MouseMove;
                if (描画 != null)
                {
                    新ラベル.Paint += 描画;
                }
                一覧.Add(新ラベル);
            }
            Label ラベル = 一覧[使用数];
            使用数++;
            // Font and parent are copied from the seed on every reuse, so a change to the seed's
            // font also reaches labels made earlier.
            ラベル.Font = 種.Font;
            ラベル.Text = 文字;
            ラベル.Location = 位置;
            ラベル.Parent = 種.Parent;
            ラベル.Visible = true;
            ラベル.BringToFront();
        }

        /// <summary>
        /// 使わなかったラベルを隠す
        /// </summary>
        private void 余り非表示処理(List<Label> 一覧, int 使用数)
        {
            // Labels from index 使用数 on were used only by a page that needed more labels. They are
            // hidden rather than removed so later pages can reuse them.
            for (int 位置 = 使用数; 位置 < 一覧.Count; 位置++)
            {
                一覧[位置].Visible = false;
            }
        }

        /// <summary>
        /// 現在のページを、文字・ルビ・返り点ごとのラベルで描画し、ページ表示を更新する
        /// （ファイルを読み込んでいなければ何も描画しない）
        /// </summary>
        public void ページ描画処理(bool 縦書き, Reader リーダークラス, Label lblSeed, Label lblSeedRubi, Label lblSeedReturn, Label lblPage, bool ルビ有効,
            int 横開始位置, int 縦開始位置, int 行文字数, int 列文字数, int 行差分, int 文字差分, int ルビ幅, int 返り点高さ, int 返り点幅, SettingBase.Set 基本設定)
        {
            // With no lines loaded the method returns early. Earlier labels stay as they were, and
            // lblPage is not updated.
            if (行.Count == 0)
            {
                return;
            }
            // Widths and heights swap between modes, so 文字幅 is always the extent across a line and
            // 文字高さ the extent along it.
            int 文字幅 = 縦書き ? lblSeed.Width : lblSeed.Height;
            int 文字高さ = 縦書き ? lblSeed.Height : lblSeed.Width;
            int ルビ高さ = 縦書き ? lblSeedRubi.Height : lblSeedRubi.Width;
            int ラベル数 = 0;
            int ルビラベル数 = 0;
            int 返り点ラベル数 = 0;

            for (int 行番号 = 0; 行番号 < 行文字数 && !終端(行番号, 0); 行番号++)
            {
                // 次行位置 is the index where the next line begins, or the total character count on
                // the last line. The inner loop stops there.
                int 次行位置 = 終端(行番号 + 1, 0) ? 文字リスト.Count : 文字位置(行番号 + 1, 0);
                // Each line starts with a band for ruby. Ruby sits at 行番号 * 行差分, and the character
                // sits ルビ幅 + ルビ間 further on.
                int 文字行方向位置 = 行番号 * 行差分 + ルビ幅 + 基本設定.ルビ間;

                for (int 列番号 = 0; 文字位置(行番号, 列番号) < 次行位置; 列番号++)
                {
                    文字セット 文字 = 文字リスト[文字位置(行番号, 列番号)];
                    int 列方向位置 = 列番号 * 文字差分;

                    ラベル配置(ラベルリスト, ref ラベル数, リーダークラス, lblSeed, 文字.文字.ToString(),
                        座標(縦書き, 横開始位置, 縦開始位置, 文字行方向位置, 列方向位置, 文字幅), リーダークラス.lbl_Paint);

                    if (ルビ有効)
                    {
                        for (int ルビ番号 = 0; ルビ番号 < 文字.ルビ.Count; ルビ番号++)
                        {
                            // Ruby characters are centred on equal slots across one character's
                            // column extent. For example, with 文字差分 24, two ruby characters and
                            // ルビ高さ 12, the centres are 24*1/4 = 6 and 24*3/4 = 18, giving offsets
                            // 0 and 12.
                            int ルビ列方向位置 = 列方向位置 + 文字差分 * (ルビ番号 * 2 + 1) / (文字.ルビ.Count * 2) - ルビ高さ / 2;
                            ラベル配置(ルビラベルリスト, ref ルビラベル数, リーダークラス, lblSeedRubi, 文字.ルビ[ルビ番号].ToString(),
                                座標(縦書き, 横開始位置, 縦開始位置, 行番号 * 行差分, ルビ列方向位置, ルビ幅), リーダークラス.lblRubi_Paint);
                        }
                    }

                    // The Replace removes '\0', so a character without either mark gives an empty
                    // string and gets no label.
                    string 返り点 = (文字.一二.ToString() + 文字.レ.ToString()).Replace("\0", "");
                    if (返り点.Length > 0)
                    {
                        // Substituting into 座標 puts the mark's far edges on the character's: in
                        // vertical text X works out to 横開始位置 - 文字行方向位置 - 文字幅, which is the
                        // character's left edge. Along the line it is pushed to the character's
                        // bottom.
                        ラベル配置(返り点ラベルリスト, ref 返り点ラベル数, リーダークラス, lblSeedReturn, 返り点,
                            座標(縦書き, 横開始位置, 縦開始位置, 文字行方向位置 + 文字幅 - 返り点幅, 列方向位置 + 文字高さ - 返り点高さ, 返り点幅), null);
                    }
                }
            }

            余り非表示処理(ラベルリスト, ラベル数);
            余り非表示処理(ルビラベルリスト, ルビラベル数);
            余り非表示処理(返り点ラベルリスト, 返り点ラベル数);
            lblPage.Text = ページ表示();
        }
    }
}
