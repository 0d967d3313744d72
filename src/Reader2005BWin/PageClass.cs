/*
 * Builds the paged layout and tracks the page shown. 整形処理 rebuilds 文字リスト from every paragraph
 * through ParagraphClass, spreads ruby and breaks lines paragraph by paragraph, then groups lines
 * into pages kept as line indices. ページ位置調整 keeps the same text in view across relayouts: it marks
 * a source character, lays out again and finds the page holding it. The other members move between
 * pages, map a row and column to a character index for drawing, and sync a TrackBar, a label and
 * the cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// ページクラス
    /// </summary>
    public class PageClass : LetterClass
    {
        /// <summary>
        /// Index into 行 of each page's first line; its count is the page count.
        /// </summary>
        private List<int> ページ行番号リスト = new List<int>();

        /// <summary>
        /// Zero-based current page.
        /// </summary>
        private int ページ位置;

        private void ページ処理(int 行文字数)
        {
            for (int 行番号 = 0; 行番号 < 行.Count; 行番号++)
            {
                if ((行番号 % 行文字数) == 0)
                {
                    ページ行番号リスト.Add(行番号);
                }
            }
        }

        /// <summary>
        /// Walks the cells and advances the page number whenever a cell reaches the next page's
        /// first cell. It returns the page of the first marked source character, or 0 when none is
        /// marked.
        /// </summary>
        private int マーク位置検索()
        {
            int ページ番号 = 0;

            for (int 文字位置 = 0; 文字位置 < 文字リスト.Count; 文字位置++)
            {
                if (ページ番号 < ページ数() - 1)
                {
                    if (文字位置 >= 行[ページ行番号リスト[ページ番号 + 1]])
                    {
                        ページ番号++;
                    }
                }
                if (文字リスト[文字位置].源文字セット有 && 段落クラス.源文字マークゲット(文字リスト[文字位置].源文字セット位置))
                {
                    return (ページ番号);
                }
            }
            return (0);
        }

        private void 整形処理(bool ルビ処理有, int 一文字ルビ数, int 行文字数, int 列文字数)
        {
            文字リスト.Clear();
            ページ行番号リスト.Clear();
            行.Clear();

            int 処理開始位置 = 0;

            for (int 段落番号 = 0; 段落番号 < 段落クラス.段落カウント(); 段落番号++)
            {
                段落クラス.一段落コピー処理(段落番号, 文字リスト);
                if (ルビ処理有)
                {
                    一段落ルビ処理(一文字ルビ数, 処理開始位置);
                }
                一段落整形処理(列文字数, 処理開始位置);
                // The next paragraph starts after everything this one appended, inserted spaces
                // included.
                処理開始位置 = 文字リスト.Count;
            }
            ページ処理(行文字数);
        }

        /// <summary>
        /// Finds the source position of the first cell on the current page that came from the
        /// source, skipping spaces inserted by layout.
        /// </summary>
        public int 源文字位置計算()
        {
            int 加算 = 0;

            while (文字リスト[行[ページ行番号リスト[ページ位置]] + 加算].源文字セット有 == false)
            {
                加算++;
            }
            return (文字リスト[行[ページ行番号リスト[ページ位置]] + 加算].源文字セット位置);
        }

        /// <summary>
        /// Converts a row within the current page and a column into an index in 文字リスト.
        /// </summary>
        protected int 文字位置(int 行番号, int 列番号)
        {
            return (行[ページ行番号リスト[ページ位置] + 行番号] + 列番号);
        }

        /// <summary>
        /// True when the row lies beyond the last line, or when the index 文字位置 would give is past
        /// the end of 文字リスト.
        /// </summary>
        protected bool 終端(int 行番号, int 列番号)
        {
            if (行.Count <= (ページ行番号リスト[ページ位置] + 行番号))
            {
                return (true);
            }
            if (文字リスト.Count <= (行[(ページ行番号リスト[ページ位置] + 行番号)] + 列番号))
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Sets the mark before relayout and search, then clears it afterwards, so at most one
        /// source character carries a mark.
        /// </summary>
        public void ページ位置調整(int 源文字位置, bool ルビ処理有, int 一文字ルビ数, int 行文字数, int 列文字数)
        {
            段落クラス.源文字マークセット(源文字位置, true);
            整形処理(ルビ処理有, 一文字ルビ数, 行文字数, 列文字数);
            ページ位置 = マーク位置検索();
            段落クラス.源文字マークセット(源文字位置, false);
        }

        public void ページ位置リセット()
        {
            ページ位置 = 0;
        }

        private int ページ数()
        {
            return (ページ行番号リスト.Count);
        }

        public void トラックバー設定(TrackBar トラックバー)
        {
            トラックバー.Maximum = ページ数() - 1;
            トラックバー.Minimum = 0;
            トラックバー.Value = ページ位置;
        }

        public void トラックバーページ位置変更(TrackBar トラックバー)
        {
            トラックバー.Value = ページ位置;
        }

        public void トラックバースクロール(TrackBar トラックバー)
        {
            ページ位置 = トラックバー.Value;
        }

        public void ページ番号表示(int トラックバー位置, Label ページラベル)
        {
            // Shows the page as one-based position over total, for example "3/10".
            ページラベル.Text = (トラックバー位置 + 1).ToString() + '/' + ページ数().ToString();
        }

        public bool ファイル読み込み処理(string ファイル名)
        {
            return (段落クラス.ファイル読み込み処理(ファイル名));
        }

        protected string ページ表示()
        {
            return ((ページ位置 + 1).ToString() + '/' + ページ数().ToString());
        }

        public void 次ページ()
        {
            if (ページ位置 < (ページ数() - 1))
            {
                ページ位置++;
            }
        }

        public void 前ページ()
        {
            if (ページ位置 > 0)
            {
                ページ位置--;
            }
        }

        public void 次ページカーソル(Reader リーダークラス)
        {
            if (ページ位置 < (ページ数() - 1))
            {
                if (リーダークラス.縦書き == true)
                {
                    リーダークラス.Cursor = Cursors.PanWest;
                }
                else
                {
                    リーダークラス.Cursor = Cursors.PanSouth;
                }
            }
            else
            {
                リーダークラス.Cursor = Cursors.Default;
            }
        }

        public void 前ページカーソル(Reader リーダークラス)
        {
            if (ページ位置 > 0)
            {
                if (リーダークラス.縦書き == true)
                {
                    リーダークラス.Cursor = Cursors.PanEast;
                }
                else
                {
                    リーダークラス.Cursor = Cursors.PanNorth;
                }
            }
            else
            {
                リーダークラス.Cursor = Cursors.Default;
            }
        }
    }
}
