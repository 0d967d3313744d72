using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AozoraDocumentReader.Tests.画面操作;
using Reader = AozoraDocumentReader2005.Reader;

namespace AozoraDocumentReader.Tests
{
    /// <summary>
    /// 最初のリーダー（001_AozoraDocumentReader2005）の各操作
    /// </summary>
    public class 第一リーダーTests : IDisposable
    {
        private readonly string 接頭辞 = Guid.NewGuid().ToString("N");
        private readonly string デフォルト設定 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
        private readonly List<Reader> 画面 = new List<Reader>();

        private Reader 起動(string 前回ファイル = "", params Action<Form>[] 応答)
        {
            前回のファイル(typeof(Reader), 前回ファイル);
            Reader リーダー = null;
            ダイアログ越し(() => リーダー = new Reader(), 応答);
            画面.Add(リーダー);
            リーダー.Show();
            Application.DoEvents();
            return リーダー;
        }

        private string 複数ページの本(string 名前)
        {
            return テキスト作成(接頭辞 + 名前, 異なる文字の段落(40, 30));
        }

        private Reader 三ページ目を開く(out string 先頭, out string 前の表示)
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("本.txt"));
            次ページ(リーダー);
            次ページ(リーダー);
            先頭 = 先頭文字(リーダー);
            前の表示 = ページ(リーダー);
            return リーダー;
        }

        private static string ページ(Reader リーダー)
        {
            return 取得<Label>(リーダー, "lblPage").Text;
        }

        private static string 先頭文字(Reader リーダー)
        {
            return 表示ラベル(リーダー, "ラベルリスト")[0].Text;
        }

        private static bool 画面にある(Reader リーダー, string 文字)
        {
            return 表示ラベル(リーダー, "ラベルリスト").Any(l => l.Text == 文字);
        }

        private static bool 隣(Label ルビ, Label 文字)
        {
            return 文字.Top <= ルビ.Top && ルビ.Top < 文字.Top + 文字.Height;
        }

        private static void 次ページ(Reader リーダー)
        {
            画面クリック(リーダー, 10, リーダー.ClientSize.Height / 2);
        }

        public void Dispose()
        {
            foreach (Reader リーダー in 画面)
            {
                リーダー.Dispose();
            }
            File.Delete(デフォルト設定);
            foreach (string ファイル in Directory.GetFiles(フォルダ, 接頭辞 + "*"))
            {
                File.Delete(ファイル);
            }
        }

        [Fact]
        public void 起動すると前回のファイルを保存したページで開く()
        {
            string 本 = 複数ページの本("本.txt");
            Reader 前回 = 起動();
            開く(前回, 本);
            次ページ(前回);
            string 表示 = ページ(前回);
            前回.Close();

            Reader リーダー = 起動(本);

            Assert.StartsWith("2/", 表示);
            Assert.Equal(表示, ページ(リーダー));
        }

        [Fact]
        public void 前回のファイルが読めなければ知らせて空の画面で始まる()
        {
            List<string> 見出し = new List<string>();

            Reader リーダー = 起動(Path.Combine(フォルダ, 接頭辞 + "ない.txt"), 見出しを記録(見出し));

            Assert.Equal(new[] { "ファイル読み込みエラー" }, 見出し);
            Assert.Empty(表示ラベル(リーダー, "ラベルリスト"));
        }

        [Fact]
        public void 開くとルビ付きで右の列から縦に並べぶら下がりを列に残す()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("前.txt"));
            int 縦文字数 = 取得<int>(リーダー, "縦文字数");
            string 本 = テキスト作成(接頭辞 + "猫.txt",
                new[] { "吾輩《わがはい》は猫である。", "一番｜獰悪《どうあく》な種族", new string('あ', 縦文字数) + "。い" }
                .Concat(異なる文字の段落(40, 10)).ToArray());

            開く(リーダー, 本);

            List<Label> 文字 = 表示ラベル(リーダー, "ラベルリスト");
            List<Label> ルビ = 表示ラベル(リーダー, "ルビラベルリスト");
            Label 吾 = 文字.First(l => l.Text == "吾");
            Label 獰 = 文字.First(l => l.Text == "獰");
            Assert.True(ルビ.First(l => l.Text == "わ").Left > 吾.Left);
            Assert.True(隣(ルビ.First(l => l.Text == "わ"), 吾));
            Assert.True(隣(ルビ.First(l => l.Text == "は"), 文字.First(l => l.Text == "輩")));
            Assert.True(隣(ルビ.First(l => l.Text == "ど"), 獰) && ルビ.First(l => l.Text == "ど").Left > 獰.Left);
            Assert.True(文字.First(l => l.Text == "一").Left < 吾.Left);
            Label 句点 = 文字.Last(l => l.Text == "。");
            Label 最後のあ = 文字[文字.IndexOf(句点) - 1];
            Label い = 文字.First(l => l.Text == "い");
            Assert.Equal(縦文字数, 文字.Count(l => l.Text == "あ" && l.Left == 最後のあ.Left));
            Assert.True(句点.Top > 最後のあ.Top && 句点.Left >= 最後のあ.Left);
            Assert.True(い.Top == 吾.Top && い.Left < 最後のあ.Left);
            Assert.Matches("^1/[2-9]", ページ(リーダー));
        }

        [Fact]
        public void 開いたファイルの設定が読めなければ知らせて元の本を表示し続ける()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("本.txt"));
            string 先頭 = 先頭文字(リーダー);
            string 壊れた本 = 複数ページの本("壊れた.txt");
            File.WriteAllText(Path.Combine(フォルダ, 接頭辞 + "壊れた.xml"), "<EverySettings>");
            List<string> 見出し = new List<string>();

            開く(リーダー, 壊れた本, 見出しを記録(見出し));

            Assert.Equal(new[] { "設定ファイル読み込みエラー" }, 見出し);
            Assert.Equal(先頭, 先頭文字(リーダー));
        }

        [Fact]
        public void 左半分のクリックで次ページ右半分で前ページ両端では動かない()
        {
            Reader リーダー = 起動();
            開く(リーダー, テキスト作成(接頭辞 + "本.txt", 異なる文字の段落(60, 30)));
            int 中央 = リーダー.ClientSize.Height / 2;
            int 右 = リーダー.ClientSize.Width - 10;
            string 総数 = ページ(リーダー).Split('/')[1];

            画面クリック(リーダー, 右, 中央);
            Assert.Equal("1/" + 総数, ページ(リーダー));
            呼出(リーダー, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 右, 中央, 0));
            Assert.Equal(Cursors.Default, リーダー.Cursor);
            呼出(リーダー, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 中央, 0));
            Assert.Equal(Cursors.PanWest, リーダー.Cursor);

            次ページ(リーダー);
            Assert.Equal("2/" + 総数, ページ(リーダー));
            呼出(リーダー, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 右, 中央, 0));
            Assert.Equal(Cursors.PanEast, リーダー.Cursor);
            画面クリック(リーダー, 右, 中央);
            Assert.Equal("1/" + 総数, ページ(リーダー));

            for (int i = 0; i <= int.Parse(総数); i++)
            {
                次ページ(リーダー);
            }
            Assert.Equal(総数 + "/" + 総数, ページ(リーダー));
        }

        [Fact]
        public void 本文フォントを変えると組み直してページ先頭の文字を残しルビは本文以上を断る()
        {
            Reader リーダー = 三ページ目を開く(out string 先頭, out string 前の表示);

            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 36));

            Assert.Equal(36f, 取得<Label>(リーダー, "lblSeed").Font.Size);
            Assert.NotEqual(前の表示, ページ(リーダー));
            Assert.True(画面にある(リーダー, 先頭));
            先頭 = 先頭文字(リーダー);

            List<string> 見出し = new List<string>();
            クリック(リーダー, "tsmルビ", フォントサイズ(リーダー, 36), 見出しを記録(見出し));
            Assert.Equal(new[] { "フォント" }, 見出し);
            Assert.Equal(8.25f, 取得<Label>(リーダー, "lblSeedRubi").Font.Size);

            クリック(リーダー, "tsmルビ", フォントサイズ(リーダー, 12));
            Assert.Equal(12f, 取得<Label>(リーダー, "lblSeedRubi").Font.Size);
            Assert.True(画面にある(リーダー, 先頭));
        }

        [Fact]
        public void 現在の設定を新規ファイルにも適用すると後で開く設定のないファイルがそのフォントになる()
        {
            Reader リーダー = 起動();
            開く(リーダー, 複数ページの本("一.txt"));
            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 24));

            クリック(リーダー, "tsm設定適用");

            Assert.True(File.Exists(デフォルト設定));
            Reader 次 = 起動();
            開く(次, 複数ページの本("二.txt"));
            Assert.Equal(24f, 取得<Label>(次, "lblSeed").Font.Size);
        }

        [Fact]
        public void 別のファイルを開くか閉じるとファイルごとの設定を書き次に開くと戻る()
        {
            string 一 = 複数ページの本("一.txt");
            string 二 = 複数ページの本("二.txt");
            Reader リーダー = 起動();
            開く(リーダー, 一);
            次ページ(リーダー);
            開く(リーダー, 二);
            Assert.True(File.Exists(Path.Combine(フォルダ, 接頭辞 + "一.xml")));
            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 24));
            リーダー.Close();
            Assert.True(File.Exists(Path.Combine(フォルダ, 接頭辞 + "二.xml")));

            Reader 次 = 起動();
            開く(次, 一);
            Assert.StartsWith("2/", ページ(次));
            開く(次, 二);
            Assert.Equal(24f, 取得<Label>(次, "lblSeed").Font.Size);
        }

        [Fact]
        public void リサイズ終了で組み直してページ先頭の文字を残しファイルがなければ何もしない()
        {
            Reader 空 = 起動();
            空.ClientSize = new Size(500, 400);
            呼出(空, "OnResizeEnd", EventArgs.Empty);
            Assert.Empty(表示ラベル(空, "ラベルリスト"));

            Reader リーダー = 三ページ目を開く(out string 先頭, out string 前の表示);

            リーダー.ClientSize = new Size(500, 400);
            呼出(リーダー, "OnResizeEnd", EventArgs.Empty);

            Assert.NotEqual(前の表示, ページ(リーダー));
            Assert.True(画面にある(リーダー, 先頭));
        }
    }
}
