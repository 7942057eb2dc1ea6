/*
 * Fills a FlexCell grid with one sample value per barcode type in rows 1 to 7 and a single QR code
 * spanning those rows, then lets the menu toggle barcode text and stretching, open a print preview
 * or close the form. The load handler sets everything up with AutoRedraw off, then turns it back
 * on and refreshes, so the grid is drawn once with all settings in place. Each toggle handler
 * flips its menu check mark and then copies it to the matching grid property, keeping the two in
 * step.
 */
using FlexCell;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSDemo
{
    public partial class frmDemo12 : Form
    {
        private void mnuDisplayBarcodeText_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first and then copied, so grid1.DisplayBarcodeText always
            // follows the menu; the designer starts this item checked.
            mnuDisplayBarcodeText.Checked = !mnuDisplayBarcodeText.Checked;
            grid1.DisplayBarcodeText = mnuDisplayBarcodeText.Checked;
        }

        private void mnuStretchBarcode_Click(object sender, EventArgs e)
        {
            // Same pattern as the text toggle; this item starts unchecked, so the first click
            // checks it and sets StretchBarcode to true.
            mnuStretchBarcode.Checked = !mnuStretchBarcode.Checked;
            grid1.StretchBarcode = mnuStretchBarcode.Checked;
        }

        private void mnuPrintPreview_Click(object sender, EventArgs e)
        {
            grid1.PrintPreview();
        }

        private void mnuQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            string strMessage;
            strMessage = "本例程演示如何使用条形码。";
            MessageBox.Show(strMessage, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void frmDemo12_Resize(object sender, EventArgs e)
        {
            grid1.Size = ClientSize;
        }

        private void frmDemo12_Load(object sender, EventArgs e)
        {
            // Redraw stays off while many cells are configured and is switched back on at the end,
            // followed by one Refresh.
            grid1.AutoRedraw = false;
            grid1.AutoScale = true;

            // 标题行高
            grid1.Row(0).Height = 20;
            // 将默认行高设置的大一些
            grid1.DefaultRowHeight = 50;
            grid1.CommentWindowWidth = 250;
            grid1.BoldFixedCell = false;
            grid1.ExtendLastCol = true;
            // Eleven rows give header row 0 plus rows 1 to 10; columns 1 to 3 hold the type name,
            // barcode and QR code.
            grid1.Rows = 11;
            grid1.Cols = 4;

            // 设置二维码模块大小
            Graphics g = CreateGraphics();
            // Scales a 3-pixel module by screen DPI over 96, e.g. 144 DPI gives 3 * 144 / 96 =
            // 4.5, truncated to 4 by the cast; at 96 DPI it stays 3.
            grid1.QRCodeModuleSize = (int)(3F * g.DpiX / 96F);
            g.Dispose();

            // 设置标题行样式
            grid1.Range(0, 1, 0, 2).Alignment = AlignmentEnum.CenterCenter;
            grid1.Cell(0, 1).Text = "类型";
            grid1.Cell(0, 2).Text = "条形码";
            grid1.Cell(0, 3).Text = "二维码";

            // 设置列宽
            grid1.Column(1).Width = 120;
            grid1.Column(2).Width = 300;
            grid1.Column(3).Width = 120;
            grid1.Column(1).Alignment = AlignmentEnum.LeftCenter;
            grid1.Column(2).Alignment = AlignmentEnum.CenterCenter;
            // The bold font covers rows 1 to 10 of the barcode column, including rows 8 to 10,
            // which get no values here.
            grid1.Range(1, 2, 10, 2).Font = new Font("Arial", 8, FontStyle.Bold);

            // EAN13（商品编码）
            grid1.Cell(1, 1).Text = "EAN13";
            grid1.Cell(1, 1).Comment = "EAN13是商品编码，必须是13位数字，第13位是根据前面12位运算后得到的。";
            // Weighting the first 12 digits alternately by 1 and 3 gives 26 + 66 = 92, and 10
            // minus 92 mod 10 gives 8, the final digit supplied here.
            grid1.Cell(1, 2).Text = "1234567890128";
            grid1.Cell(1, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(1, 2).BarcodeType = BarcodeTypeEnum.Ean13;

            // CODE39（工业码）
            grid1.Cell(2, 1).Text = "CODE39";
            grid1.Cell(2, 1).Comment = "CODE39支持的字符：空格, 数字, 大写字母, $, %, *, +, -, ., /。";
            grid1.Cell(2, 2).Text = "202201010888";
            grid1.Cell(2, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(2, 2).BarcodeType = BarcodeTypeEnum.Code39;

            // CODE128A
            grid1.Cell(3, 1).Text = "CODE128A";
            grid1.Cell(3, 1).Comment = "CODE128A支持的字符：空格, 数字, 大写字母, 标点符号, @, #, $, %, ^, &, +, -, *, /。";
            grid1.Cell(3, 2).Text = "123-456-7890";
            grid1.Cell(3, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(3, 2).BarcodeType = BarcodeTypeEnum.Code128A;

            // CODE128B
            grid1.Cell(4, 1).Text = "CODE128B";
            grid1.Cell(4, 1).Comment = "CODE128B支持的字符：空格, 数字, 小写字母, 大写字母, 标点符号, @, #, $, %, ^, &, +, -, *, /, ~。";
            grid1.Cell(4, 2).Text = "FLEX-20220101";
            grid1.Cell(4, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(4, 2).BarcodeType = BarcodeTypeEnum.Code128B;

            // CODE128C
            grid1.Cell(5, 1).Text = "CODE128C";
            grid1.Cell(5, 1).Comment = "CODE128C只能包含数字。";
            grid1.Cell(5, 2).Text = "20220101001010020001";
            grid1.Cell(5, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(5, 2).BarcodeType = BarcodeTypeEnum.Code128C;

            // EAN128（物流码）
            grid1.Cell(6, 1).Text = "EAN128";
            grid1.Cell(6, 1).Comment = "EAN128支持应用标识符，在两段数据之间可以插入FNC1分隔符（\\F）。";
            // The C# escape leaves the two characters \F in the cell text, placed between the two
            // data parts as the separator described in the cell comment.
            grid1.Cell(6, 2).Text = "0199310095000358\\F3008";
            grid1.Cell(6, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(6, 2).BarcodeType = BarcodeTypeEnum.Ean128;

            // Interleaved2of5
            grid1.Cell(7, 1).Text = "INTERLEAVED2OF5";
            grid1.Cell(7, 1).Comment = "Interleaved2of5只能包含数字，数字的长度必须为偶数。";
            // Twenty digits, meeting the even-length rule stated in this row's comment.
            grid1.Cell(7, 2).Text = "20220101001010020001";
            grid1.Cell(7, 2).CellType = CellTypeEnum.Barcode;
            grid1.Cell(7, 2).BarcodeType = BarcodeTypeEnum.Interleaved2of5;

            // 二维码
            grid1.CorrectionLevel = CorrectionLevelEnum.Medium;
            grid1.Cell(1, 3).Text = "http://www.sample.example";
            grid1.Cell(1, 3).BackColor = Color.LightBlue;
            grid1.Cell(1, 3).CellType = CellTypeEnum.QRCode;
            // Text, colour and cell type are set on cell (1, 3) first; merging rows 1 to 7 then
            // lets that one QR code span all seven barcode rows.
            grid1.Range(1, 3, 7, 3).Merge();
            
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        public frmDemo12()
        {
            InitializeComponent();
        }
    }
}
