/*
 * Lays out one paragraph at a time of copied source characters. 一段落ルビ処理 moves surplus ruby onto
 * inserted full-width spaces. 一段落整形処理 then cuts the paragraph into lines of 列文字数 cells, inserting
 * indent spaces and recording each line's first index in 行. Both touch only 文字リスト from 処理開始位置
 * onward, and the block indent state in two fields carries from one paragraph to the next.
 */
using System;
using System.Collections.Generic;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// 文章情報（文字）クラス
    /// </summary>
    public class LetterClass
    {
        /// <summary>
        /// One display cell; 源文字セット有 is false for spaces inserted by layout, and their 源文字セット位置 is
        /// unused.
        /// </summary>
        public class 文字セット
        {
            public char 文字;
            public List<char> ルビ;
            public bool 源文字セット有;
            public int 源文字セット位置;
            public char レ;
            public char 一二;
            public int 字下げ;
            public int? 折り返し１行目字下げ;
            public int ここから字下げ;
            public bool ここで字下げ終わり;
        }

        protected List<文字セット> 文字リスト = new List<文字セット>();

        /// <summary>
        /// Index into 文字リスト of each laid-out line's first cell; a paragraph with no characters adds
        /// no entry.
        /// </summary>
        protected List<int> 行 = new List<int>();

        protected ParagraphClass 段落クラス = new ParagraphClass();

        /// <summary>
        /// Set from the last character whose ここから字下げ is positive, and cleared when a character with
        /// ここで字下げ終わり is reached.
        /// </summary>
        private int? 折り返し１行目字下げ = null;

        private int ここから字下げ;

        /// <summary>
        /// True for punctuation, small kana and closing brackets, which hang onto a full line
        /// instead of opening the next one.
        /// </summary>
        protected bool ぶら下がり文字(char 検査文字)
        {
            return ("、。ぁぃぅぇぉっゃゅょゎァィゥェォッャュョヮ」』）〕〉】］｝".IndexOf(検査文字) >= 0);
        }

        /// <summary>
        /// Keeps at most 一文字ルビ数 ruby characters per cell and moves the rest, 一文字ルビ数 at a time, onto
        /// spaces inserted right after it. For example, with 2 and five ruby characters, the base
        /// keeps two, the first space gets two and the second gets one. 一文字ルビ数 must be at least 1.
        /// </summary>
        protected void 一段落ルビ処理(int 一文字ルビ数, int 処理開始位置)
        {
            for (int 文字位置 = 処理開始位置; 文字位置 < 文字リスト.Count; 文字位置++)
            {
                文字セット 元文字 = 文字リスト[文字位置];
                int ルビ加算 = 0;

                for (int ルビ位置 = 一文字ルビ数; ルビ位置 < 元文字.ルビ.Count; ルビ位置++)
                {
                    if ((ルビ位置 % 一文字ルビ数) == 0)
                    {
                        ルビ加算++;

                        文字セット 空白文字 = new 文字セット();

                        空白文字.文字 = '　';
                        空白文字.ルビ = new List<char>();
                        空白文字.源文字セット有 = false;
                        空白文字.レ = '\0';
                        空白文字.一二 = '\0';
                        空白文字.字下げ = 0;
                        空白文字.折り返し１行目字下げ = null;
                        空白文字.ここから字下げ = 0;
                        空白文字.ここで字下げ終わり = false;
                        文字リスト.Insert(文字位置 + ルビ加算, 空白文字);
                    }
                    文字リスト[文字位置 + ルビ加算].ルビ.Add(元文字.ルビ[ルビ位置]);
                }

                int 消去 = 文字リスト[文字位置].ルビ.Count;

                for (int ルビ位置 = 一文字ルビ数; ルビ位置 < 消去; ルビ位置++)
                {
                    文字リスト[文字位置].ルビ.RemoveAt(一文字ルビ数);
                }

                // Steps over the inserted spaces so they are not treated as bases.
                文字位置 += ルビ加算;
            }
        }

        protected void 一段落整形処理(int 列文字数, int 処理開始位置)
        {
            int 列文字数計 = 0;

            for (int 文字位置 = 処理開始位置; 文字位置 < 文字リスト.Count; 文字位置++)
            {
                if (文字リスト[文字位置].ここから字下げ > 0)
                {
                    折り返し１行目字下げ = 文字リスト[文字位置].折り返し１行目字下げ;
                    ここから字下げ = 文字リスト[文字位置].ここから字下げ;
                }
                if (列文字数計 == 0)
                {
                    行.Add(文字位置);

                    int 字下げ数 = (文字位置 == 処理開始位置 && 折り返し１行目字下げ.HasValue) ? 折り返し１行目字下げ.Value : ここから字下げ;

                    if (文字リスト[文字位置].字下げ > 0)
                    {
                        字下げ数 = 文字リスト[文字位置].字下げ;
                    }
                    for (int 字下げ = 0; 字下げ < 字下げ数; 字下げ++)
                    {
                        文字セット 空白文字 = new 文字セット();
                        空白文字.文字 = '　';
                        空白文字.ルビ = new List<char>();
                        空白文字.源文字セット有 = false;
                        空白文字.レ = '\0';
                        空白文字.一二 = '\0';
                        空白文字.字下げ = 0;
                        空白文字.折り返し１行目字下げ = null;
                        空白文字.ここから字下げ = 0;
                        空白文字.ここで字下げ終わり = false;
                        文字リスト.Insert(文字位置 + 字下げ, 空白文字);
                        列文字数計++;
                    }
                    文字位置 += 字下げ数;
                }
                if (文字リスト[文字位置].ここで字下げ終わり)
                {
                    折り返し１行目字下げ = null;
                    ここから字下げ = 0;
                }
                列文字数計++;
                if (列文字数計 >= 列文字数)
                {
                    // The hanging character joins the full line, so a line can hold 列文字数 + 1
                    // cells.
                    if ((文字位置 + 1 < 文字リスト.Count) && (ぶら下がり文字(文字リスト[文字位置 + 1].文字)))
                    {
                        文字位置++;
                        if (文字リスト[文字位置].ここで字下げ終わり)
                        {
                            折り返し１行目字下げ = null;
                            ここから字下げ = 0;
                        }
                    }
                    列文字数計 = 0;
                }
            }
        }
    }
}
