using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// This class is the main user control of Terminal interface
    /// </summary>
    public partial class  TerminalControl : UserControl
    {
        /// <summary>
        /// Indicates whether the background color is reversed
        /// </summary>
        private bool currentReverse = false;

        /// <summary>
        /// Index of the background color in the colors list
        /// </summary>
        private byte currentBColor = 0;

        /// <summary>
        /// Stores the horizontal coordinate of current terminal position. The valid value is 0-79 (79 included)
        /// </summary>
        private int termx;

        /// <summary>
        /// Stores the vertical coordinate of the curent terminal position. The valid value is 0 ~ 24 (24 included)
        /// </summary>
        private int termy;

        /// <summary>
        /// Indicates the width of font used
        /// </summary>
        private int fontx;

        /// <summary>
        /// Indicates the height of the font used
        /// </summary>
        private int fonty;

        /// <summary>
        /// Indicates whether the terminal screen shall be re-drawn
        /// </summary>
        private bool displayChanges = false;

        /// <summary>
        /// Indicates the content of the terminal screeen
        /// </summary>
        public char[] screen = new char[80 * 25];

        /// <summary>
        /// Indicates the color of the foreground for the content in the termimal screen
        /// </summary>
        private byte[] screenFColor = new byte[80 * 25];

        /// <summary>
        /// Indicates the color of the background for the content in the termimal screen
        /// </summary>
        private byte[] screenBColor = new byte[80 * 25];

        /// <summary>
        /// Index of the color of the foreground in the color list
        /// </summary>
        private byte currentFColor = 7;

        /// <summary>
        /// Indicates whether UTF8 terminal emulation is enabled
        /// </summary>
        public bool UTF8TerminalEmulation = false;

        /// <summary>
        /// Uses for storing UTF8 encoding data
        /// </summary>
        char utf8accumulator = '\0';

        /// <summary>
        /// Indicates the count of bytes accumulated calculating a UTF8 character.
        /// </summary>
        int utf8accumulatorCount = 0;

        /// <summary>
        /// Indicates whether the line feed wrap occurs
        /// </summary>
        private bool lineWrap = true;

        /// <summary>
        /// The list of color used to draw text
        /// </summary>
        private SolidBrush[] colors = new SolidBrush[16];

        /// <summary>
        /// Gets or sets the font used
        /// </summary>
        private Font TermFont = new Font("Courier New", 13f);

        /// <summary>
        /// Indicates the corresponding Unicode code given an ASCII code
        /// </summary>
        private char[] AsciiToUnicode = new char[128] {'Ç','ü','é','â','ä','à','å','ç','ê','ë','è','ï','î','ì','Ä','Å',
        'É','æ','Æ','ô','ö','ò','û','ù','ÿ','Ö','Ü','¢','£','¥','₧','ƒ',
        'á','í','ó','ú','ñ','Ñ','ª','Ú','¿','⌐','¬','½','¼','¡','«','»',
        '▓','▒','░','│','┤','╡','╢','╖','╕','╣','║','╗','╝','╜','╛','┐',
        '└','┴','┬','├','─','┼','╞','╟','╚','╔','╩','╦','╠','═','╬','╧',
        '╨','╤','╥','╨','╘','╒','╓','╫','╪','┘','┌','█','▄','▋','▐','▀',
        'α','ß','Γ','π','Σ','σ','µ','τ','φ','θ','Ω','δ','∞','ø','ε','∏',
        '≡','±','≥','≦','⌠','⌡','÷','≈','°','•','·','√','ⁿ','²','∎','\u00A0'};

        /// <summary>
        /// Gets the font of the control
        /// </summary>
        public override Font Font
        {
            get
            {
                return TermFont;
            }
            set
            {
                // The setter calls OnFontChanged, which recomputes the cell size from the new font
                // and resizes the control to 80 by 25 cells.
                TermFont = value;
                OnFontChanged(null);
            }
        }

        /// <summary>
        /// Gets the width of each font
        /// </summary>
        public int TermFontWidth
        {
            get
            {
                return this.fontx;
            }
        }

        /// <summary>
        /// Gets the height of  each font
        /// </summary>
        public int TermFontHeight
        {
            get
            {
                return this.fonty;
            }
        }

        /// <summary>
        /// Gets the horizontal position for cursor
        /// </summary>
        public int TermCursorX
        {
            get 
            { 
                return this.termx; 
            }
        }

        /// <summary>
        /// Gets the vertical position for cursor
        /// </summary>
        public int TermCursorY
        {
            get
            {
                return this.termy;
            }
        }

        /// <summary>
        /// the constructor method of the class
        /// </summary>
        public TerminalControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The event handler for load event
        /// </summary>
        /// <param name="sender">UI instance</param>
        /// <param name="e">Event data instance</param>
        private void TerminalControl_Load(object sender, EventArgs e)
        {
            Setup();
        }

        /// <summary>
        /// Initialize color list and clear the screen
        /// </summary>
        private void Setup()
        {
            // initialize SolidBrush colors
            // 0 ~ 7 are the normal ANSI colors and 8 ~ 15 are the bright ones,
            // both sets are used in foreground and background colors.
            colors[0] = new SolidBrush(Color.FromArgb(0, 0, 0));            
            // Indices 0 to 7 are the normal colours at 187 and 8 to 15 are their bright versions
            // at 85 and 255, so colour i brightens to i + 8.
            colors[1] = new SolidBrush(Color.FromArgb(187, 0, 0));
            colors[2] = new SolidBrush(Color.FromArgb(0, 187, 0));
            colors[3] = new SolidBrush(Color.FromArgb(187, 187, 0));
            colors[4] = new SolidBrush(Color.FromArgb(0, 0, 187));
            colors[5] = new SolidBrush(Color.FromArgb(187, 0, 187));
            colors[6] = new SolidBrush(Color.FromArgb(0, 187, 187));
            colors[7] = new SolidBrush(Color.FromArgb(187, 187, 187));
            colors[8] = new SolidBrush(Color.FromArgb(85, 85, 85));
            colors[9] = new SolidBrush(Color.FromArgb(255, 85, 85));
            colors[10] = new SolidBrush(Color.FromArgb(85, 255, 85));
            colors[11] = new SolidBrush(Color.FromArgb(255, 255, 85));
            colors[12] = new SolidBrush(Color.FromArgb(85, 85, 255));
            colors[13] = new SolidBrush(Color.FromArgb(255, 85, 255));
            colors[14] = new SolidBrush(Color.FromArgb(85, 255, 255));
            colors[15] = new SolidBrush(Color.FromArgb(255, 255, 255));

            ClearScreen();
        }

        /// <summary>
        /// clear the content of screen array
        /// </summary>
        public void ClearScreen()
        {
            // '\0' marks an empty cell; OnPaint draws no glyph for it but still fills its
            // background.
            Array.Clear(screen, 0, 80 * 25);

            // Clear the local color buffers too
            for (int i = 0; i < 80; i++)
            {
                // Row 0 is filled with the current colours first and then copied onto every row,
                // so the whole screen takes the current colours.
                screenFColor[i] = currentFColor;
                screenBColor[i] = currentBColor;
            }
            for (int i = 0; i < 25; i++)
            {
                Array.Copy(screenFColor, 0, screenFColor, (i * 80), 80);
                Array.Copy(screenBColor, 0, screenBColor, (i * 80), 80);
            }

            termx = 0;
            termy = 0;
            this.Invalidate();
            // The flag is cleared because Invalidate has already queued a full repaint.
            displayChanges = false;
        }

        /// <summary>
        /// Reset terminal screen
        /// </summary>
        public void ResetScreen()
        {
            // Attributes are reset before clearing, so the cleared cells get the default grey on
            // black.
            currentReverse = false;
            currentBColor = 0;
            currentFColor = 7;

            ClearScreen();
        }

        /// <summary>
        /// The main method of manipulating the terminal screen
        /// </summary>
        /// <param name="code">Escape code</param>
        /// <param name="args">The parameters for the escape code</param>
        public void ProcessEscapeCode(SerialHighDriver.EscCode code, int[] args)
        {
            //First sortout the SerialHighDriver.EscCodes we can actually handle
            switch (code)
            {
                case SerialHighDriver.EscCode.c:
                    ResetScreen();
                    break;
                case SerialHighDriver.EscCode.J:
                    // J clears the whole screen whatever its arguments are.
                    ClearScreen();
                    break;
                case SerialHighDriver.EscCode.h:
                    lineWrap = true;
                    break;
                case SerialHighDriver.EscCode.l:
                    lineWrap = false;
                    break;
                case SerialHighDriver.EscCode.m:
                    // Arguments apply in order; for example "0;1;31" resets, then brightens colour
                    // 7 to 15, and then 31 keeps the bright flag and gives 1 + 8 = 9. No arguments
                    // means 0, a reset.
                    if (args.Length == 0) args = new int[] { 0 };
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (args[i] == 0)
                        {
                            currentBColor = 0;
                            currentFColor = 7;
                            currentReverse = false;
                        }
                        else if (args[i] == 1)
                        {
                            if (currentFColor < 8) currentFColor += 8;
                        }
                        else if (args[i] == 2 || args[i] == 22)
                        {
                            if (currentFColor >= 8) currentFColor -= 8;
                        }
                        else if (args[i] == 7)
                        {
                            currentReverse = true;
                        }
                        else if (args[i] == 27)
                        {
                            currentReverse = false;
                        }
                        else if (args[i] >= 30 && args[i] <= 39)
                        {
                            // The bright bit survives a new base colour; with colour 10 active, 34
                            // gives 4 + 8 = 12.
                            bool bright = (currentFColor >= 8);
                            currentFColor = (byte)(args[i] - 30);
                            if (bright && currentFColor < 8) currentFColor += 8;
                        }
                        else if (args[i] >= 40 && args[i] <= 49)
                        {
                            currentBColor = (byte)(args[i] - 40);
                        }
                        else if (args[i] >= 90 && args[i] <= 97)
                        {
                            // 90 to 97 select bright colours directly; for example 91 - 82 = 9.
                            currentFColor = (byte)(args[i] - 82);
                        }
                        else if (args[i] >= 100 && args[i] <= 107)
                        {
                            // 100 to 107 select bright backgrounds; for example 104 - 92 = 12.
                            currentBColor = (byte)(args[i] - 92);
                        }
                    }
                    break;
                case SerialHighDriver.EscCode.H:
                    {
                        // Only the two-argument form is handled, as row then column, both 1-based.
                        // Values below 1 are written back into the caller's array as 1, and the
                        // result is capped at row 24 and column 79, so "5;10" gives termy 4 and
                        // termx 9.
                        if (args.Length == 2)
                        {
                            if (args[0] < 1)
                                args[0] = 1;
                            if (args[1] < 1)
                                args[1] = 1;

                            termy = Math.Min(args[0] - 1, 24);
                            termx = Math.Min(args[1] - 1, 79);
                            displayChanges = true;
                        }
                    }
                    break;
                case SerialHighDriver.EscCode.K:
                    {
                        int i;
                        // No argument or 0 erases from the cursor to the end of the line, 1 erases
                        // from the start of the line up to but not including the cursor, and 2
                        // erases the whole row. Other values are ignored.
                        if (args.Length == 0 || (args.Length == 1 && args[0] == 0))
                        {
                            if (!currentReverse)
                            {
                                for (i = termx; i < 80; i++)
                                {
                                    // Erased cells keep colours, either the current pair or the
                                    // swapped pair when reverse is on, so their background is
                                    // still painted.
                                    int n = i + (termy * 80);
                                    screen[n] = '\0';
                                    screenFColor[n] = currentFColor;
                                    screenBColor[n] = currentBColor;
                                }
                            }
                            else
                            {
                                for (i = termx; i < 80; i++)
                                {
                                    int n = i + (termy * 80);
                                    screen[n] = '\0';
                                    screenFColor[n] = currentBColor;
                                    screenBColor[n] = currentFColor;
                                }
                            }
                            displayChanges = true;
                        }
                        else if (args.Length == 1)
                        {
                            if (args[0] == 1)
                            {
                                if (!currentReverse)
                                {
                                    for (i = 0; i < termx; i++)
                                    {
                                        int n = i + (termy * 80);
                                        screen[n] = '\0';
                                        screenFColor[n] = currentFColor;
                                        screenBColor[n] = currentBColor;
                                    }
                                }
                                else
                                {
                                    for (i = 0; i < termx; i++)
                                    {
                                        int n = i + (termy * 80);
                                        screen[n] = '\0';
                                        screenFColor[n] = currentBColor;
                                        screenBColor[n] = currentFColor;

                                    }
                                }
                                displayChanges = true;
                            }
                            else if (args[0] == 2)
                            {
                                if (!currentReverse)
                                {
                                    for (i = 0; i < 80; i++)
                                    {
                                        int n = i + (termy * 80);
                                        screen[n] = '\0';
                                        screenFColor[n] = currentFColor;
                                        screenBColor[n] = currentBColor;
                                    }
                                }
                                else
                                {
                                    for (i = 0; i < 80; i++)
                                    {
                                        int n = i + (termy * 80);
                                        screen[n] = '\0';
                                        screenFColor[n] = currentBColor;
                                        screenBColor[n] = currentFColor;
                                    }
                                }
                                displayChanges = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This method handles some Windows messages
        /// </summary>
        /// <param name="messg">message to handle</param>
        protected override void WndProc(ref Message messg)
        {
            // Drop WM_ERASEBKGND (20), the whole control is drawn in OnPaint
            if (messg.Msg == 20)
            {
                // Changing the id to 0 still passes a message to the base handler, but one that
                // does nothing.
                messg.Msg = 0;
            }

            base.WndProc(ref messg);
        }

        /// <summary>
        /// Redraw terminal screen on need
        /// </summary>
        public void InvalidateTerminal()
        {
            // Writes only set a flag, so many characters can be batched into a single repaint when
            // the caller asks for it.
            if (displayChanges == true)
            {
                this.Invalidate();
                displayChanges = false;
            }
        }

        /// <summary>
        /// When control needs painting
        /// </summary>
        /// <param name="e">PaintEventArgs that contains the Graphics object used to paint</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // Draw the background color
            int k;
            int fc;
            Rectangle r, r2;
            int yy = 0;
            // r2 is one character cell; only its X and Y change while the screen is walked.
            r2 = new Rectangle(0, yy, fontx, fonty);
            for (int y = 0; y < 25; y++)
            {
                // k counts how many cells remain in the current run of equal background colour.
                // For a row starting 0,0,4, x=0 fills two cells at once, k reaches 0 again at x=2,
                // and a new run is measured there.
                k = 0; // state indicator: a positive value indicates the working state of a color and the value indicates the life time of the state in 80.
                r2.Y = yy + fonty * y;
                for (int x = 0; x < 80; x++)
                {
                    if (k == 0)
                    {
                        // not in DrawColor state
                        k = 1;
                        fc = screenBColor[x + (80 * y)];
                        for (int i = x + 1; i < 80 && fc == screenBColor[i + (80 * y)]; i++)
                        {
                            k++;
                        }
                        r = new Rectangle(x * fontx, yy + y * fonty, fontx * k, fonty); // calculate the positon to draw
                        // Draw the color background and clip
                        // Runs outside the clip rectangle are skipped, so a partial invalidate
                        // only repaints what it covers.
                        if (e.ClipRectangle.IntersectsWith(r))
                            e.Graphics.FillRectangle(colors[fc], r);
                    }
                    // Draw the character
                    // if character exists or cursor is on it, draw it
                    if ((screen[x + 80 * y] > ' ') || (x == termx && y == termy))
                    {
                        r2.X = fontx * x;
                        // If inside the clipping rectangle, then redraw this part
                        if (e.ClipRectangle.IntersectsWith(r2))
                        {
                            // The underscore gets a box starting 5 pixels higher and 8 pixels
                            // taller, so its low stroke is not cut off at the bottom of the cell.
                            if (screen[x + (80 * y)] == '_')
                            {
                                e.Graphics.DrawString("" + screen[x + (80 * y)], Font, colors[screenFColor[x + (80 * y)]], new Rectangle(r2.X, r2.Y - 5, r2.Width, r2.Height + 8), format);
                            }
                            else if (screen[x + (80 * y)] > ' ')
                            {
                                e.Graphics.DrawString("" + screen[x + (80 * y)], Font, colors[screenFColor[x + (80 * y)]], r2, format);
                            }
                            else
                            {
                                // A blank cell under the cursor gets its background refilled
                                // before the cursor bar is drawn on it.
                                e.Graphics.FillRectangle(colors[screenBColor[x + (80 * y)]], r2.X, r2.Y, r2.Width, r2.Height);
                            }
                        }
                        // Draw the cursor
                        if (x == termx && y == termy)
                        {
                            // The cursor is the bottom fifth of the cell, always in colour 7; with
                            // fonty 20, bottom becomes 16 and the bar is 4 pixels high.
                            int bottom = r2.Bottom - r2.Y;
                            bottom -= bottom / 5;
                            e.Graphics.FillRectangle(colors[7], r2.X, r2.Y + bottom, r2.Width, r2.Height - bottom);
                        }
                    }
                    k--;
                }
            }
            format.Dispose();
        }

        /// <summary>
        /// Set the suitable size for the terminal frame
        /// </summary>
        /// <param name="s">size of terminal window</param>
        /// <returns>font size</returns>
        public System.Drawing.Size SetSize(int s)
        {
            Font f = null;
            string fontfamily = "Courier New";

            OperatingSystem os = Environment.OSVersion;
            // For a zh-CHS UI, the font depends on the Windows major version; every other culture
            // uses Courier New.
            if (Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("zh-CHS")))
            {
                if (os.Version.Major == 6)
                    fontfamily = "Microsoft YaHei";
                else if (os.Version.Major == 5)
                    fontfamily = "SimSun";
                else
                    fontfamily = "Courier New";
            }
            else
            {
                fontfamily = "Courier New";
            }

            // Only values 1 to 5 select a font; 4 and 5 are bold.
            switch (s)
            {
                case 1:
                    f = new Font(fontfamily, 8.0f); break;
                case 2:
                    f = new Font(fontfamily, 11.0f); break;
                case 3:
                    f = new Font(fontfamily, 13.0f); break;
                case 4:
                    f = new Font(fontfamily, 15.0f, FontStyle.Bold); break;
                case 5:
                    f = new Font(fontfamily, 18.0f, FontStyle.Bold); break;
            }
            Font = f;
            Size size = TextRenderer.MeasureText("M", f);

            // This uses the same cell rule as OnFontChanged, half the width of a measured "M". For
            // example, "M" at 20×18 gives 10×80 = 800 by 18×25 = 450.
            return new Size((size.Width / 2) * 80, size.Height * 25);
        }

        /// <summary>
        /// The event handler uitrilized for font changing
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnFontChanged(EventArgs e)
        {
            // Base is not called, so the null argument passed by the Font setter is never
            // forwarded.
            Size mSize;

            mSize = TextRenderer.MeasureText("M", Font);
            fontx = mSize.Width / 2;
            fonty = mSize.Height;

            this.Size = new Size(fontx * 80, fonty * 25);
            this.Invalidate();
        }

        /// <summary>
        /// Sets the size of the font according to the target size
        /// </summary>
        /// <param name="targetsize">target size</param>
        /// <returns>actual size given font</returns>
        public Size SetFontForSize(Size targetsize)
        {
            if (TermFont == null)
            {
                // Without a font there is nothing to measure, and 1×1 is returned.
                return new Size(1, 1);
            }

            // This is the per-cell pixel budget; a target of 800×450 allows 10 by 18 pixels per
            // cell.
            int fontScaleX = targetsize.Width / 80;
            int fontScaleY = targetsize.Height / 25;
            Font f;
            Size textSize;
            float size = 0.0f;

            // The font grows in 0.5-point steps until a step overflows the budget, and the size
            // one step below that is used.
            do
            {
                size += 0.5f;
                f = new Font(TermFont.FontFamily, size, TermFont.Style);
                textSize = TextRenderer.MeasureText("M", f);
                f.Dispose();
            } while ((textSize.Width / 2) <= fontScaleX && textSize.Height <= fontScaleY);
            // If 0.5 already overflows, the result is 1.0 - 0.5 = 0.5, because a Font of size 0
            // throws.
            if (size == 0.5)
            {
                size = 1.0f; // the font can't scale below one pixel
            }
            Font = new Font(TermFont.FontFamily, size - 0.5f, TermFont.Style);
            // This returns the size that the Font setter just applied, which can fall short of the
            // target.
            return this.Size;
        }

        /// <summary>
        /// The method uilized to process incoming character
        /// </summary>
        /// <param name="c">the incoming characters</param>
        public void WriteChar(char c)
        {
            // NUL is dropped before the change flag is set, so it triggers no repaint.
            if (c == 0x00) //Valid however we don't wish to display this
                return;

            displayChanges = true;

            if (UTF8TerminalEmulation)
            {
                // Try to decode a UTF-8 code point here
                bool handled = true;

                // A byte below 0x80 is shown as is and cancels any pending multi-byte sequence.
                if (0 == (c & 0x80))
                {
                    utf8accumulator = c;
                    utf8accumulatorCount = 0;
                    handled = false;
                }
                else if (0xC0 == (c & 0xE0))
                {
                    // A two-byte lead keeps 5 payload bits and waits for one continuation byte.
                    // For example, C3 A9 gives 3 << 6 = 192, plus 0x29 = 233, which is 'é'.
                    utf8accumulator = (char)(c & 0x1f);
                    utf8accumulatorCount = 1;
                    handled = true;
                }
                else if (0xE0 == (c & 0xF0))
                {
                    // A three-byte lead keeps 4 payload bits and waits for two continuation bytes.
                    // Bytes of 0xF0 and above match no branch and are dropped without touching the
                    // pending state.
                    utf8accumulator = (char)(c & 0x0f);
                    utf8accumulatorCount = 2;
                    handled = true;
                }
                else if (0x80 == (c & 0xC0))
                {
                    // Each continuation byte adds 6 bits; the character is only emitted once the
                    // count reaches 0.
                    if (utf8accumulatorCount > 0)
                    {
                        utf8accumulator <<= 6;
                        utf8accumulator += (char)(c & 0x3f);
                        utf8accumulatorCount--;
                        handled = (0 != utf8accumulatorCount);
                    }
                    else
                    {
                        // A continuation byte with no lead pending is discarded and resets the
                        // accumulator.
                        utf8accumulator = '\0';
                        utf8accumulatorCount = 0;
                        handled = true;
                    }
                }

                if (handled)
                    return;

                c = utf8accumulator;
            }
            else if ((c & 0x80) != 0)
            {
                // Without UTF-8, bytes 0x80 to 0xFF are looked up by their low 7 bits; for
                // example, 0x82 becomes table entry 2, 'é'.
                c = AsciiToUnicode[(c & 0x7f)];
            }
            // Now, replace any of the many sequences we don't want displayed as is
            switch (c)
            {
                // 24 and 25 are stored as arrow glyphs; other control codes not handled below are
                // stored but never drawn, since OnPaint skips anything up to ' '.
                case (char)24:
                    c = '\u2191';
                    break;
                case (char)25:
                    c = '\u2193';
                    break;
            }

            // The cursor is logged and clamped before it is used as an index into the buffers.
            if (termx > 79 || termy > 24)
            {
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Error, string.Format(global::ManageabilityControls.Properties.Resources.WriteCharOutOfScreen, termx, termy));

                if (termx > 79)
                    termx = 79;
                if (termy > 24)
                    termy = 24;
            }

            switch (c)
            {
                case (char)0x08:
                    // Backspace moves left and blanks that cell, and does nothing in column 0.
                    if (termx > 0)
                    {
                        termx = termx - 1;
                        screen[termx + (80 * termy)] = '\0';
                    }
                    break;
                case (char)0x0A:
                    // LF only moves down a row and keeps the column; CR is handled separately.
                    termy++;
                    if (termy == 25)
                    {
                        // All three buffers shift up together so every character keeps its
                        // colours, and the freed bottom row is zeroed.
                        Array.Copy(screen, 80, screen, 0, 80 * 24);
                        Array.Copy(screenFColor, 80, screenFColor, 0, 80 * 24);
                        Array.Copy(screenBColor, 80, screenBColor, 0, 80 * 24);
                        Array.Clear(screen, 80 * 24, 80);
                        Array.Clear(screenFColor, 80 * 24, 80);
                        Array.Clear(screenBColor, 80 * 24, 80);
                        termy = 24;
                    }
                    break;
                case (char)0x0D:
                    termx = 0;
                    break; 
                default:
                    int pos = termx + (80 * termy);
                    screen[pos] = c;
                    // Reverse video stores the pair swapped per cell, so later attribute changes
                    // do not affect cells already written.
                    if (currentReverse == false)
                    {
                        screenFColor[pos] = currentFColor;
                        screenBColor[pos] = currentBColor;
                    }
                    else
                    {
                        screenFColor[pos] = currentBColor;
                        screenBColor[pos] = currentFColor;
                    }

                    termx++;

                    // Past column 79 the column returns to 0. With wrap on the row advances, and a
                    // row past 24 goes back to row 0 instead of scrolling; with wrap off the same
                    // row is overwritten.
                    if (termx >= 80)
                    {
                        termx = 0;
                        if (lineWrap)
                            termy++;
                        if (termy >= 25) 
                            termy = 0;
                    }

                    break;
            }
        }

        /// <summary>
        /// Determines whether a specified key is key input
        /// </summary>
        /// <param name="keyData">Specified key</param>
        /// <returns>True if input key, falseid input key</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are claimed as input so they reach the key events instead of moving
            // focus.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Left:
                    return true;
                 default:
                    return base.IsInputKey(keyData);
            }
        }
    }
}
