/*
 * Reads a text file into source characters, one paragraph per line, and remembers where each line
 * begins in 源文字リスト. 一段落コピー処理 hands one such range to the layout code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// 段落クラス
    /// </summary>
    public class ParagraphClass : SourceClass
    {
        /// <summary>
        /// Index in 源文字リスト where each paragraph begins.
        /// </summary>
        private List<int> 段落リスト = new List<int>();

        /// <summary>
        /// Appends copies of the paragraph's source characters to 文字リスト, each flagged as coming
        /// from the source and carrying its position. The ruby list is a fresh copy, so ruby
        /// spreading leaves the source untouched. The last paragraph runs to the end of 源文字リスト.
        /// </summary>
        public void 一段落コピー処理(int 段落番号, List<LetterClass.文字セット> 文字リスト)
        {
            int 段落開始 = 段落リスト[段落番号];
            int 段落終了;

            if (段落番号 >= 段落リスト.Count - 1)
            {
                段落終了 = 源文字リスト.Count;
            }
            else
            {
                段落終了 = 段落リスト[段落番号 + 1];
            }

            for (int 位置 = 段落開始; 位置 < 段落終了; 位置++)
            {
                LetterClass.文字セット 新文字 = new LetterClass.文字セット();
                
                新文字.文字 = 源文字リスト[位置].文字;
                新文字.ルビ = ルビセット(位置);
                新文字.源文字セット有 = true;
                新文字.源文字セット位置 = 位置;
                新文字.レ = 源文字リスト[位置].レ;
                新文字.一二 = 源文字リスト[位置].一二;
                新文字.字下げ = 源文字リスト[位置].字下げ;
                新文字.折り返し１行目字下げ = 源文字リスト[位置].折り返し１行目字下げ;
                新文字.ここから字下げ = 源文字リスト[位置].ここから字下げ;
                新文字.ここで字下げ終わり = 源文字リスト[位置].ここで字下げ終わり;
                文字リスト.Add(新文字);
            }
        }

        public bool ファイル読み込み処理(string ファイル名)
        {
            源文字リスト.Clear();
            段落リスト.Clear();

            try
            {
                string ファイル１行;

                //UTF-8 として読めないテキストは Shift_JIS として読む
                byte[] 内容 = File.ReadAllBytes(ファイル名);
                // Text that decodes as UTF-8 without U+FFFD is kept as UTF-8; a file whose UTF-8
                // text itself contains U+FFFD is also read as Shift_JIS.
                Encoding 文字コード = Encoding.UTF8.GetString(内容).IndexOf('\uFFFD') < 0 ? Encoding.UTF8 : Encoding.GetEncoding("shift_jis");

                using (StreamReader 読む = new StreamReader(new MemoryStream(内容), 文字コード))
                {
                    ファイル１行 = 読む.ReadLine();

                    while (ファイル１行 != null)
                    {
                        // Recorded before parsing, so it is the line's first source index; a line
                        // holding only markup still gets an entry, as an empty paragraph.
                        段落リスト.Add(源文字リスト.Count);
                        一段落読み込み処理(ファイル１行);
                        ファイル１行 = 読む.ReadLine();
                    }
                }
            }
            catch (Exception エラー)
            {
                // On failure the reason is shown and false is returned.
                MessageBox.Show(エラー.Message, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
            return (true);
        }

        public int 段落カウント()
        {
            return (段落リスト.Count);
        }
    }
}
