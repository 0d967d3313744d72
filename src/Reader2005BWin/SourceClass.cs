/*
 * Parses text lines written with ruby and annotation markers into 源文字リスト, one entry per visible
 * character. '｜' opens an explicit ruby base and '《…》' gives ruby spread over the base. '［＃…］'
 * annotations set marks, indentation, the end of an indent block or emphasis dots. None of these
 * markers become entries. An indent annotation waits in 字下げ until the next visible character is
 * stored, even when that character is on a later line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// 文章情報（源文字）クラス
    /// </summary>
    public class SourceClass
    {
        /// <summary>
        /// One parsed character; マーク flags it for a page search, and レ and 一二 hold an annotation's
        /// mark character or '\0'.
        /// </summary>
        protected class 源文字セット
        {
            public char 文字;
            public List<char> ルビ;
            public bool マーク;
            public char レ;
            public char 一二;
            public int 字下げ;
            public int? 折り返し１行目字下げ;
            public int ここから字下げ;
            public bool ここで字下げ終わり;
        }

        protected List<源文字セット> 源文字リスト;

        private class 字下げクラス
        {
            public int 字下げ;
            public int? 折り返し１行目字下げ;
            public int ここから字下げ;
        }

        /// <summary>
        /// Indent values waiting for the next stored character; reset to 0 and null once taken.
        /// </summary>
        private 字下げクラス 字下げ;

        /// <summary>
        /// Full-width space, brackets, punctuation, hiragana and katakana; without '｜', a ruby base
        /// extends backwards only over characters outside this set.
        /// </summary>
        private bool かな(char 検査文字)
        {
            return ("　》「」『』（）〔〕〈〉【】［］｛｝、。あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわゐゑをんぁぃぅぇぉっゃゅょゎがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヰヱヲンァィゥェォッャュョヮガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポ".IndexOf(検査文字) >= 0);
        }

        protected SourceClass()
        {
            源文字リスト = new List<源文字セット>();
            字下げ = new 字下げクラス();
            字下げ.字下げ = 0;
            字下げ.折り返し１行目字下げ = null;
            字下げ.ここから字下げ = 0;
        }

        /// <summary>
        /// Reads full-width digits from 位置 onward as a decimal number; for example, "１２字" read from
        /// 0 gives 12. ASCII digits or no digit give 0.
        /// </summary>
        private int 数値化(string 定型句, int 位置)
        {
            int 数値 = 0;

            for (; 位置 < 定型句.Length && 定型句[位置] >= '０' && 定型句[位置] <= '９'; 位置++)
            {
                数値 = 数値 * 10 + (定型句[位置] - '０');
            }
            return (数値);
        }

        private void 定型句解析(源文字セット 源文字, string 定型句)
        {
            if (定型句.EndsWith("字下げ］"))
            {
                if (定型句.IndexOf("折り返して") >= 0)
                {
                    if (定型句.IndexOf("ここから改行天付き") >= 0)
                    {
                        字下げ.折り返し１行目字下げ = 0;
                        字下げ.ここから字下げ = 数値化(定型句, 定型句.IndexOf("折り返して") + 5);
                    }
                    else
                    {
                        字下げ.折り返し１行目字下げ = 数値化(定型句, 6);
                        字下げ.ここから字下げ = 数値化(定型句, 定型句.IndexOf("折り返して") + 5);
                    }
                }
                else
                {
                    if (定型句.StartsWith("［＃ここから"))
                    {
                        字下げ.ここから字下げ = 数値化(定型句, 6);
                    }
                    else
                    {
                        字下げ.字下げ = 数値化(定型句, 2);
                    }
                }
            }
            else
            {
                if (string.Equals(定型句, "［＃ここで字下げ終わり］"))
                {
                    // Flags the last stored character, so layout ends the indent block after it.
                    源文字.ここで字下げ終わり = true;
                }
                else
                {
                    if (定型句.EndsWith("に傍点］"))
                    {
                        // The text is "［＃「…」に傍点］", whose length is the quoted length plus 8, so
                        // that many preceding characters get an 'ヽ' ruby; for example, length 10
                        // marks the last two.
                        for (int ルビ加算 = 0; ルビ加算 < 定型句.Length - 8; ルビ加算++)
                        {
                            源文字リスト[源文字リスト.Count - ルビ加算 - 1].ルビ.Add('ヽ');
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses one line and appends its visible characters. An exception is shown in a message
        /// box, and the rest of that line is dropped while what was already stored stays.
        /// </summary>
        protected void 一段落読み込み処理(string 読み込み１行)
        {
            try
            {
                bool 括弧開始 = false;

                for (int 位置 = 0; 位置 < 読み込み１行.Length; 位置++)
                {
                    char 検査文字 = 読み込み１行[位置];

                    if (検査文字 == '｜')
                    {
                        // Only flags the explicit base start; the '｜' itself is not stored.
                        括弧開始 = true;
                    }
                    else
                    {
                        if (検査文字 == '《')
                        {
                            int 親文字数 = 0;
                            int 注記文字数 = 0;
                            int ルビ文字数 = 0;

                            // Counts base characters backwards from '《', skipping any ［…］
                            // annotation so its characters are not counted. The count stops at '｜'
                            // when one was seen, otherwise at the first character かな accepts, or
                            // at the line start.
                            for (親文字数 = 0; 親文字数 + 注記文字数 < 位置; 親文字数++)
                            {
                                if (読み込み１行[位置 - 親文字数 - 注記文字数 - 1] == '］')
                                {
                                    for (; 親文字数 + 注記文字数 < 位置; 注記文字数++)
                                    {
                                        if (読み込み１行[位置 - 親文字数 - 注記文字数 - 1] == '［')
                                        {
                                            注記文字数++;
                                            break;
                                        }
                                    }
                                }

                                if (親文字数 + 注記文字数 == 位置)
                                {
                                    break;
                                }

                                if (括弧開始)
                                {
                                    if (読み込み１行[位置 - 親文字数 - 注記文字数 - 1] == '｜')
                                    {
                                        括弧開始 = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (かな(読み込み１行[位置 - 親文字数 - 注記文字数 - 1]))
                                    {
                                        break;
                                    }
                                }
                            }

                            for (ルビ文字数 = 0; 位置 + 1 + ルビ文字数 < 読み込み１行.Length; ルビ文字数++)
                            {
                                if (読み込み１行[位置 + 1 + ルビ文字数] == '》')
                                {
                                    break;
                                }
                            }

                            int かな加算 = 0;

                            // Spreads ruby left to right: each base gets (remaining ruby + 1) /
                            // remaining bases, capped by what is left. For example, 3 bases with 4
                            // ruby give 1, 2 and 1, and 3 bases with 1 ruby give 0, 1 and 0. With
                            // no base, the ruby is dropped.
                            for (int ルビ加算 = 親文字数; ルビ加算 > 0; ルビ加算--)
                            {
                                int 加算 = 0;

                                for (int 加算数 = 0; 加算数 < ((ルビ文字数 + 1 - かな加算) / ルビ加算); 加算数++)
                                {
                                    源文字リスト[源文字リスト.Count - ルビ加算].ルビ.Add(読み込み１行[位置 + 1 + かな加算 + 加算]);
                                    加算++;

                                    if (かな加算 + 加算 == ルビ文字数)
                                    {
                                        break;
                                    }
                                }

                                かな加算 += 加算;
                                if (かな加算 == ルビ文字数)
                                {
                                    break;
                                }
                            }

                            // Resumes after '》', or ends the line when there is none.
                            位置 = 位置 + 1 + ルビ文字数;
                        }
                        else
                        {
                            // An annotation needs a later '］' and '＃' right after '［'; otherwise
                            // the '［' is stored as an ordinary character.
                            if (検査文字 == '［' && 読み込み１行.IndexOf('］', 位置) > 位置 && 読み込み１行[位置 + 1] == '＃')
                            {
                                bool 未対応;

                                未対応 = false;
                                if (読み込み１行[位置 + 1] == '＃')
                                {
                                    // 一 to 五, 上, 中, 下 and レ go onto the previous character; a
                                    // following 'レ', as in "［＃一レ］", is recorded too.
                                    switch (読み込み１行[位置 + 2])
                                    {
                                        case '一':
                                        case '上':
                                        case '中':
                                        case '下':
                                        case '二':
                                        case '三':
                                        case '四':
                                        case '五':
                                            源文字リスト[源文字リスト.Count - 1].一二 = 読み込み１行[位置 + 2];
                                            break;

                                        case 'レ':
                                            源文字リスト[源文字リスト.Count - 1].レ = 読み込み１行[位置 + 2];
                                            break;

                                        default:
                                            未対応 = true;
                                            break;
                                    }
                                    if (読み込み１行[位置 + 3] == 'レ')
                                    {
                                        源文字リスト[源文字リスト.Count - 1].レ = 読み込み１行[位置 + 3];
                                    }

                                    int 終わり = 読み込み１行.IndexOf('］', 位置);
                                    if (未対応)
                                    {
                                        string 定型句 = 読み込み１行.Substring(位置, 終わり - 位置 + 1);

                                        // With nothing stored yet, a throwaway entry receives any
                                        // per-character result, while indent annotations still
                                        // take effect.
                                        定型句解析(源文字リスト.Count > 0 ? 源文字リスト[源文字リスト.Count - 1] : new 源文字セット(), 定型句);
                                    }
                                    位置 = 終わり;
                                }
                            }
                            else
                            {
                                源文字セット 新源文字 = new 源文字セット();
                                新源文字.文字 = 検査文字;
                                新源文字.ルビ = new List<char>();
                                新源文字.マーク = false;
                                新源文字.レ = '\0';
                                新源文字.一二 = '\0';
                                // The new character takes the pending indent, which is then
                                // cleared so it applies to this character only.
                                新源文字.字下げ = 字下げ.字下げ;
                                新源文字.折り返し１行目字下げ = 字下げ.折り返し１行目字下げ;
                                新源文字.ここから字下げ = 字下げ.ここから字下げ;
                                新源文字.ここで字下げ終わり = false;
                                源文字リスト.Add(新源文字);

                                字下げ.字下げ = 0;
                                字下げ.折り返し１行目字下げ = null;
                                字下げ.ここから字下げ = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception エラー)
            {
                MessageBox.Show(エラー.Message);
            }
        }

        /// <summary>
        /// Returns a new list with the same ruby characters, so edits to it leave the source entry
        /// unchanged.
        /// </summary>
        protected List<char> ルビセット(int 源文字位置)
        {
            List<char> ルビ = new List<char>();

            for (int 加算 = 0; 加算 < 源文字リスト[源文字位置].ルビ.Count; 加算++)
            {
                ルビ.Add(源文字リスト[源文字位置].ルビ[加算]);
            }

            return (ルビ);
        }

        public bool 源文字マークゲット(int 源文字位置)
        {
            return (源文字リスト[源文字位置].マーク);
        }

        public void 源文字マークセット(int 源文字位置, bool マーク)
        {
            源文字リスト[源文字位置].マーク = マーク;
        }
    }
}
