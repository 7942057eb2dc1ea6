/*
 * The form connects a designer-built menu to the single FlexCell grid, grid1; most click handlers
 * make one call on the grid or on its current Selection. Load turns on row numbers and changes the
 * two sample menu captions to full paths under the startup folder, and the sample handlers open
 * those same paths. The save and export handlers show a message only when the grid call returns
 * true. Page setup, preview, print, merge and unmerge catch exceptions and show their message
 * instead. The font and color handlers start the dialog from the ActiveCell but apply the user's
 * choice to the whole Selection.
 */
using FlexCell;
using System;
using System.Windows.Forms;

namespace CSDemo
{
	public partial class frmDemo2 : Form
	{
		public frmDemo2()
		{
			// InitializeComponent creates the menu tree and attaches the Load and Click handlers
			// below. None of them will run if this call is removed.
			InitializeComponent();
		}


		private void frmDemo2_Load(object sender, EventArgs e)
		{
			// Row numbers are switched on once when the form loads, before the user opens or
			// creates any content.
			this.grid1.DisplayRowNumber = true;
			// The caption shows the full path that mnuFLXSample_Click opens. Both build the string
			// the same way from Application.StartupPath, so a change to the file name or folder
			// must be made in both places.
			this.mnuFLXSample.Text = Application.StartupPath + @"\" + "Sample.flx";
			this.mnuXMLSample.Text = Application.StartupPath + @"\" + "Sample.xml";
		}


		private void mnuNew_Click(object sender, EventArgs e)
		{
			grid1.NewFile();
		}


		private void mnuOpen_Click(object sender, EventArgs e)
		{
			grid1.OpenFile("");
		}


		private void mnuSave_Click(object sender, EventArgs e)
		{
			// Only a true result from SaveFile shows the confirmation; a false result returns
			// silently.
			if (grid1.SaveFile(""))
			{
				MessageBox.Show(@"保存成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExportToExcel_Click(object sender, EventArgs e)
		{
			// Both flags passed to ExportToExcel are true, while the CSV export below passes false
			// for both. The success message depends only on the returned bool.
			if (grid1.ExportToExcel("", true, true))
			{
				MessageBox.Show(@"输出成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExportToCSV_Click(object sender, EventArgs e)
		{
			if (grid1.ExportToCSV("", false, false))
			{
				MessageBox.Show(@"输出成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExportToHTML_Click(object sender, EventArgs e)
		{
			if (grid1.ExportToHTML(""))
			{
				MessageBox.Show(@"输出成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExportToPDF_Click(object sender, EventArgs e)
		{
			// The document name is set on grid1.PageSetup just before export. The assignment stays
			// on that object afterwards, so later page setup or printing sees the same value.
			grid1.PageSetup.DocumentName = "Sample Document";
			if (grid1.ExportToPDF(""))
			{
				MessageBox.Show(@"输出成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExportToXML_Click(object sender, EventArgs e)
		{
			if (grid1.ExportToXML(""))
			{
				MessageBox.Show(@"输出成功。", @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuLoadFromXML_Click(object sender, EventArgs e)
		{
			grid1.LoadFromXML("");
		}


		private void mnuPageSetup_Click(object sender, EventArgs e)
		{
			// Exceptions from the dialog are shown in a message box with the exception's text, so
			// a failure does not escape the click handler.
			try
			{
				grid1.ShowPageSetupDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuPrintPreview_Click(object sender, EventArgs e)
		{
			try
			{
				// Preview and print use the same try/catch pattern as page setup.
				grid1.PrintPreview();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuPrint_Click(object sender, EventArgs e)
		{
			try
			{
				grid1.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuFLXSample_Click(object sender, EventArgs e)
		{
			// This path matches the caption set in frmDemo2_Load, so the menu text shows the file
			// this item opens.
			grid1.OpenFile(Application.StartupPath + @"\" + "Sample.flx");
		}


		private void mnuXMLSample_Click(object sender, EventArgs e)
		{
			// The XML sample goes through LoadFromXML rather than OpenFile, like the Load From XML
			// item does.
			grid1.LoadFromXML(Application.StartupPath + @"\" + "Sample.xml");
		}


		private void mnuQuit_Click(object sender, EventArgs e)
		{
			// Closing the form leads to the Dispose override in the designer part, which releases
			// components when it is not null.
			this.Close();
		}


		private void mnuCut_Click(object sender, EventArgs e)
		{
			// Cut, copy and paste all act on grid1.Selection, not on a single cell.
			grid1.Selection.CutData();
		}


		private void mnuCopy_Click(object sender, EventArgs e)
		{
			grid1.Selection.CopyData();
		}


		private void mnuPaste_Click(object sender, EventArgs e)
		{
			grid1.Selection.PasteData();
		}


		private void mnuMerge_Click(object sender, EventArgs e)
		{
			try
			{
				// Merge can throw, for example on a selection it cannot merge. The exception text
				// is shown and the grid is left as the call left it.
				grid1.Selection.Merge();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuUnmerge_Click(object sender, EventArgs e)
		{
			try
			{
				// Unmerge is done by setting MergeCells to false on the Selection; there is no
				// separate unmerge method. The same try/catch as Merge applies.
				grid1.Selection.MergeCells = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuClearText_Click(object sender, EventArgs e)
		{
			// The three Clear items map to ClearText, ClearFormat and ClearAll on the current
			// Selection.
			grid1.Selection.ClearText();
		}


		private void mnuClearFormat_Click(object sender, EventArgs e)
		{
			grid1.Selection.ClearFormat();
		}


		private void mnuClearAll_Click(object sender, System.EventArgs e)
		{
			grid1.Selection.ClearAll();
		}


		private void mnuInsertRow_Click(object sender, EventArgs e)
		{
			grid1.Selection.InsertRows();
		}


		private void mnuInsertCol_Click(object sender, EventArgs e)
		{
			grid1.Selection.InsertCols();
		}


		private void mnuDeleteRow_Click(object sender, EventArgs e)
		{
			grid1.Selection.DeleteByRow();
		}


		private void mnuDeleteCol_Click(object sender, EventArgs e)
		{
			grid1.Selection.DeleteByCol();
		}


		private void mnuHideRow_Click(object sender, EventArgs e)
		{
			// AutoRedraw is turned off for the loop, so grid1 does not repaint after each row.
			// Turning it back on and calling Refresh gives one repaint at the end.
			grid1.AutoRedraw = false;
			// Both bounds are inclusive. With a selection from row 3 to row 7, rows 3, 4, 5, 6 and
			// 7 are hidden, five rows in all.
			for (int r = grid1.Selection.FirstRow; r <= grid1.Selection.LastRow; r++)
			{
				grid1.Row(r).Visible = false;
			}
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}


		private void mnuHideCol_Click(object sender, EventArgs e)
		{
			grid1.AutoRedraw = false;
			// This uses the same inclusive range and suspended redraw as the row handler, with
			// FirstCol and LastCol. A selection from column 2 to column 2 hides exactly one
			// column.
			for (int c = grid1.Selection.FirstCol; c <= grid1.Selection.LastCol; c++)
			{
				grid1.Column(c).Visible = false;
			}
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}


		private void mnuFont_Click(object sender, EventArgs e)
		{
			using (FontDialog dialog = new FontDialog())
			{
				// The dialog starts from the active cell's font, but a confirmed choice is applied
				// to every cell in the Selection. Cancel leaves the grid unchanged, and the using
				// block disposes the dialog either way.
				dialog.Font = grid1.ActiveCell.Font;
				if (DialogResult.OK == dialog.ShowDialog())
				{
					grid1.Selection.Font = dialog.Font;
				}
			}
		}


		private void mnuBorder_None_Click(object sender, EventArgs e)
		{
			// The None item is the only border item that passes LineStyleEnum.Transparent; every
			// other border item passes a visible style.
			grid1.Selection.set_Borders(EdgeEnum.BorderNone, LineStyleEnum.Transparent);
		}


		private void mnuBorder_Left_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderLeft, LineStyleEnum.Continuous);
		}


		private void mnuBorder_Right_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderRight, LineStyleEnum.Continuous);
		}


		private void mnuBorder_Top_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderTop, LineStyleEnum.Continuous);
		}


		private void mnuBorder_Bottom_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderBottom, LineStyleEnum.Continuous);
		}


		private void mnuBorder_DiagonalUp_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderDiagonalUp, LineStyleEnum.Continuous);
		}


		private void mnuBorder_DiagonalDown_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderDiagonalDown, LineStyleEnum.Continuous);
		}


		private void mnuBorder_Inside_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderInside, LineStyleEnum.Continuous);
		}


		private void mnuBorder_OutsideThin_Click(object sender, EventArgs e)
		{
			// The Thin and Thick outside items both pass BorderOutside. They differ only in line
			// style: Continuous here and Double below.
			grid1.Selection.set_Borders(EdgeEnum.BorderOutside, LineStyleEnum.Continuous);
		}


		private void mnuBorder_OutsideThick_Click(object sender, EventArgs e)
		{
			grid1.Selection.set_Borders(EdgeEnum.BorderOutside, LineStyleEnum.Double);
		}


		private void mnuBorder_All_Click(object sender, EventArgs e)
		{
			// BorderAll is applied with the same Continuous style as the single-edge items.
			grid1.Selection.set_Borders(EdgeEnum.BorderAll, LineStyleEnum.Continuous);
		}


		private void mnuType_TextBox_Click(object sender, EventArgs e)
		{
			// Each Type item sets one CellTypeEnum value on the whole Selection. The Default item
			// sets CellTypeEnum.Default.
			grid1.Selection.CellType = CellTypeEnum.TextBox;
		}


		private void mnuType_ComboBox_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.ComboBox;
		}


		private void mnuType_CheckBox_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.CheckBox;
		}


		private void mnuType_Calendar_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.Calendar;
		}


		private void mnuType_Button_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.Button;
		}


		private void mnuType_HyperLink_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.Hyperlink;
		}


		private void mnuType_Time_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.TimeBox;
		}


		private void mnuType_DateTime_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.DateTimeBox;
		}


		private void mnuType_Default_Click(object sender, EventArgs e)
		{
			grid1.Selection.CellType = CellTypeEnum.Default;
		}


		private void mnuMask_None_Click(object sender, EventArgs e)
		{
			// The mask items follow the same pattern: one MaskEnum value per item, applied to all
			// selected cells.
			grid1.Selection.Mask = MaskEnum.None;
		}


		private void mnuMask_Letter_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Letter;
		}


		private void mnuMask_Upper_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Upper;
		}


		private void mnuMask_Lower_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Lower;
		}


		private void mnuMask_Digital_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Digital;
		}


		private void mnuMask_Numeric_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Numeric;
		}


		private void mnuMask_Default_Click(object sender, EventArgs e)
		{
			grid1.Selection.Mask = MaskEnum.Default;
		}


		private void mnuAlign_GeneralGeneral_Click(object sender, EventArgs e)
		{
			// Each of the sixteen alignment handlers assigns the AlignmentEnum member whose name
			// matches its menu item.
			grid1.Selection.Alignment = AlignmentEnum.GeneralGeneral;
		}


		private void mnuAlign_GeneralTop_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.GeneralTop;
		}


		private void mnuAlign_GeneralCenter_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.GeneralCenter;
		}


		private void mnuAlign_GeneralBottom_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.GeneralBottom;
		}


		private void mnuAlign_LeftGeneral_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.LeftGeneral;
		}


		private void mnuAlign_LeftTop_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.LeftTop;
		}


		private void mnuAlign_LeftCenter_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.LeftCenter;
		}


		private void mnuAlign_LeftBottom_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.LeftBottom;
		}


		private void mnuAlign_CenterGeneral_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.CenterGeneral;
		}


		private void mnuAlign_CenterTop_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.CenterTop;
		}


		private void mnuAlign_CenterCenter_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.CenterCenter;
		}


		private void mnuAlign_CenterBottom_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.CenterBottom;
		}


		private void mnuAlign_RightGeneral_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.RightGeneral;
		}


		private void mnuAlign_RightTop_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.RightTop;
		}


		private void mnuAlign_RightCenter_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.RightCenter;
		}


		private void mnuAlign_RightBottom_Click(object sender, EventArgs e)
		{
			grid1.Selection.Alignment = AlignmentEnum.RightBottom;
		}


		private void mnuForeColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				// Like the font handler, the dialog starts from the ActiveCell's ForeColor, and a
				// confirmed color is applied to the whole Selection.
				dialog.Color = grid1.ActiveCell.ForeColor;
				if (DialogResult.OK == dialog.ShowDialog())
				{
					grid1.Selection.ForeColor = dialog.Color;
				}
			}
		}


		private void mnuBackColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				// The background color handler works the same way as the text color handler, using
				// BackColor.
				dialog.Color = grid1.ActiveCell.BackColor;
				if (DialogResult.OK == dialog.ShowDialog())
				{
					grid1.Selection.BackColor = dialog.Color;
				}
			}
		}


		private void mnuSetWrapText_Click(object sender, EventArgs e)
		{
			// Set and cancel wrap text are separate items that write true and false, rather than
			// one toggle.
			grid1.Selection.WrapText = true;
		}


		private void mnuCancelWrapText_Click(object sender, EventArgs e)
		{
			grid1.Selection.WrapText = false;
		}


		private void mnuLock_Click(object sender, EventArgs e)
		{
			// Lock and unlock write the Locked flag on every selected cell.
			grid1.Selection.Locked = true;
		}


		private void mnuUnlock_Click(object sender, EventArgs e)
		{
			grid1.Selection.Locked = false;
		}


		private void mnuPrintable_Click(object sender, EventArgs e)
		{
			// Printable and unprintable set the per-cell Printable flag on the Selection.
			grid1.Selection.Printable = true;
		}


		private void mnuUnprintable_Click(object sender, EventArgs e)
		{
			grid1.Selection.Printable = false;
		}


		private void mnuGridProperties_Click(object sender, EventArgs e)
		{
			using (frmProperties dialog = new frmProperties())
			{
				// SetGrid hands grid1 to the dialog before ShowDialog, so the grid is in place
				// when the modal dialog opens. The using block disposes the dialog after it
				// closes.
				dialog.SetGrid(grid1);
				dialog.ShowDialog();
			}
		}


		private void mnuAbout_Click(object sender, EventArgs e)
		{
			string msg = "本例程是一个功能简单的表格设计器。";
			// The about box uses the same caption and icon as the other messages in this form.
			MessageBox.Show(msg, @"演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	
	}
}
