/*
 * Test helpers that drive the reader forms through the paths a user takes: menu clicks, the file
 * and font dialogs, and form mouse events. Private state is read and private methods are invoked
 * by reflection. ダイアログ越し is the core helper. While the blocking action runs, a timer polls for
 * each new modal form and passes it to the next queued response. Tests share one temp folder and
 * process-wide settings, and the assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AozoraDocumentReader.Tests
{
    /// <summary>
    /// リーダー画面を利用者と同じ入口から操作する補助
    /// </summary>
    internal static class 画面操作
    {
        /// <summary>
        /// Covers static and non-public members. The loops add DeclaredOnly and climb the base
        /// types themselves.
        /// </summary>
        private const BindingFlags 全メンバー = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// 非公開のフィールドまたはプロパティの値を取得する
        /// </summary>
        public static T 取得<T>(object 対象, string 名前)
        {
            // A private member declared in a base class is not returned by GetField on the derived
            // type. So each level is searched in turn, field before property, and
            // MissingMemberException is thrown when no level has the name.
            for (Type 型 = 対象.GetType(); 型 != null; 型 = 型.BaseType)
            {
                FieldInfo フィールド = 型.GetField(名前, 全メンバー | BindingFlags.DeclaredOnly);
                if (フィールド != null)
                {
                    return (T)フィールド.GetValue(対象);
                }
                PropertyInfo プロパティ = 型.GetProperty(名前, 全メンバー | BindingFlags.DeclaredOnly);
                if (プロパティ != null)
                {
                    return (T)プロパティ.GetValue(対象);
                }
            }
            throw new MissingMemberException(対象.GetType().Name, 名前);
        }

        /// <summary>
        /// 非公開または保護されたメソッドを呼び出す（OnMouseDown などでイベントを起こす）
        /// </summary>
        public static object 呼出(object 対象, string 名前, params object[] 引数)
        {
            for (Type 型 = 対象.GetType(); 型 != null; 型 = 型.BaseType)
            {
                // GetMethod matches by name only, so a type that declares overloads of the name
                // makes it throw AmbiguousMatchException. An exception thrown by the invoked
                // method arrives wrapped in TargetInvocationException.
                MethodInfo メソッド = 型.GetMethod(名前, 全メンバー | BindingFlags.DeclaredOnly);
                if (メソッド != null)
                {
                    return メソッド.Invoke(対象, 引数);
                }
            }
            throw new MissingMethodException(対象.GetType().Name, 名前);
        }

        /// <summary>
        /// 前回読み込んだファイル名（Properties.Settings.Default.CurrentFileName）を設定する
        /// </summary>
        public static void 前回のファイル(Type リーダー型, string ファイル名)
        {
            // The settings type is found by name inside the given reader's assembly, so each
            // reader assembly gets its own settings object. The value is only set here, not saved.
            Type 設定型 = リーダー型.Assembly.GetType("AozoraDocumentReader2005.Properties.Settings");
            object 設定 = 設定型.GetProperty("Default").GetValue(null);
            設定型.GetProperty("CurrentFileName").SetValue(設定, ファイル名);
        }

        /// <summary>
        /// 操作中に開くモーダル画面へ、開いた順に応答する（応答の余りや予期しない画面があれば失敗）
        /// </summary>
        public static void ダイアログ越し(Action 操作, params Action<Form>[] 応答)
        {
            Queue<Action<Form>> 残り = new Queue<Action<Form>>(応答);
            List<string> 予期しない画面 = new List<string>();
            Form 前の画面 = null;
            // This is a Windows Forms timer, which ticks on the UI thread. A modal dialog keeps
            // pumping messages, so ticks still run while 操作 is blocked inside ShowDialog.
            Timer タイマー = new Timer();
            タイマー.Interval = 100;
            タイマー.Tick += delegate
            {
                // The newest modal, visible form is the dialog just shown. Comparing with 前の画面
                // stops one dialog from being answered again on later ticks.
                Form 画面 = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (画面 != null && 画面 != 前の画面)
                {
                    前の画面 = 画面;
                    if (残り.Count > 0)
                    {
                        残り.Dequeue()(画面);
                    }
                    else
                    {
                        // An unexpected dialog is closed so the action can go on. Its title is
                        // kept and fails the assertion afterwards.
                        予期しない画面.Add(画面.Text);
                        画面.Close();
                    }
                }
            };
            タイマー.Start();
            try
            {
                操作();
            }
            finally
            {
                // The timer is stopped even if the action throws, so it cannot answer dialogs from
                // a later test.
                タイマー.Stop();
                タイマー.Dispose();
            }
            // Fails if any dialog went unanswered, or if any response was never used.
            Assert.Empty(予期しない画面);
            Assert.Empty(残り);
        }

        /// <summary>
        /// メニュー項目をクリックする
        /// </summary>
        public static void クリック(Form リーダー, string メニュー名, params Action<Form>[] 応答)
        {
            ダイアログ越し(() => 取得<ToolStripMenuItem>(リーダー, メニュー名).PerformClick(), 応答);
        }

        /// <summary>
        /// ファイル > 開く で、ファイル名を入力して開く（ファイルダイアログより先に出た画面は閉じ、後の予期しない画面として失敗させる）
        /// </summary>
        public static void 開く(Form リーダー, string ファイル名, params Action<Form>[] 後の応答)
        {
            FileDialog 画面 = 取得<FileDialog>(リーダー, "odgOpen");
            // 前回のフォルダでなくテスト用のフォルダから開く（画像のあるフォルダでは Mono のファイルダイアログが表示されないまま止まる）
            画面.InitialDirectory = フォルダ;
            Action<Form> 入力 = f =>
            {
                ComboBox ファイル名欄 = 取得<ComboBox>(画面, "fileNameComboBox");
                // When another dialog appears before the file dialog, it consumes this first
                // response and is closed. The file dialog then finds the queue one short and is
                // recorded as unexpected.
                if (ファイル名欄.FindForm() != f)
                {
                    f.Close();
                    return;
                }
                ファイル名欄.Text = ファイル名;
                取得<Button>(画面, "openSaveButton").PerformClick();
            };
            // The file-name response goes first in the queue. 後の応答 then answer any dialogs that
            // opening the file brings up.
            クリック(リーダー, "tsm開く", new[] { 入力 }.Concat(後の応答).ToArray());
        }

        /// <summary>
        /// フォントダイアログでサイズを入力して OK を押す応答
        /// </summary>
        public static Action<Form> フォントサイズ(Form リーダー, float サイズ)
        {
            FontDialog 画面 = 取得<FontDialog>(リーダー, "fdgFont");
            return f =>
            {
                ListBox 一覧 = 取得<ListBox>(画面, "fontsizeListBox");
                // Items are matched by their text against サイズ.ToString(), so 12f matches "12".
                // With no match IndexOf gives -1, which clears the selection.
                一覧.SelectedIndex = 一覧.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(サイズ.ToString());
                取得<Button>(画面, "okButton").PerformClick();
            };
        }

        /// <summary>
        /// メッセージボックスの見出しを記録して閉じる応答
        /// </summary>
        public static Action<Form> 見出しを記録(List<string> 見出し)
        {
            return f =>
            {
                見出し.Add(f.Text);
                f.Close();
            };
        }

        /// <summary>
        /// 画面上をクリックする（フォームの MouseDown）
        /// </summary>
        public static void 画面クリック(Form リーダー, int 横位置, int 縦位置)
        {
            // Calls the protected OnMouseDown, which raises the form's MouseDown handlers without
            // real input.
            呼出(リーダー, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 横位置, 縦位置, 0));
        }

        /// <summary>
        /// 画面上でマウスを動かす（フォームの MouseMove）
        /// </summary>
        public static void マウス移動(Form リーダー, int 横位置, int 縦位置)
        {
            呼出(リーダー, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 横位置, 縦位置, 0));
        }

        /// <summary>
        /// 表示中のラベル（描画順）
        /// </summary>
        public static List<Label> 表示ラベル(object 持ち主, string リスト名)
        {
            // Hidden labels are leftovers kept for reuse, so the Visible filter leaves only the
            // current page, in placement order.
            return 取得<List<Label>>(持ち主, リスト名).Where(l => l.Visible).ToList();
        }

        /// <summary>
        /// テスト用のフォルダ（ファイルダイアログはここから開く）
        /// </summary>
        public static readonly string フォルダ = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AozoraDocumentReader.Tests")).FullName;

        /// <summary>
        /// テスト用のフォルダに UTF-8 のテキストを書く
        /// </summary>
        public static string テキスト作成(string 名前, params string[] 段落)
        {
            // An existing file of the same name is overwritten. Each paragraph is written as one
            // line.
            string パス = Path.Combine(フォルダ, 名前);
            File.WriteAllLines(パス, 段落);
            return パス;
        }

        /// <summary>
        /// 互いに異なる漢字だけの段落（どの文字が画面にあるかで位置を確かめるため）
        /// </summary>
        public static string[] 異なる文字の段落(int 段落数, int 文字数)
        {
            // Code points count up from U+4E00, the start of the CJK Unified Ideographs block, so
            // no character repeats. For example, 2 paragraphs of 10 give U+4E00 to U+4E09 and
            // U+4E0A to U+4E13.
            return Enumerable.Range(0, 段落数)
                .Select(p => new string(Enumerable.Range(0, 文字数).Select(i => (char)(0x4E00 + p * 文字数 + i)).ToArray()))
                .ToArray();
        }
    }
}
