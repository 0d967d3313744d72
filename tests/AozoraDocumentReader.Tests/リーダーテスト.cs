using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AozoraDocumentReader.Tests.画面操作;

namespace AozoraDocumentReader.Tests
{
    /// <summary>
    /// 二つのリーダーに共通する操作（起動、ページ送り、フォント、設定の保存、リサイズ）
    /// </summary>
    public abstract class リーダーテスト<T> : IDisposable where T : Form, new()
    {
        /// <summary>
        /// New for each test instance. Every file a test creates starts with it, so Dispose deletes
        /// only that test's books and settings.
        /// </summary>
        protected readonly string 接頭辞 = Guid.NewGuid().ToString("N");
        private readonly string デフォルト設定 = Path.Combine(Application.StartupPath, "AozoraDocumentReaderDefault.xml");
        /// <summary>
        /// 二つ目のリーダーがテスト用のフォルダのテキストの設定を書くフォルダ
        /// </summary>
        protected readonly string 設定フォルダ = Path.Combine(Application.StartupPath, "AozoraDocumentReader2005", フォルダ.TrimStart('/'));
        private readonly List<T> 画面 = new List<T>();

        /// <summary>
        /// 表示中の文字（種類 が "ルビラベルリスト" ならルビ）のラベル
        /// </summary>
        protected abstract List<Label> 文字ラベル(T リーダー, string 種類 = "ラベルリスト");

        /// <summary>
        /// 開いているファイルの設定ファイル名
        /// </summary>
        protected abstract string 設定ファイル(T リーダー);

        /// <summary>
        /// ファイルごとに保存される表示の設定を変える
        /// </summary>
        protected virtual void 表示を変える(T リーダー)
        {
            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 24));
        }

        /// <summary>
        /// 表示を変える で変えた設定が戻っていること
        /// </summary>
        protected virtual void 表示が戻ったこと(T リーダー)
        {
            Assert.Equal(24f, 取得<Label>(リーダー, "lblSeed").Font.Size);
        }

        protected T 起動(string 前回ファイル = "", params Action<Form>[] 応答)
        {
            // The previous file is set before the form is created so the reader can open it at
            // startup. Dialogs shown during construction are answered by 応答.
            前回のファイル(typeof(T), 前回ファイル);
            T リーダー = null;
            ダイアログ越し(() => リーダー = new T(), 応答);
            画面.Add(リーダー);
            リーダー.Show();
            // Processes pending window messages before the test reads labels.
            Application.DoEvents();
            return リーダー;
        }

        protected string 複数ページの本(string 名前)
        {
            return テキスト作成(接頭辞 + 名前, 異なる文字の段落(40, 30));
        }

        protected T 三ページ目を開く(out string 先頭, out string 前の表示)
        {
            T リーダー = 起動();
            開く(リーダー, 複数ページの本("本.txt"));
            次ページ(リーダー);
            次ページ(リーダー);
            先頭 = 先頭文字(リーダー);
            前の表示 = ページ(リーダー);
            return リーダー;
        }

        protected static string ページ(T リーダー)
        {
            return 取得<Label>(リーダー, "lblPage").Text;
        }

        protected string 先頭文字(T リーダー)
        {
            // Full-width spaces fill indentation and empty cells, so the first other label is the
            // page's first character. Throws when a page shows none.
            return 文字ラベル(リーダー).First(l => l.Text != "　").Text;
        }

        protected bool 画面にある(T リーダー, string 文字)
        {
            return 文字ラベル(リーダー).Any(l => l.Text == 文字);
        }

        protected static bool 隣(Label ルビ, Label 文字)
        {
            // True when the ruby's top lies within the character's height, counting the top and
            // excluding the bottom.
            return 文字.Top <= ルビ.Top && ルビ.Top < 文字.Top + 文字.Height;
        }

        protected static void 次ページ(T リーダー)
        {
            // A click near the left edge at mid height turns to the next page.
            画面クリック(リーダー, 10, リーダー.ClientSize.Height / 2);
        }

        public void Dispose()
        {
            foreach (T リーダー in 画面)
            {
                リーダー.Dispose();
            }
            // Removes the default written by tsm設定適用 so later tests start without it. File.Delete
            // does nothing when the file is absent.
            File.Delete(デフォルト設定);
            // The settings folder is checked first because Directory.GetFiles throws when it does
            // not exist.
            foreach (string ファイル in Directory.GetFiles(フォルダ, 接頭辞 + "*").Concat(Directory.Exists(設定フォルダ) ? Directory.GetFiles(設定フォルダ, 接頭辞 + "*") : new string[0]))
            {
                File.Delete(ファイル);
            }
        }

        [Fact]
        public void 起動すると前回のファイルを前回の所で開く()
        {
            string 本 = 複数ページの本("本.txt");
            T 前回 = 起動();
            開く(前回, 本);
            次ページ(前回);
            string 先頭 = 先頭文字(前回);
            string 表示 = ページ(前回);
            前回.Close();

            T リーダー = 起動(本);

            Assert.StartsWith("2/", 表示);
            Assert.Equal(表示, ページ(リーダー));
            Assert.Equal(先頭, 先頭文字(リーダー));
        }

        [Fact]
        public void 前回のファイルが読めなければ知らせて空の画面で始まる()
        {
            List<string> 見出し = new List<string>();

            T リーダー = 起動(Path.Combine(フォルダ, 接頭辞 + "ない.txt"), 見出しを記録(見出し));

            Assert.Equal(new[] { "ファイル読み込みエラー" }, 見出し);
            Assert.Empty(文字ラベル(リーダー));
        }

        [Fact]
        public void 開いたファイルの設定が読めなければ知らせて元の本を表示し続け次の設定は書ける()
        {
            T リーダー = 起動();
            開く(リーダー, 複数ページの本("壊れた.txt"));
            string 壊れた設定 = 設定ファイル(リーダー);
            開く(リーダー, 複数ページの本("本.txt"));
            string 先頭 = 先頭文字(リーダー);
            // A non-numeric Position makes deserializing this settings file fail.
            File.WriteAllText(壊れた設定, "<EverySettings><Page>x</Page><Position>x</Position></EverySettings>");
            List<string> 見出し = new List<string>();

            開く(リーダー, Path.Combine(フォルダ, 接頭辞 + "壊れた.txt"), 見出しを記録(見出し));

            Assert.Equal(new[] { "設定ファイル読み込みエラー" }, 見出し);
            Assert.Equal(先頭, 先頭文字(リーダー));
            開く(リーダー, 複数ページの本("三.txt"));
            string 三の設定 = 設定ファイル(リーダー);
            リーダー.Close();
            Assert.True(File.Exists(三の設定));
        }

        [Fact]
        public void Shift_JISのテキストもUTF8と同じに読む()
        {
            T リーダー = 起動();
            string 本 = Path.Combine(フォルダ, 接頭辞 + "猫.txt");
            File.WriteAllText(本, "吾輩《わがはい》は猫である。", System.Text.Encoding.GetEncoding("shift_jis"));

            開く(リーダー, 本);

            Assert.Equal("吾輩は猫である。", string.Concat(文字ラベル(リーダー).Select(l => l.Text)).Replace("　", ""));
            Assert.Equal("わがはい", string.Concat(文字ラベル(リーダー, "ルビラベルリスト").Select(l => l.Text)));
        }

        [Fact]
        public void 左半分のクリックで次ページ右半分で前ページ両端では動かない()
        {
            T リーダー = 起動();
            開く(リーダー, テキスト作成(接頭辞 + "本.txt", 異なる文字の段落(60, 30)));
            int 中央 = リーダー.ClientSize.Height / 2;
            int 右 = リーダー.ClientSize.Width - 10;
            string 総数 = ページ(リーダー).Split('/')[1];

            // On the first page a right-half click does nothing, and the cursor there stays the
            // default.
            画面クリック(リーダー, 右, 中央);
            Assert.Equal("1/" + 総数, ページ(リーダー));
            マウス移動(リーダー, 右, 中央);
            Assert.Equal(Cursors.Default, リーダー.Cursor);
            マウス移動(リーダー, 10, 中央);
            Assert.Equal(Cursors.PanWest, リーダー.Cursor);

            次ページ(リーダー);
            Assert.Equal("2/" + 総数, ページ(リーダー));
            マウス移動(リーダー, 右, 中央);
            Assert.Equal(Cursors.PanEast, リーダー.Cursor);
            画面クリック(リーダー, 右, 中央);
            Assert.Equal("1/" + 総数, ページ(リーダー));

            // Clicks one more time than the page count, so the last page must not go further.
            for (int i = 0; i <= int.Parse(総数); i++)
            {
                次ページ(リーダー);
            }
            Assert.Equal(総数 + "/" + 総数, ページ(リーダー));
        }

        [Fact]
        public void 本文フォントを変えると組み直してページ先頭の文字を残しルビは本文以上を断る()
        {
            T リーダー = 三ページ目を開く(out string 先頭, out string 前の表示);

            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 36));

            Assert.Equal(36f, 取得<Label>(リーダー, "lblSeed").Font.Size);
            Assert.NotEqual(前の表示, ページ(リーダー));
            Assert.True(画面にある(リーダー, 先頭));
            先頭 = 先頭文字(リーダー);

            List<string> 見出し = new List<string>();
            クリック(リーダー, "tsmルビ", フォントサイズ(リーダー, 36), 見出しを記録(見出し));
            Assert.Equal(new[] { "フォント" }, 見出し);
            // A ruby size equal to the body size is refused with a フォント dialog, and the ruby keeps
            // its earlier 8.25.
            Assert.Equal(8.25f, 取得<Label>(リーダー, "lblSeedRubi").Font.Size);

            クリック(リーダー, "tsmルビ", フォントサイズ(リーダー, 12));
            Assert.Equal(12f, 取得<Label>(リーダー, "lblSeedRubi").Font.Size);
            Assert.True(画面にある(リーダー, 先頭));
        }

        [Fact]
        public void 現在の設定を新規ファイルにも適用すると後で開く設定のないファイルがそのフォントになる()
        {
            T リーダー = 起動();
            開く(リーダー, 複数ページの本("一.txt"));
            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 24));

            クリック(リーダー, "tsm設定適用");

            Assert.True(File.Exists(デフォルト設定));
            T 次 = 起動();
            開く(次, 複数ページの本("二.txt"));
            Assert.Equal(24f, 取得<Label>(次, "lblSeed").Font.Size);
        }

        [Fact]
        public void 別のファイルを開くか閉じるとファイルごとの設定を書き次に開くと戻る()
        {
            string 一 = 複数ページの本("一.txt");
            T リーダー = 起動();
            開く(リーダー, 一);
            次ページ(リーダー);
            表示を変える(リーダー);
            string 先頭 = 先頭文字(リーダー);
            string 一の設定 = 設定ファイル(リーダー);
            開く(リーダー, 複数ページの本("二.txt"));
            string 二の設定 = 設定ファイル(リーダー);
            Assert.True(File.Exists(一の設定));
            リーダー.Close();
            Assert.True(File.Exists(二の設定));

            T 次 = 起動();
            開く(次, 一);

            Assert.Equal(先頭, 先頭文字(次));
            表示が戻ったこと(次);
        }

        [Fact]
        public void リサイズ終了で組み直してページ先頭の文字を残しファイルが読めなければ何もしない()
        {
            T 空 = 起動();
            空.ClientSize = new Size(500, 400);
            呼出(空, "OnResizeEnd", EventArgs.Empty);
            Assert.Empty(文字ラベル(空));

            T リーダー = 三ページ目を開く(out string 先頭, out string 前の表示);

            リーダー.ClientSize = new Size(500, 400);
            呼出(リーダー, "OnResizeEnd", EventArgs.Empty);

            Assert.NotEqual(前の表示, ページ(リーダー));
            Assert.True(画面にある(リーダー, 先頭));
            クリック(リーダー, "tsm本文", フォントサイズ(リーダー, 36));
            string 表示 = ページ(リーダー);
            // Shrinking and then restoring the size must give back the same page display.
            リーダー.ClientSize = new Size(100, 400);
            呼出(リーダー, "OnResizeEnd", EventArgs.Empty);
            リーダー.ClientSize = new Size(500, 400);
            呼出(リーダー, "OnResizeEnd", EventArgs.Empty);
            Assert.Equal(表示, ページ(リーダー));

            string 読めない本 = 複数ページの本("読めない.txt");
            List<string> 見出し = new List<string>();
            // FileShare.None keeps the reader from opening the book, so the open fails. The later
            // resize must show no second dialog.
            using (new FileStream(読めない本, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                開く(リーダー, 読めない本, 見出しを記録(見出し));
            }
            リーダー.ClientSize = new Size(600, 500);
            呼出(リーダー, "OnResizeEnd", EventArgs.Empty);
            Assert.Equal(new[] { "ファイル読み込みエラー" }, 見出し);
        }
    }
}
