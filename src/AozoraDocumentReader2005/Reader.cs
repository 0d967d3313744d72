/*
 * Reads a text file with inline ruby markup and shows it as vertical text, columns running right
 * to left, using one Label per character and per ruby character; clicking either half of the
 * window turns pages. ファイル入力 loads default and per-file XML settings, then parses each text line
 * into 源文字リスト and records paragraph starts in 段落. 初期処理 calls 整形処理 to rebuild 文字リスト, the line
 * starts in 行 and the page starts in ページ行番号リスト for the current size and fonts, then places pooled
 * labels for ページ位置. 設定保存 stores the page and fonts for each file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AozoraDocumentReader2005
{
    public partial class Reader : Form
    {
        /// <summary>
        /// 原文字情報
        /// </summary>
        private class 源文字セット
        {
            // 文字
            public char 文字;

            // ルビの配列
            public List<char> ルビ;

            // 文字リスト作成の時にマークがある行までのページ送りにするのに使う
            public bool マーク;
        }

        /// <summary>
        /// 文字情報
        /// </summary>
        private class 文字セット
        {
            // 文字
            public char 文字;

            // ルビの配列
            public List<char> ルビ;

            // ラベルと文字を紐付けることにより、ページを行き来する際にマークの行を表示することに利用
            public int? 源文字セット位置;
        }

        // 横マージン
        private int 横マージン;

        // 縦マージン
        private int 縦マージン;

        // 縦に行を配置する際に、文字幅に加えた幅
        private int 文字間;

        // 横に行を配置する際に、文字幅とルビ幅に加えた幅
        private int 行間;

        // ルビと文字の幅に加えた幅
        private int ルビ間;

        // 左側ルビの幅
        private int 左ルビ幅;

        // 左側ルビと文字の幅に加えた幅
        private int 左ルビ間;

        /// <summary>
        /// Usable width between the side margins; an 818-pixel client area with 横マージン 20 gives 778.
        /// </summary>
        private int 横有効幅
        {
            get
            {
                return (this.ClientSize.Width - 横マージン * 2);
            }
        }

        /// <summary>
        /// Usable height between the top and bottom margins; a 595-pixel client height with 縦マージン
        /// 50 gives 495.
        /// </summary>
        private int 縦有効幅
        {
            get
            {
                return (this.ClientSize.Height - 縦マージン * 2);
            }
        }

        // 表示開始横位置
        private int 横開始位置
        {
            // Columns are placed from the right edge inward, so the first column starts at the
            // right margin.
            get
            {
                return (this.ClientSize.Width - 横マージン);
            }
        }

        // 表示開始縦位置
        private int 縦開始位置
        {
            get
            {
                return (縦マージン);
            }
        }

        // ルビ出力用の種となるLavel横幅
        private int ルビ幅
        {
            // The ruby column width follows the autosized seed ruby label, so changing
            // lblSeedRubi.Font changes the whole layout.
            get
            {
                return this.lblSeedRubi.Width;
            }
        }

        // 一列の表示横差分
        private int 行差分
        {
            // Horizontal step from one column to the next; with a 34-pixel character, 行間 3 and a
            // 17-pixel ruby label this is 54.
            get
            {
                return (lblSeed.Width + 行間 + ルビ幅 + ルビ間 + 左ルビ幅 + 左ルビ間);
            }
        }

        // 一行の表示文字縦差分
        private int 文字差分
        {
            // Vertical step from one row to the next; with 文字間 0 it equals the seed label height.
            get
            {
                return (文字間 + lblSeed.Height);
            }
        }

        // 横に表示出来る文字の数
        private int 横文字数
        {
            // Columns per page, at least one even when the window is narrower than one column; 778
            // / 54 gives 14.
            get
            {
                return Math.Max(1, this.横有効幅 / this.行差分);
            }
        }

        // 縦に表示出来る文字の数
        private int 縦文字数
        {
            // Rows per column; 495 / 24 gives 20. With zero or less, 一段落整形処理 ends a line after
            // each character.
            get
            {
                return (this.縦有効幅 / this.文字差分);
            }
        }

        // ファイル名
        private string fileName = "";

        // 文字ラベル一覧
        private List<Label> ラベルリスト = new List<Label>();

        // ルビ文字ラベル一覧
        private List<Label> ルビラベルリスト = new List<Label>();

        // ページ分けのための行リスト
        private List<int> ページ行番号リスト = new List<int>();

        // 原文字の段落毎の最初の文字要素位置情報
        private List<int> 段落 = new List<int>();

        // 文字/ルビの行毎の最初の文字リスト要素位置情報
        private List<int> 行 = new List<int>();

        // 読み込んだファイルの設定
        private EverySettings fileSettings = new EverySettings();

        // 現在のページ数
        private int ページ位置 = 0;

        // 段落/行/文字の処理位置
        private int 段落位置 = 0;
        private int 行位置 = 0;

        // 原文字リスト
        private List<源文字セット> 源文字リスト = new List<源文字セット>();

        // 文字リスト
        private List<文字セット> 文字リスト = new List<文字セット>();

        // リサイズフラグ
        private bool resize = false;

        // 最大化、元に戻すを判別するための前回のウィンドウ状態
        private FormWindowState 前回ウィンドウ状態 = FormWindowState.Normal;

        /// <summary>
        /// Reopens the file remembered by Reader_FormClosed; ページ位置 is reset here but ファイル入力 may
        /// replace it with the page stored in that file's own XML. If loading fails, nothing is
        /// laid out.
        /// </summary>
        public Reader()
        {
            this.InitializeComponent();
            if (!string.IsNullOrEmpty(Properties.Settings.Default.CurrentFileName))
            {
                this.fileName = Properties.Settings.Default.CurrentFileName;
                this.ページ位置 = 0;
                if (ファイル入力())
                {
                    初期処理(false);
                }
            }
        }

        /// <summary>
        /// 文字確認(ひらがな)
        /// </summary>
        /// <param name="checkChar">検査対象文字</param>
        /// <returns>有効結果</returns>
        private bool かな(char checkChar)
        {
            // The set holds hiragana, katakana, 、 and 。, and the ruby markers ｜ and 》; the
            // backward scan in 一段落読み込み処理 stops at any of them, so a ruby base is the run of other
            // characters right before 《.
            foreach (char c in "｜》、。あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわゐゑをんぁぃぅぇぉっゃゅょゎがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヰヱヲンァィゥェォッャュョヮガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポ")
            {
                if (checkChar == c)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文字確認(ぶら下がり)
        /// </summary>
        /// <param name="検査文字">検査対象文字</param>
        /// <returns>有効結果</returns>
        private bool ぶら下がり文字(char 検査文字)
        {
            // Characters listed here may hang below the last row: 一段落整形処理 keeps such a character
            // on the line it follows, and 初期処理 draws it one row past 縦文字数.
            foreach (char c in "\u3001\u3002\u3041\u3043\u3045\u3047\u3049\u3063\u3083\u3085\u3087\u308e\u30a1\u30a3\u30a5\u30a7\u30a9\u30c3\u30e3\u30e5\u30e7\u30ee")
            {
                if (検査文字 == c)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文字確認(移動修正)
        /// </summary>
        /// <param name="検査文字">検査対象文字</param>
        /// <returns>有効結果</returns>
        private bool 位置修正文字(char 検査文字)
        {
            // Characters listed here are shifted half a character up and to the right after 初期処理
            // places them.
            foreach (char c in "\u3001\u3002")
            {
                if (検査文字 == c)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 一段落読み込み処理
        /// </summary>
        /// <param name="line">行</param>
        private void 一段落読み込み処理(string line)
        {
            // Appends one text line's characters to 源文字リスト; ｜ is dropped, and the text between 《
            // and 》 is not added as characters but shared out as ruby over the base characters
            // just appended.
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '《') // ルビ開始文字検査
                {
                    // point counts how many characters before 《 form the ruby base: the scan walks
                    // back until a character accepted by かな and excludes it. For 漢字を東京《とうきょう》 it
                    // stops at を, giving 2. With no such character it ends at i, and for 《 at
                    // index 0 or 1 it stays 1.
                    int point;
                    for (point = 1; point < i; point++)
                    {
                        if (かな(line[i - point]))
                        {
                            point--;
                            break;
                        }
                    }
                    int j;
                    // j becomes the ruby length, the distance to the closing 》; if none is found
                    // it ends at the line's remaining length, so the skip below moves i past the
                    // end and the rest of the line is dropped.
                    for (j = 0; j < line.Length - i - 1; j++)
                    {
                        if (line[i + 1 + j] == '》')
                        {
                            // Ruby is shared out from the first base character on, since
                            // 源文字リスト[Count - k] with k counting down is the k-th from last. Each
                            // takes (j + 1 - step) / k characters and the last takes the rest. For
                            // 東京 with とうきょう (j = 5), 東 gets 6 / 2 = 3, とうき, and 京 gets ょう. With
                            // three base characters and one ruby character, the first gets none
                            // and the second gets it.
                            int step = 0;
                            for (int k = point; k > 0; k--)
                            {
                                int points = 0;
                                for (int l = 0; l < (j + 1 - step) / k; l++)
                                {
                                    this.源文字リスト[this.源文字リスト.Count - k].ルビ.Add(line[(i + 1) + step + points]);
                                    points++;
                                    if (step + points == j)
                                    {
                                        break;
                                    }
                                }
                                step += points;
                                if (step == j)
                                {
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // Skips past 《 and the ruby text so i rests on 》, which the loop's increment
                    // then steps over.
                    i++;
                    i += j;
                }
                else if (c != '｜') // ルビ親文字指定記号以外は通常文字
                {
                    源文字セット 源文字 = new 源文字セット();
                    源文字.文字 = c;
                    源文字.ルビ = new List<char>();
                    源文字.マーク = false;
                    this.源文字リスト.Add(源文字);
                }
            }
        }

        /// <summary>
        /// 一段落ルビ処理
        /// </summary>
        /// <param name="段落位置">段落位置</param>
        private void 一段落ルビ処理(ref int 段落位置)
        {
            // Works from 段落位置, the first 文字リスト entry of the paragraph just copied, to the end of
            // the list, then sets 段落位置 to the list's new length, where the next paragraph will
            // start. Ruby longer than fits beside one row is moved onto full-width space entries
            // inserted after the character.
            int i = 段落位置;
            while (i < this.文字リスト.Count)
            {
                文字セット 対象文字 = this.文字リスト[i];
                // How many ruby labels fit beside one row; a 24-pixel row and an 11-pixel ruby
                // label give 2.
                int ルビ有効長さ = this.文字差分 / this.lblSeedRubi.Height;
                int 空文字配置 = 0;
                // Ruby beyond the first ルビ有効長さ characters goes, ルビ有効長さ at a time, to new space
                // entries with no source index. With a limit of 2 and five ruby characters, j = 2
                // inserts a space taking the 3rd and 4th, and j = 4 inserts another taking the
                // 5th.
                for (int j = ルビ有効長さ; j < 対象文字.ルビ.Count; j++)
                {
                    if (j % ルビ有効長さ == 0)
                    {
                        空文字配置++;
                        文字セット 文字セット = new 文字セット();
                        文字セット.文字 = '\u3000';
                        文字セット.ルビ = new List<char>();
                        文字セット.源文字セット位置 = null;
                        this.文字リスト.Insert(i + 空文字配置, 文字セット);
                    }
                    this.文字リスト[i + 空文字配置].ルビ.Add(対象文字.ルビ[j]);
                }
                // Then cuts the character's own ruby back to ルビ有効長さ by removing the entry at that
                // index once per surplus character.
                int 処理回数 = 0;
                int 文字数 = this.文字リスト[i].ルビ.Count;
                for (int j = 0; j < 文字数; j++)
                {
                    if (処理回数 < ルビ有効長さ)
                    {
                        処理回数++;
                    }
                    else
                    {
                        this.文字リスト[i].ルビ.RemoveAt(処理回数);
                    }
                }
                // Skips the inserted spaces, whose ruby is already within the limit, so they are
                // not processed again.
                i += 空文字配置;
                i++;
            }
            段落位置 = i;
        }

        /// <summary>
        /// 一段落整形処理
        /// </summary>
        /// <param name="処理開始位置">処理開始位置</param>
        private void 一段落整形処理(int 処理開始位置)
        {
            // Splits the paragraph starting at 処理開始位置 into lines of 縦文字数 entries, adding each
            // line's first 文字リスト index to 行. Every paragraph starts a new line, and an empty
            // paragraph adds no line at all.
            int j = 0;
            for (int i = 処理開始位置; i < this.文字リスト.Count; i++)
            {
                if (j == 0)
                {
                    this.行.Add(i);
                }
                j++;
                if (this.縦文字数 <= j)
                {
                    // When a line is full and the next entry is a ぶら下がり文字, that entry is skipped
                    // so it stays on this line, which then holds 縦文字数 + 1 entries.
                    if (i + 1 < this.文字リスト.Count && ぶら下がり文字(this.文字リスト[i + 1].文字))
                    {
                        i++;
                    }
                    j = 0;
                }
            }
        }

        /// <summary>
        /// ページ処理
        /// </summary>
        private void ページ処理()
        {
            for (int i = 0; i < this.行.Count; i++)
            {
                if (i % this.横文字数 == 0)
                {
                    this.ページ行番号リスト.Add(i);
                }
            }
        }

        /// <summary>
        /// ファイル入力
        /// </summary>
        /// <returns>有効結果</returns>
        private bool ファイル入力()
        {
            // Settings are loaded first, then the text; any exception in either phase is shown in
            // a warning box and returns false, so callers skip layout. The XML beside the
            // executable is read first and sets デフォルトフォント設定, then the XML named after the text
            // file overrides it.
            try
            {
                string path = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
                if (File.Exists(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(EverySettings));
                    using (FileStream fileStream = new FileStream(path, FileMode.Open))
                    {
                        this.fileSettings = (EverySettings)serializer.Deserialize(fileStream);
                    }
                    // The default XML carries no reading position, so the page restarts at 0.
                    this.ページ位置 = 0;
                    lblSeed.Font = new Font(this.fileSettings.LblFontName, this.fileSettings.LblFontSize, this.fileSettings.LblFontStyle);
                    lblSeedRubi.Font = new Font(this.fileSettings.LblRubiFontName, this.fileSettings.LblRubiFontSize, this.fileSettings.LblRubiFontStyle);
                    // 設定保存 compares the seed fonts against these objects to decide whether a file
                    // keeps its own fonts.
                    デフォルトフォント設定 = lblSeed.Font;
                    デフォルトルビフォント設定 = lblSeedRubi.Font;
                }
                // Per-file settings sit next to the text with the same name and an .xml extension,
                // so novel.txt uses novel.xml.
                path = Path.Combine(Path.GetDirectoryName(this.fileName), Path.GetFileNameWithoutExtension(fileName) + ".xml");
                if (File.Exists(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(EverySettings));
                    using (FileStream fileStream = new FileStream(path, FileMode.Open))
                    {
                        this.fileSettings = (EverySettings)serializer.Deserialize(fileStream);
                    }
                    // The saved page may lie past the last page for the current window;
                    // 初期処理(false) clamps it.
                    this.ページ位置 = this.fileSettings.Page;
                    // Fonts come from the per-file XML only when that file was saved with fonts
                    // differing from the defaults.
                    if (this.fileSettings.LblFontOriginal)
                    {
                        lblSeed.Font = new Font(this.fileSettings.LblFontName, this.fileSettings.LblFontSize, this.fileSettings.LblFontStyle);
                    }
                    if (this.fileSettings.LblRubiFontOriginal)
                    {
                        lblSeedRubi.Font = new Font(this.fileSettings.LblRubiFontName, this.fileSettings.LblRubiFontSize, this.fileSettings.LblRubiFontStyle);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "設定ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // 段落 holds start indices into 源文字リスト, so the two are cleared together before
            // reparsing.
            源文字リスト.Clear();
            段落.Clear();
            try
            {
                // UTF-8 として読めないテキストは Shift_JIS として読む
                byte[] bytes = File.ReadAllBytes(fileName);
                // Decoding errors show up as U+FFFD in the decoded string, which is the test used;
                // a UTF-8 file that itself contains U+FFFD is also read as Shift_JIS.
                Encoding encoding = Encoding.UTF8.GetString(bytes).IndexOf('\uFFFD') < 0 ? Encoding.UTF8 : Encoding.GetEncoding("shift_jis");
                using (StreamReader reader = new StreamReader(new MemoryStream(bytes), encoding))
                {
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        // Each text line is one paragraph; its start is recorded before parsing,
                        // so an empty line leaves two equal entries in 段落.
                        段落.Add(源文字リスト.Count);
                        一段落読み込み処理(line);
                        line = reader.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 一段落の文字列のコピー処理
        /// </summary>
        /// <param name="段落ポイント">処理段落ポイント</param>
        private void 一段落コピー処理(int 段落ポイント)
        {
            // Copies one paragraph from 源文字リスト onto the end of 文字リスト, stopping at the next
            // paragraph's start or, for the last paragraph, at the end of the list. The ruby is
            // copied element by element so 一段落ルビ処理 can split and trim it without changing the
            // source.
            int startPoint = 段落[段落ポイント];
            int endPoint;
            if (段落ポイント >= (段落.Count - 1))
            {
                endPoint = (源文字リスト.Count);
            }
            else
            {
                endPoint = 段落[段落ポイント + 1];
            }
            for (int i = startPoint; i < endPoint; i++)
            {
                文字セット 文字セット = new 文字セット();
                文字セット.文字 = 源文字リスト[i].文字;
                文字セット.ルビ = new List<char>();
                for (int j = 0; j < 源文字リスト[i].ルビ.Count; j++)
                {
                    文字セット.ルビ.Add(源文字リスト[i].ルビ[j]);
                }
                // This back reference lets 初期処理 and マーク位置検索 map displayed entries to source
                // characters across re-layouts.
                文字セット.源文字セット位置 = i;
                文字リスト.Add(文字セット);
            }
        }

        /// <summary>
        /// 整形処理
        /// </summary>
        private void 整形処理()
        {
            // Rebuilds all derived lists for the current fonts and window. Per paragraph the order
            // matters: the copy appends entries, ruby handling inserts spaces and advances 段落位置
            // past them, and only then are lines split from the start saved in 処理開始位置. Pages are
            // computed once all lines exist.
            文字リスト.Clear();
            ページ行番号リスト.Clear();
            行.Clear();
            段落位置 = 0;

            for (int i = 0; i < 段落.Count; i++)
            {
                int 処理開始位置 = 段落位置;
                一段落コピー処理(i);
                一段落ルビ処理(ref 段落位置);
                一段落整形処理(処理開始位置);
            }
            ページ処理();
        }

        /// <summary>
        /// 文字列ポイントをページポイントに変換
        /// </summary>
        /// <returns>ページポイント</returns>
        private int マーク位置検索()
        {
            // Walks 文字リスト while tracking the page: when i reaches the first entry of the next
            // page's first line, the page number advances. Returns the page of the first entry
            // whose source character is marked, or 0 when none is.
            int ページ番号 = 0;
            for (int i = 0; i < this.文字リスト.Count; i++)
            {
                if (ページ番号 < (this.ページ行番号リスト.Count - 1) && this.行[this.ページ行番号リスト[ページ番号 + 1]] <= i)
                {
                    ページ番号++;
                }
                if (this.文字リスト[i].源文字セット位置.HasValue)
                {
                    if (this.源文字リスト[this.文字リスト[i].源文字セット位置.Value].マーク)
                    {
                        return ページ番号;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="ページ位置保持">ページ位置保持</param>
        private void 初期処理(bool ページ位置保持)
        {
            // With nothing loaded, such as a resize before any file is opened, there is nothing to
            // lay out.
            if (this.源文字リスト.Count == 0)
            {
                return;
            }
            // Spacing is reset on every call; only the fonts and window size vary between layouts.
            横マージン = 20;
            縦マージン = 50;
            文字間 = 0;
            行間 = 3;
            ルビ間 = 0;

            // To keep the reading place, the first entry on the current page that has a source
            // index (inserted ruby spaces have none) is marked in 源文字リスト, the text is re-split,
            // and the page now holding that character becomes current. This reads the previous
            // layout's lists, so it must run before 整形処理 rebuilds them; the mark is cleared
            // afterwards so later searches are not misled.
            if (ページ位置保持)
            {
                int j = 0;
                while (!this.文字リスト[this.行[this.ページ行番号リスト[this.ページ位置]] + j].源文字セット位置.HasValue)
                {
                    j++;
                }
                int point = this.文字リスト[this.行[this.ページ行番号リスト[this.ページ位置]] + j].源文字セット位置.Value;
                this.源文字リスト[point].マーク = true;
                整形処理();
                this.ページ位置 = マーク位置検索();
                this.源文字リスト[point].マーク = false;
            }
            else
            {
                整形処理();
                // Clamps a saved or kept page to the last page: index 40 becomes 29 when only 30
                // pages exist. A non-empty source list always yields at least one page, so the
                // result is not negative.
                this.ページ位置 = Math.Min(this.ページ位置, this.ページ行番号リスト.Count - 1);
            }
            // Double buffering cuts flicker while many labels move at once.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.フォント設定 = this.lblSeed.Font;
            this.ルビフォント設定 = this.lblSeedRubi.Font;

            // The two counters index the label pools; labels are reused in order and new ones are
            // created only when a pool runs out, so each pool grows to the largest page shown so
            // far.
            int 文字位置 = 0;
            int ラベルポイント = 0;
            int ルビラベルポイント = 0;

            // i is the column, 0 being rightmost, and j the row; a column shows one line from 行,
            // stopping at the next line's start or at the end of 文字リスト.
            for (int i = 0; i < this.横文字数; i++)
            {
                int 行番号 = this.ページ行番号リスト[this.ページ位置] + i;
                if (this.行.Count <= 行番号)
                {
                    break;
                }
                int 次行位置 = (行番号 + 1 < this.行.Count) ? this.行[行番号 + 1] : this.文字リスト.Count;
                for (int j = 0; j < this.縦文字数; j++)
                {
                    文字位置 = this.行[行番号] + j;
                    if (次行位置 <= 文字位置)
                    {
                        break;
                    }
                    文字セット 文字セット = this.文字リスト[文字位置];

                    Label 文字ラベル;
                    if (ラベルリスト.Count > ラベルポイント)
                    {
                        文字ラベル = ラベルリスト[ラベルポイント];
                    }
                    else
                    {
                        文字ラベル = new Label();
                    }
                    文字ラベル.Font = this.フォント設定;
                    文字ラベル.Text = 文字セット.文字.ToString();
                    // The character sits left of its ruby column: with a right edge of 798, ruby
                    // width 17 and character width 34, column 0 is at 747 and column 1 at 693.
                    文字ラベル.Left = this.横開始位置 - i * this.行差分 - this.ルビ幅 - this.ルビ間 - this.lblSeed.Width;
                    文字ラベル.Top = this.縦開始位置 + j * this.文字差分;
                    文字ラベル.AutoSize = true;
                    文字ラベル.Parent = this.lblSeed.Parent;
                    文字ラベル.BackColor = Color.Transparent;
                    文字ラベル.Visible = true;
                    // Removing before adding keeps a reused label from getting the handler twice.
                    文字ラベル.MouseDown -= this.lbl_MouseDown;
                    文字ラベル.MouseDown += this.lbl_MouseDown;
                    文字ラベル.MouseMove -= this.lbl_MouseMove;
                    文字ラベル.MouseMove += this.lbl_MouseMove;

                    if (文字セット.ルビ != null)
                    {
                        int ルビ番号 = 0, rubiLabelRatio = 0;
                        foreach (char c in 文字セット.ルビ)
                        {
                            Label ルビラベル;
                            if (ルビラベルリスト.Count > ルビラベルポイント)
                            {
                                ルビラベル = ルビラベルリスト[ルビラベルポイント];
                            }
                            else
                            {
                                ルビラベル = new Label();
                            }
                            ルビラベル.Font = this.ルビフォント設定;
                            ルビラベル.Text = c.ToString();
                            ルビラベル.Left = this.横開始位置 - i * this.行差分 - this.ルビ幅;
                            // A single ruby character is centred on the character label.
                            if (文字セット.ルビ.Count == 1)
                            {
                                ルビラベル.Top = 文字ラベル.Top + 文字ラベル.Height / 2 - this.lblSeedRubi.Height / 2;
                            }
                            else
                            {
                                if (ルビ番号 == 0)
                                {
                                    // rubiLabelRatio counts the whole rows the stacked ruby
                                    // overflows; with 24-pixel rows, 11-pixel ruby labels and two
                                    // characters it is 22 / 24 = 0, so they are spaced over one
                                    // row at offsets 0 and 12.
                                    rubiLabelRatio = this.lblSeedRubi.Height * 文字セット.ルビ.Count / 文字差分;
                                }
                                ルビラベル.Top = 縦開始位置 + j * 文字差分 - 文字間 / 2 + ルビ番号 * 文字差分 * (rubiLabelRatio + 1) / 文字セット.ルビ.Count;
                            }
                            ルビラベル.AutoSize = true;
                            ルビラベル.Parent = this.lblSeedRubi.Parent;
                            ルビラベル.BackColor = Color.Transparent;
                            ルビラベル.BringToFront();
                            ルビラベル.Visible = true;
                            ルビラベル.MouseDown -= this.lbl_MouseDown;
                            ルビラベル.MouseDown += this.lbl_MouseDown;
                            ルビラベル.MouseMove -= this.lbl_MouseMove;
                            ルビラベル.MouseMove += this.lbl_MouseMove;

                            // Only newly created labels are added; a reused one is already in the
                            // pool.
                            if (ルビラベルポイント >= ルビラベルリスト.Count)
                            {
                                ルビラベルリスト.Add(ルビラベル);
                            }
                            ルビラベルポイント++;
                            ルビ番号++;
                        }
                    }
                    if (ラベルポイント >= ラベルリスト.Count)
                    {
                        ラベルリスト.Add(文字ラベル);
                    }
                    ラベルポイント++;

                    // After the last row, a following ぶら下がり文字 is drawn one row lower, matching the
                    // extra entry 一段落整形処理 left on this line; 文字位置 is advanced so the check below
                    // applies to it. No ruby is drawn for that character.
                    if (j == this.縦文字数 - 1 && 文字位置 + 1 < this.文字リスト.Count)
                    {
                        文字セット 次文字 = 文字リスト[文字位置 + 1];
                        if (ぶら下がり文字(次文字.文字))
                        {
                            文字位置++;
                            if (ラベルリスト.Count > ラベルポイント)
                            {
                                文字ラベル = ラベルリスト[ラベルポイント];
                            }
                            else
                            {
                                文字ラベル = new Label();
                            }
                            文字ラベル.Font = this.フォント設定;
                            文字ラベル.Text = 次文字.文字.ToString();
                            文字ラベル.Left = this.横開始位置 - i * this.行差分 - this.ルビ幅 - this.ルビ間 - this.lblSeed.Width;
                            文字ラベル.Top = this.縦開始位置 + (j + 1) * this.文字差分;
                            文字ラベル.AutoSize = true;
                            文字ラベル.Parent = this.lblSeed.Parent;
                            文字ラベル.BackColor = Color.Transparent;
                            文字ラベル.Visible = true;
                            文字ラベル.MouseDown -= this.lbl_MouseDown;
                            文字ラベル.MouseDown += this.lbl_MouseDown;
                            文字ラベル.MouseMove -= this.lbl_MouseMove;
                            文字ラベル.MouseMove += this.lbl_MouseMove;

                            if (ラベルポイント >= ラベルリスト.Count)
                            {
                                ラベルリスト.Add(文字ラベル);
                            }
                            ラベルポイント++;
                        }
                    }
                    // Uses the label just placed, which is the hanging one if one was added, moves
                    // it half a character up and right, and sends it behind the other labels.
                    if (位置修正文字(文字リスト[文字位置].文字))
                    {
                        Label targetLabel = ラベルリスト[ラベルポイント - 1];
                        targetLabel.Top = targetLabel.Top - this.lblSeed.Height / 2;
                        targetLabel.Left = targetLabel.Left + this.lblSeed.Width / 2;
                        targetLabel.SendToBack();
                    }
                }
            }

            // 余り非表示処理
            for (int i = ラベルポイント; i < ラベルリスト.Count; i++)
            {
                // Pool labels beyond this page are kept for reuse but hidden.
                ラベルリスト[i].Visible = false;
            }
            for (int i = ルビラベルポイント; i < ルビラベルリスト.Count; i++)
            {
                ルビラベルリスト[i].Visible = false;
            }

            // Shows the 1-based page and the page count, such as 3/30.
            this.lblPage.Text = (this.ページ位置 + 1).ToString() + "/" + this.ページ行番号リスト.Count.ToString();
        }

        /// <summary>
        /// ラベルクリア
        /// </summary>
        private void ラベルクリア()
        {
            foreach (Label label in ラベルリスト)
            {
                label.Dispose();
            }
            foreach (Label label in ルビラベルリスト)
            {
                label.Dispose();
            }
        }

        /// <summary>
        /// フォント設定パブリック変数
        /// </summary>
        private Font フォント設定;

        /// <summary>
        /// ルビフォント設定パブリック変数
        /// </summary>
        private Font ルビフォント設定;

        /// <summary>
        /// Set from the default XML or by tsm設定適用. 設定保存 treats a file's fonts as its own whenever
        /// the seed fonts are not these same objects; while they are still null, any font counts as
        /// the file's own.
        /// </summary>
        private Font デフォルトフォント設定;
        private Font デフォルトルビフォント設定;

        /// <summary>
        /// フォントメニュークリック
        /// </summary>
        private void tsm本文_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current body font; on OK the layout is rebuilt keeping the
            // reading place.
            fdgFont.Font = this.lblSeed.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                this.lblSeed.Font = fdgFont.Font;
                初期処理(true);
            }
        }

        /// <summary>
        /// ルビフォントメニュークリック
        /// </summary>
        private void tsmルビ_Click(object sender, EventArgs e)
        {
            fdgFont.Font = this.lblSeedRubi.Font;
            if (fdgFont.ShowDialog() == DialogResult.OK)
            {
                // A ruby font at least as large as the body font is refused and the layout stays
                // unchanged.
                if (fdgFont.Font.Size >= this.lblSeed.Font.Size)
                {
                    MessageBox.Show("本文より大きなフォントは指定出来ません。", "フォント", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.lblSeedRubi.Font = fdgFont.Font;
                    初期処理(true);
                }
            }
        }

        /// <summary>
        /// リサイズ終了の処理
        /// </summary>
        private void Reader_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd also follows a plain move, so the flag set by Reader_Resize limits
            // re-layout to real size changes.
            if (this.resize)
            {
                初期処理(true);
            }
            this.resize = false;
        }

        /// <summary>
        /// リサイズ時（最大化、元に戻すはリサイズ終了が来ないのでここで組み直す）
        /// </summary>
        private void Reader_Resize(object sender, EventArgs e)
        {
            this.resize = true;
            // Minimizing neither re-lays out nor updates 前回ウィンドウ状態, so restoring from minimized
            // back to the earlier state does not re-lay out either.
            if (this.WindowState != FormWindowState.Minimized && this.WindowState != this.前回ウィンドウ状態)
            {
                this.前回ウィンドウ状態 = this.WindowState;
                Reader_ResizeEnd(sender, e);
            }
        }

        /// <summary>
        /// 開くメニュークリック
        /// </summary>
        private void tsm開く_Click(object sender, EventArgs e)
        {
            // The current file's page and fonts are saved before switching, even if the dialog is
            // then cancelled.
            設定保存();
            if (odgOpen.ShowDialog() == DialogResult.OK)
            {
                this.fileName = odgOpen.FileName;
                // Starts at page 0 unless the new file's XML restores a page.
                this.ページ位置 = 0;
                if (ファイル入力())
                {
                    初期処理(false);
                }
            }
        }

        /// <summary>
        /// ページ送り処理
        /// </summary>
        private void ページ送り(int 横位置, int 縦位置)
        {
            // Only clicks in the band between the top and bottom margins turn pages. The left half
            // goes forward and the right half back, matching the right-to-left column order; at
            // either end nothing is rebuilt.
            if (縦マージン <= 縦位置 && 縦位置 <= ClientSize.Height - 縦マージン)
            {
                if (横位置 < ClientSize.Width / 2)
                {
                    if (ページ位置 < ページ行番号リスト.Count - 1)
                    {
                        ページ位置++;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (ページ位置 > 0)
                    {
                        ページ位置--;
                    }
                    else
                    {
                        return;
                    }
                }
                // Each page turn re-splits the text with ページ位置保持 false, so the new index is used
                // directly.
                初期処理(false);
            }
        }

        /// <summary>
        /// フォーム　マウスダウン
        /// </summary>
        private void Reader_MouseDown(object sender, MouseEventArgs e)
        {
            ページ送り(e.X, e.Y);
        }

        /// <summary>
        /// ラベル　マウスダウン
        /// </summary>
        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            // Label events give coordinates relative to the label; adding its Left and Top turns
            // them into form client coordinates, since the labels are parented to the form.
            int x = ((Label)sender).Left + e.X;
            int y = ((Label)sender).Top + e.Y;
            ページ送り(x, y);
        }

        /// <summary>
        /// ページ送りカーソル処理
        /// </summary>
        private void ページ送りカーソル(int 横位置, int 縦位置)
        {
            // Mirrors ページ送り: a pan cursor where a click would turn the page and the default cursor
            // where it would not; outside the band the cursor is left as it was.
            if (縦マージン <= 縦位置 && 縦位置 <= ClientSize.Height - 縦マージン)
            {
                if (横位置 < ClientSize.Width / 2)
                {
                    if (ページ位置 < ページ行番号リスト.Count - 1)
                    {
                        this.Cursor = Cursors.PanWest;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    if (ページ位置 > 0)
                    {
                        this.Cursor = Cursors.PanEast;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// フォーム　マウスムーブ
        /// </summary>
        private void Reader_MouseMove(object sender, MouseEventArgs e)
        {
            ページ送りカーソル(e.X, e.Y);
        }

        /// <summary>
        /// ラベル　マウスムーブ
        /// </summary>
        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            int x = ((Label)sender).Left + e.X;
            int y = ((Label)sender).Top + e.Y;
            ページ送りカーソル(x, y);
        }

        /// <summary>
        /// Overwrites the XML beside the current text with ページ位置 and both seed fonts, and does
        /// nothing when no file has been opened. Each Original flag is true when that font is not
        /// the default object, and ファイル入力 applies stored fonts only then.
        /// </summary>
        private void 設定保存()
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string path = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".xml");
                fileSettings.Page = ページ位置;
                fileSettings.LblFontOriginal = デフォルトフォント設定 != lblSeed.Font;
                fileSettings.LblFontName = lblSeed.Font.Name;
                fileSettings.LblFontSize = lblSeed.Font.Size;
                fileSettings.LblFontStyle = lblSeed.Font.Style;
                fileSettings.LblRubiFontOriginal = デフォルトルビフォント設定 != lblSeedRubi.Font;
                fileSettings.LblRubiFontName = lblSeedRubi.Font.Name;
                fileSettings.LblRubiFontSize = lblSeedRubi.Font.Size;
                fileSettings.LblRubiFontStyle = lblSeedRubi.Font.Style;
                XmlSerializer serializer = new XmlSerializer(typeof(EverySettings));
                FileStream stream = new FileStream(path, FileMode.Create);
                serializer.Serialize(stream, this.fileSettings);
                stream.Close();
            }
        }

        /// <summary>
        /// フォーム　クローズ
        /// </summary>
        private void Reader_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Remembering the file name lets the constructor reopen it on the next start.
            Properties.Settings.Default.CurrentFileName = fileName;
            Properties.Settings.Default.Save();
            設定保存();
        }

        private void tsm設定適用_Click(object sender, EventArgs e)
        {
            // Writes the current fonts as the defaults beside the executable, with page 0 and both
            // Original flags set, but only while a file is open. The new defaults also become the
            // comparison objects, so files saved afterwards with these fonts record them as not
            // their own.
            string path = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
            if (!string.IsNullOrEmpty(fileName))
            {
                fileSettings.Page = 0;
                fileSettings.LblFontOriginal = true;
                fileSettings.LblFontName = lblSeed.Font.Name;
                fileSettings.LblFontSize = lblSeed.Font.Size;
                fileSettings.LblFontStyle = lblSeed.Font.Style;
                fileSettings.LblRubiFontOriginal = true;
                fileSettings.LblRubiFontName = lblSeedRubi.Font.Name;
                fileSettings.LblRubiFontSize = lblSeedRubi.Font.Size;
                fileSettings.LblRubiFontStyle = lblSeedRubi.Font.Style;
                XmlSerializer serializer = new XmlSerializer(typeof(EverySettings));
                FileStream stream = new FileStream(path, FileMode.Create);
                serializer.Serialize(stream, this.fileSettings);
                stream.Close();

                デフォルトフォント設定 = lblSeed.Font;
                デフォルトルビフォント設定 = lblSeedRubi.Font;
            }
        }

    }
}
