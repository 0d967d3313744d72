/*
 * Holds a flat set of mutable values (a page number, a height and width, and two parallel groups
 * of font settings), each behind a property that reads and writes its backing field with no checks
 * or side effects.
 */
using System.Drawing;

namespace AozoraDocumentReader2005
{
    /// <summary>
    /// No constructor sets anything, so a new instance has zero numbers, false flags, null names
    /// and FontStyle.Regular styles until a caller assigns them.
    /// </summary>
    public class EverySettings
    {
        private int page;
        public int Page
        {
            get
            {
                return page;
            }

            set
            {
                page = value;
            }
        }

        /// <summary>
        /// Height and Width accept any int, including zero or negatives; nothing here keeps them in
        /// a range.
        /// </summary>
        private int height;
        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        private int width;
        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        /// <summary>
        /// The font is kept as separate name, size and style values rather than a Font object, so
        /// nothing here creates or disposes a font.
        /// </summary>
        private bool lblFontOriginal;
        public bool LblFontOriginal
        {
            get
            {
                return lblFontOriginal;
            }

            set
            {
                lblFontOriginal = value;
            }
        }

        private string lblFontName;
        public string LblFontName
        {
            get
            {
                return lblFontName;
            }

            set
            {
                lblFontName = value;
            }
        }

        private float lblFontSize;
        public float LblFontSize
        {
            get
            {
                return lblFontSize;
            }

            set
            {
                lblFontSize = value;
            }
        }

        /// <summary>
        /// FontStyle is a flags enum, so one value can combine Bold, Italic, Underline and
        /// Strikeout.
        /// </summary>
        private FontStyle lblFontStyle;
        public FontStyle LblFontStyle
        {
            get
            {
                return lblFontStyle;
            }

            set
            {
                lblFontStyle = value;
            }
        }

        /// <summary>
        /// The LblRubi group mirrors the Lbl group field for field but is stored separately, so
        /// setting one group leaves the other unchanged.
        /// </summary>
        private bool lblRubiFontOriginal;
        public bool LblRubiFontOriginal
        {
            get
            {
                return lblRubiFontOriginal;
            }

            set
            {
                lblRubiFontOriginal = value;
            }
        }


        private string lblRubiFontName;
        public string LblRubiFontName
        {
            get
            {
                return lblRubiFontName;
            }

            set
            {
                lblRubiFontName = value;
            }
        }

        private float lblRubiFontSize;
        public float LblRubiFontSize
        {
            get
            {
                return lblRubiFontSize;
            }

            set
            {
                lblRubiFontSize = value;
            }
        }

        private FontStyle lblRubiFontStyle;
        public FontStyle LblRubiFontStyle
        {
            get
            {
                return lblRubiFontStyle;
            }

            set
            {
                lblRubiFontStyle = value;
            }
        }
    }
}
