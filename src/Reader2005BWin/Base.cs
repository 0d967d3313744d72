/*
 * A settings dialog that edits six spacing values: horizontal and vertical margin, character,
 * line, ruby and left-ruby spacing. The constructor keeps the settings it is given and copies
 * those six values into the up/down boxes. 設定画面基本設定 starts from the kept settings and overwrites
 * just those six fields, so any other field comes back as it was received.
 */
using System;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    /// <summary>
    ///  Base.cs
    ///  基本設定（マージン、文字間、行間、ルビ間）を編集するダイアログ
    /// </summary>
    public partial class Base : Form
    {
        /// <summary>
        /// 受け取った基本設定（編集しない項目はそのまま返す）
        /// </summary>
        private SettingBase.Set 基本設定;

        /// <summary>
        /// 受け取った基本設定の値を各項目に表示する
        /// </summary>
        public Base(SettingBase.Set 基本設定)
        {
            InitializeComponent();
            this.基本設定 = 基本設定;
            // Setting Value outside the box's range (0 to 1000, from InitializeComponent) throws
            // ArgumentOutOfRangeException, so a stored value there stops the dialog from being
            // built.
            nud横マージン.Value = 基本設定.横マージン;
            nud縦マージン.Value = 基本設定.縦マージン;
            nud文字間.Value = 基本設定.文字間;
            nud行間.Value = 基本設定.行間;
            nudルビ間.Value = 基本設定.ルビ間;
            nud左ルビ間.Value = 基本設定.左ルビ間;
        }

        /// <summary>
        /// ダイアログで編集した基本設定
        /// </summary>
        public SettingBase.Set 設定画面基本設定
        {
            get
            {
                SettingBase.Set 設定 = 基本設定;
                // The boxes have no decimal places, so the cast to int keeps the whole number the
                // user entered.
                設定.横マージン = (int)nud横マージン.Value;
                設定.縦マージン = (int)nud縦マージン.Value;
                設定.文字間 = (int)nud文字間.Value;
                設定.行間 = (int)nud行間.Value;
                設定.ルビ間 = (int)nudルビ間.Value;
                設定.左ルビ間 = (int)nud左ルビ間.Value;
                return 設定;
            }
        }
    }
}
