/*
 * xUnit tests for the first reader, built on the shared リーダーテスト<Reader> steps. The two overrides
 * tell the base where the visible character labels are, which is on the reader itself, and where a
 * book's settings file goes, which is beside the text. Each test starts the reader and opens books
 * through the file dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AozoraDocumentReader.Tests.画面操作;
using Reader = AozoraDocumentReader2005.Reader;

namespace AozoraDocumentReader.Tests
{
    /// <summary>
    /// 最初のリーダー（src/AozoraDocumentReader2005）の各操作
    /// </summary>
    public class 第一リーダーTests : リーダーテスト<Reader>
    {
        protected override List<Label> 文字ラベル(Reader リーダー, string 種類 = "ラベルリスト")
        {
            return 表示ラベル(リーダー, 種類);
        }

        protected override string 設定ファイル(Reader リーダー)
        {
            // The settings file is the text's path with its extension changed to .xml.
            return Path.ChangeExtension(取得<string>(リーダー, "fileName"), ".xml");
        }

        [Fact]
        public void 開くとルビ付きで右の列から縦に並べぶら下がりを列に残す()
        {
            Reader リーダー = 起動();
            // A first book is opened so that 縦文字数 is read once a file has been laid out.
            開く(リーダー, 複数ページの本("前.txt"));
            int 縦文字数 = 取得<int>(リーダー, "縦文字数");
            // The third paragraph exactly fills one column with あ. Its 。 should hang at the
            // column's foot rather than wrap, and い should start the next column.
            string 本 = テキスト作成(接頭辞 + "猫.txt",
                new[] { "吾輩《わがはい》は猫である。", "一番｜獰悪《どうあく》な種族", new string('あ', 縦文字数) + "。い" }
                .Concat(異なる文字の段落(40, 10)).ToArray());

            開く(リーダー, 本);

            List<Label> 文字 = 文字ラベル(リーダー);
            List<Label> ルビ = 文字ラベル(リーダー, "ルビラベルリスト");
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
            // Every あ shares one column, and the last 。 sits below it rather than in a column of
            // its own.
            Assert.Equal(縦文字数, 文字.Count(l => l.Text == "あ" && l.Left == 最後のあ.Left));
            Assert.True(句点.Top > 最後のあ.Top && 句点.Left >= 最後のあ.Left);
            Assert.True(い.Top == 吾.Top && い.Left < 最後のあ.Left);
            Assert.Matches("^1/[2-9]", ページ(リーダー));
        }

        [Fact]
        public void 設定のページが最後のページより後なら最後のページで開く()
        {
            string 本 = 複数ページの本("本.txt");
            Reader 前回 = 起動();
            開く(前回, 本);
            前回.Close();
            string 設定 = 設定ファイル(前回);
            // Opening page one and closing saves <Page>0</Page>. Replacing it with 99 puts the
            // saved page past the end of the book.
            File.WriteAllText(設定, File.ReadAllText(設定).Replace("<Page>0</Page>", "<Page>99</Page>"));

            Reader リーダー = 起動(本);

            string 総数 = ページ(リーダー).Split('/')[1];
            Assert.Equal(総数 + "/" + 総数, ページ(リーダー));
        }
    }
}
