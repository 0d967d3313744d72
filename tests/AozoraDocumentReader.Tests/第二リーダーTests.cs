/*
 * Tests for the second reader. Its types have the same namespace and names as the first's, so the
 * extern alias 第二 picks its assembly. The tests cover Aozora notes such as ruby, return marks,
 * indents and emphasis dots. They also cover switching between vertical and horizontal text, the
 * track bar, the ruby toggle, the basic settings dialog, where settings files go, and behaviour
 * with no file open. Labels are read from the reader's page-drawing object rather than the form.
 */
extern alias 第二;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AozoraDocumentReader.Tests.画面操作;
using Reader = 第二::AozoraDocumentReader2005.Reader;

namespace AozoraDocumentReader.Tests
{
    /// <summary>
    /// 二つ目のリーダー（src/Reader2005BWin）の各操作
    /// </summary>
    public class 第二リーダーTests : リーダーテスト<Reader>
    {
        protected override List<Label> 文字ラベル(Reader リーダー, string 種類 = "ラベルリスト")
        {
            // This reader keeps its label lists in its ページ描画クラス object, so that object is fetched
            // first.
            return 表示ラベル(取得<object>(リーダー, "ページ描画クラス"), 種類);
        }

        protected override string 設定ファイル(Reader リーダー)
        {
            // The path comes from the reader's own method, since it is not beside the text.
            return (string)呼出(リーダー, "設定ファイル名取得");
        }

        /// <summary>
        /// Adds three menu toggles to the base changes. The override of 表示が戻ったこと expects all three
        /// flags to be off.
        /// </summary>
        protected override void 表示を変える(Reader リーダー)
        {
            base.表示を変える(リーダー);
            クリック(リーダー, "tsm縦書き");
            クリック(リーダー, "tsmルビ表示");
            クリック(リーダー, "tsmトラックバー");
        }

        protected override void 表示が戻ったこと(Reader リーダー)
        {
            base.表示が戻ったこと(リーダー);
            Assert.False(リーダー.縦書き);
            Assert.False(リーダー.ルビ有効);
            Assert.False(リーダー.トラックバー有効);
        }

        private static int 列文字数(Reader リーダー)
        {
            return 取得<int>(リーダー, "列文字数");
        }

        [Fact]
        public void 開くと青空文庫の注記を読んでルビ返り点字下げ傍点を表示する()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("前.txt"));
            int 列 = 列文字数(リーダー);
            // Each line tests one note: a one-line indent, ruby with a ｜ start, return marks, an
            // unclosed note, block indents with and without a wrap indent, emphasis, and a full
            // column followed by 。.
            string 本 = テキスト作成(接頭辞 + "注記.txt", new[]
            {
                "［＃３字下げ］第一章",
                "一番｜獰悪《どうあく》な種族",
                "学而時習［＃レ］之、不［＃二］亦説［＃一］乎",
                "未完［＃レ",
                "［＃ここから２字下げ］",
                new string('段', 列 - 2) + "。",
                "［＃ここで字下げ終わり］",
                "地",
                "［＃ここから１字下げ、折り返して３字下げ］",
                new string('折', 列),
                "［＃ここで字下げ終わり］",
                "天",
                "大事［＃「大事」に傍点］",
                new string('あ', 列) + "。い",
            }.Concat(異なる文字の段落(40, 10)).ToArray());

            開く(リーダー, 本);

            List<Label> 文字 = 文字ラベル(リーダー);
            List<Label> ルビ = 文字ラベル(リーダー, "ルビラベルリスト");
            List<Label> 返り点 = 文字ラベル(リーダー, "返り点ラベルリスト");
            int 文字差分 = 取得<int>(リーダー, "文字差分");
            int 上端 = 文字[0].Top;
            Label 獰 = 文字.First(l => l.Text == "獰");
            Assert.True(隣(ルビ.First(l => l.Text == "ど"), 獰) && ルビ.First(l => l.Text == "ど").Left > 獰.Left);
            // Marks come in text order: レ after 習, 二 after 不, 一 after 説.
            Assert.Equal(new[] { "レ", "二", "一" }, 返り点.Select(l => l.Text));
            Label 習 = 文字.First(l => l.Text == "習");
            // The レ mark hangs below 習. Its Left is less than that of the 一 in 一番 on the previous
            // line, so it stays in 習's column.
            Assert.True(返り点[0].Top > 習.Top && 返り点[0].Left >= 習.Left && 返り点[0].Left < 文字.First(l => l.Text == "一").Left);
            Assert.Equal(上端 + 3 * 文字差分, 文字.First(l => l.Text == "第").Top);
            Assert.Equal(上端 + 2 * 文字差分, 文字.First(l => l.Text == "段").Top);
            Assert.Equal(上端, 文字.First(l => l.Text == "地").Top);
            // An unclosed note is not parsed, so its text shows as it is.
            Assert.True(画面にある(リーダー, "完") && 画面にある(リーダー, "［"));
            List<Label> 折 = 文字.Where(l => l.Text == "折").ToList();
            Assert.Equal(上端 + 1 * 文字差分, 折[0].Top);
            // The first 折 starts one cell down. The next column of 折 to the left continues three
            // cells down.
            Assert.Equal(上端 + 3 * 文字差分, 折.First(l => l.Left < 折[0].Left).Top);
            Assert.Equal(上端, 文字.First(l => l.Text == "天").Top);
            // Emphasis dots are drawn as ruby labels, one per character of 大事, right of the text.
            Assert.Equal(2, ルビ.Count(l => l.Text == "ヽ" && l.Left > 文字.First(c => c.Text == "大").Left));
            Label 句点 = 文字.Last(l => l.Text == "。");
            Label い = 文字.First(l => l.Text == "い");
            // The column holds 列 あ plus the hanging 。.
            Assert.Equal(列 + 1, 文字.Count(l => l.Left == 句点.Left));
            Assert.True(い.Top == 上端 && い.Left < 句点.Left);
            Assert.Matches("^1/[2-9]", ページ(リーダー));
        }

        [Fact]
        public void 縦書きを外すと場所を保って横書きになり下半分で次ページ上半分で前ページ()
        {
            Reader リーダー = 三ページ目を開く(out string 先頭, out string 前の表示);

            クリック(リーダー, "tsm縦書き");

            List<Label> 文字 = 文字ラベル(リーダー);
            Assert.True(文字[1].Left > 文字[0].Left && 文字[1].Top == 文字[0].Top);
            Assert.True(画面にある(リーダー, 先頭));
            string 表示 = ページ(リーダー);
            // In horizontal text the lower half moves forward and the upper half moves back. The
            // cursor shows which way, and a forward click followed by a back click returns to the
            // same page.
            int 中央 = リーダー.ClientSize.Width / 2;
            int 下 = リーダー.ClientSize.Height * 3 / 4;
            int 上 = リーダー.ClientSize.Height / 4;
            マウス移動(リーダー, 中央, 下);
            Assert.Equal(Cursors.PanSouth, リーダー.Cursor);
            マウス移動(リーダー, 中央, 上);
            Assert.Equal(Cursors.PanNorth, リーダー.Cursor);
            画面クリック(リーダー, 中央, 下);
            Assert.NotEqual(表示, ページ(リーダー));
            画面クリック(リーダー, 中央, 上);
            Assert.Equal(表示, ページ(リーダー));
        }

        [Fact]
        public void トラックバーを動かすとページ番号を示し離すとそのページを描きクリックで動く()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("本.txt"));
            TrackBar 棒 = 取得<TrackBar>(リーダー, "tkbPage");
            string 先頭 = 先頭文字(リーダー);
            string 総数 = ページ(リーダー).Split('/')[1];

            // Setting Value does not raise Scroll, so OnScroll is called directly. Value 2 is page
            // 3, and the page text changes while the characters stay until OnMouseUp.
            棒.Value = 2;
            呼出(棒, "OnScroll", EventArgs.Empty);
            Assert.Equal("3/" + 総数, ページ(リーダー));
            Assert.Equal(先頭, 先頭文字(リーダー));
            呼出(棒, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.NotEqual(先頭, 先頭文字(リーダー));

            // Turning the page moves the bar too, so Value 3 shows 4/.
            次ページ(リーダー);
            Assert.Equal(3, 棒.Value);
            Assert.Equal("4/" + 総数, ページ(リーダー));

            int 列 = 列文字数(リーダー);
            // Hiding the bar gives more rows, so a column holds more characters than before.
            クリック(リーダー, "tsmトラックバー");
            Assert.False(棒.Visible);
            Assert.True(列文字数(リーダー) > 列);
            Assert.True(文字ラベル(リーダー).Count(l => l.Left == 文字ラベル(リーダー)[0].Left) > 列);
        }

        [Fact]
        public void ルビ表示を切り替えると場所を保ってルビを隠し又は示す()
        {
            Reader リーダー = 起動();
            開く(リーダー, テキスト作成(接頭辞 + "本.txt",
                異なる文字の段落(40, 30).Select(p => p.Substring(0, 10) + "《" + new string('る', 20) + "》" + p.Substring(10)).ToArray()));
            次ページ(リーダー);
            string 先頭 = 先頭文字(リーダー);
            string 表示 = ページ(リーダー);
            Assert.NotEmpty(文字ラベル(リーダー, "ルビラベルリスト"));

            クリック(リーダー, "tsmルビ表示");

            Assert.Empty(文字ラベル(リーダー, "ルビラベルリスト"));
            Assert.NotEqual(表示, ページ(リーダー));
            Assert.True(画面にある(リーダー, 先頭));
            先頭 = 先頭文字(リーダー);
            クリック(リーダー, "tsmルビ表示");
            Assert.NotEmpty(文字ラベル(リーダー, "ルビラベルリスト"));
            Assert.True(画面にある(リーダー, 先頭));
        }

        [Fact]
        public void 基本設定のOKで余白と間隔が変わりキャンセルでは変わらない()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("本.txt"));
            Label 最初 = 文字ラベル(リーダー)[0];
            Point 位置 = 最初.Location;
            // Returns a response that fills both margins and presses OK or Cancel.
            Action<Form> 値を入れる(DialogResult 結果) => f =>
            {
                取得<NumericUpDown>(f, "nud横マージン").Value = 80;
                取得<NumericUpDown>(f, "nud縦マージン").Value = 90;
                取得<Button>(f, 結果 == DialogResult.OK ? "btnOK" : "btnCancel").PerformClick();
            };

            // Cancel leaves the first character where it was.
            クリック(リーダー, "tsm基本設定", 値を入れる(DialogResult.Cancel));
            Assert.Equal(位置, 文字ラベル(リーダー)[0].Location);

            クリック(リーダー, "tsm基本設定", 値を入れる(DialogResult.OK));
            // OK moves the first character 60 left and 40 down. In vertical text lines start from
            // the right side, so the horizontal margin moves text leftward.
            Assert.Equal(位置.X - 60, 文字ラベル(リーダー)[0].Left);
            Assert.Equal(位置.Y + 40, 文字ラベル(リーダー)[0].Top);
        }

        [Fact]
        public void 本ごとの設定はテキストの横でなく起動フォルダの下に書く()
        {
            Reader リーダー = 起動();
            string 本 = 複数ページの本("本.txt");
            開く(リーダー, 本);

            リーダー.Close();

            Assert.False(File.Exists(Path.ChangeExtension(本, ".xml")));
            // The file is named with the book's base name under 設定フォルダ.
            Assert.True(File.Exists(Path.Combine(設定フォルダ, 接頭辞 + "本.xml")));
        }

        [Fact]
        public void ファイルがなければ表示設定の切り替えとクリックは何も描かない()
        {
            // No file is opened. Every toggle and page turn then reaches the early return for an
            // empty book, and lblPage keeps its designer text.
            Reader リーダー = 起動();

            クリック(リーダー, "tsmルビ表示");
            クリック(リーダー, "tsm縦書き");
            クリック(リーダー, "tsmトラックバー");
            次ページ(リーダー);

            Assert.Empty(文字ラベル(リーダー));
            Assert.Equal("lblPage", ページ(リーダー));
        }
    }
}
