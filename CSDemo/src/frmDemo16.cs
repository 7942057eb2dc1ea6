/*
 * Displays a grid whose two amount columns are drawn as ledger fields ruled into twelve
 * fixed-width digit slots. The load handler sets up headers, merges, widths, numeric masks and
 * three sample rows with redraw turned off, then turns redraw back on. The owner-draw handler
 * wired in the designer handles columns 4 and 5. On fixed row 1 it writes one place label per
 * slot; on data rows it scales each value to cents, right-aligns the digits into the slots through
 * the Win32 DrawText call, and draws separators with the event's Graphics. The menu items close
 * the form or show a message box.
 */
using FlexCell;
using System;

namespace CSDemo
{
	/// <summary>
	/// <para>CSDemo - C#版本示例程序</para>
	/// <para>演示:财务绘图栏目</para>
	/// <para>TCGrid OwnerDraw 支持。这个例子演示了如何使用OwnerDraw 事件来绘制您所期望的各种单元格。</para>
	/// </summary>
    public partial class frmDemo16 : System.Windows.Forms.Form
    {

        private const int DI_NORMAL = 0x3;
        private const int DT_CALCRECT = 0x400;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_VCENTER = 0x4;
        private const int DT_CENTER = 0x1;

        [System.Runtime.InteropServices.DllImport("user32",
            EntryPoint = "DrawIconEx", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern int DrawIconEx(IntPtr hDC, int xLeft, int yTop, IntPtr hIcon, int cxWidth, int cyWidth, int istepIfAniCur, int hbrFlickerFreeDraw, int diFlags);

        /// <summary>
        /// Binds the ANSI DrawText export. The handler passes -1 as the count, so the length comes
        /// from the null-terminated string, and passes the RECT by reference as the box each
        /// character is centred in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32",
            EntryPoint = "DrawTextA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern int DrawText(IntPtr hDC, string lpStr, int nCount, ref RECT lpRect, int wFormat);

        public frmDemo16()
        {
            InitializeComponent();
        }


        //==================================
        //
        //  Paint TCGrid
        //
        //==================================

        //
        //========================================
        // Event procedure    : frmDemo16_Load
        //
        private void frmDemo16_Load(object sender, System.EventArgs e)
        {

            // Redraw stays off while the grid is filled and is turned back on, with a Refresh, at
            // the end of this method.
            grid1.AutoRedraw = false;

            // Let there be six columns in the grid.
            grid1.Cols = 6;

            // Prepare Header
            grid1.FixedRows = 2;

            // To Accomondate Whatever size the grid may be..
            grid1.AutoScale = true;

            // Set Drawing Mode.
            grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
            grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.Flat;
            grid1.BoldFixedCell = false;
            grid1.DisplayRowArrow = true;

            grid1.DefaultRowHeight = 30;

            grid1.SelectionBorderColor = System.Drawing.Color.FromArgb(120, 168, 198);
            grid1.BackColorSel = System.Drawing.Color.FromArgb(192, 192, 192);

            // Row 0 holds the column titles. Row 1 gets no text for columns 4 and 5 because the
            // owner-draw handler paints the place labels there.
            grid1.Cell(0, 1).Text = "记账日期";
            grid1.Cell(0, 2).Text = "科目编号";
            grid1.Cell(0, 3).Text = "科目名称";
            grid1.Cell(0, 4).Text = "借方金额";
            grid1.Cell(0, 5).Text = "贷方金额";

            grid1.Cell(0, 4).Alignment = AlignmentEnum.CenterCenter;
            grid1.Cell(0, 5).Alignment = AlignmentEnum.CenterCenter;

            // Columns 0 to 3 span both fixed rows. Columns 4 and 5 are not merged, so their title
            // stays in row 0 and row 1 remains a separate cell for the labels.
            grid1.Range(0, 0, 1, 0).Merge();
            grid1.Range(0, 1, 1, 1).Merge();			//Date.
            grid1.Range(0, 2, 1, 2).Merge();			//SubjectCode.
            grid1.Range(0, 3, 1, 3).Merge();			//SubjectName.

            // Specify column widths.
            grid1.Column(0).Width = 20;
            grid1.Column(1).Width = 80;
            grid1.Column(2).Width = 80;
            grid1.Column(3).Width = 125;
            // A width of 180 divides into twelve 15-pixel slots in the draw handler with no
            // remainder.
            grid1.Column(4).Width = 180;
            grid1.Column(5).Width = 180;

            // The mask keeps two decimals, which matches the draw handler's multiplication by 100
            // that turns the last two digits into the decimal slots.
            grid1.Column(4).Mask = MaskEnum.Number;
            grid1.Column(5).Mask = MaskEnum.Number;
            grid1.Column(4).DecimalLength = 2;
            grid1.Column(5).DecimalLength = 2;
            grid1.Column(4).Alignment = AlignmentEnum.RightCenter;
            grid1.Column(5).Alignment = AlignmentEnum.RightCenter;

            grid1.Cell(2, 1).Text = "2024-02-06";
            grid1.Cell(2, 2).Text = "1001";
            grid1.Cell(2, 3).Text = "现金";
            grid1.Cell(2, 4).Text = "2000";
            grid1.Cell(2, 5).Text = "0";

            grid1.Cell(3, 1).Text = "2024-02-06";
            grid1.Cell(3, 2).Text = "1002";
            grid1.Cell(3, 3).Text = "银行存款";
            grid1.Cell(3, 4).Text = "100800";
            grid1.Cell(3, 5).Text = "0";

            grid1.Cell(4, 1).Text = "2024-02-06";
            grid1.Cell(4, 2).Text = "113101";
            grid1.Cell(4, 3).Text = "应收账款-第一商厦";
            grid1.Cell(4, 4).Text = "6200";
            grid1.Cell(4, 5).Text = "0";

            // From here each paint of the amount columns goes through grid1_OwnerDrawCell.
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        //
        //========================================
        // Event procedure    : form_resize
        //
        private void frmDemo16_Resize(System.Object sender, System.EventArgs e)
        {
            grid1.Size = this.ClientSize;
        }

        //==================================
        //
        //  Owner Draw
        //
        //==================================

        //
        //========================================
        // Event procedure    : grid1_OwnerDrawCell
        //
        private void grid1_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
        {
            int colWidth;
            RECT r = default(RECT);

            // Only the two amount columns are drawn here; every other cell falls through without
            // setting Handled.
            if (e.Col == 4 || e.Col == 5)
            {
                if (e.Row == 1)
                {
                    // This is integer division, so with a 180-wide column each slot is 15 pixels,
                    // and any remainder would be left unused at the right edge.
                    colWidth = grid1.Column(e.Col).Width / 12;
                    // Twelve one-character place labels, highest place first; the last two label
                    // the decimal places.
                    string sText = "十亿千百十万千百十元角分";

                    r.Top = e.Bounds.Top;
                    r.Bottom = e.Bounds.Bottom;

                    int i;
                    // Slot i starts at Left + i*colWidth; for example, with 15-pixel slots, i = 3
                    // covers 45 to 60 from the cell's left edge.
                    for (i = 0; i <= 11; i++)
                    {
                        r.Left = e.Bounds.Left + (i * colWidth);
                        r.Right = r.Left + colWidth;
                        DrawText(e.hDC, sText.Substring(i, 1), -1, ref r, DT_SINGLELINE | DT_VCENTER | DT_CENTER);
                    }

                    // The eleven separators sit one pixel left of each inner slot boundary, with
                    // none before slot 0 or after slot 11.
                    for (i = 1; i <= 11; i++)
                    {
                        e.Graphics.DrawLine(System.Drawing.Pens.DarkGray, new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Top), new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Bottom - 2));
                    }

                    e.Handled = true;
                    return;
                }
                else if (e.Row > 1)
                {
                    colWidth = grid1.Column(e.Col).Width / 12;

                    // Empty cells get no digits but still get the ruled separators below.
                    if (grid1.Cell(e.Row, e.Col).Text.Length > 0)
                    {
                        // Scaling by 100 turns the amount into whole cents, so each digit,
                        // including the two decimals, maps to one slot.
                        double dGridValue = grid1.Cell(e.Row, e.Col).DoubleValue * 100;
                        // The "000" format rounds to an integer and pads to at least three digits,
                        // so 0 becomes "000" and fills the last three slots.
                        string sText = dGridValue.ToString("000");

                        int iLength = sText.Length;

                        r.Top = e.Bounds.Top;
                        r.Bottom = e.Bounds.Bottom;

                        int i;
                        for (i = 0; i < iLength; i++)
                        {
                            // Digits are right-aligned at slot 12 - length + i. For 100800 the
                            // text is "10080000" (length 8), so its digits fill slots 4 to 11 and
                            // the last two slots hold the cents.
                            r.Left = e.Bounds.Left + ((12 - iLength + i) * colWidth);
                            r.Right = r.Left + colWidth;
                            DrawText(e.hDC, sText.Substring(i, 1), -1, ref r, DT_SINGLELINE | DT_VCENTER | DT_CENTER);
                        }
                    }

                    // Separators 1, 4 and 7 (light blue) split the integer slots into groups of
                    // three, separator 10 (pink) lies between slot 9 and the first decimal slot,
                    // and the rest are light gray.
                    for (int i = 1; i <= 11; i++)
                    {
                        switch (i)
                        {
                            case 1:
                            case 4:
                            case 7:
                                e.Graphics.DrawLine(System.Drawing.Pens.LightBlue, new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Top), new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Bottom - 1));
                                break;
                            case 10:
                                e.Graphics.DrawLine(System.Drawing.Pens.Pink, new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Top), new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Bottom - 1));
                                break;
                            default:
                                e.Graphics.DrawLine(System.Drawing.Pens.LightGray, new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Top), new System.Drawing.Point(e.Bounds.Left + (i * colWidth) - 1, e.Bounds.Bottom - 1));
                                break;
                        }
                    }

                    // Handled is set for every data row, even an empty one, because the separators
                    // are always drawn.
                    e.Handled = true;
                }
            }
        }

        //
        //========================================
        // Event procedure    : mnuQuit_Click
        //
        private void mnuQuit_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        //
        //========================================
        // Event procedure    : mnuAbout_Click
        //
        // Shows a message box.
        private void mnuAbout_Click(System.Object sender, System.EventArgs e)
        {
            string strMessage = "本例程演示如何使用OwnerDraw模式绘制财务金额栏。";
            System.Windows.Forms.MessageBox.Show(strMessage, "演示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The field order Left, Top, Right, Bottom matches the Win32 RECT layout that DrawText
        /// receives by reference and reads as its bounding box.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

    }
}
