using System;
using System.Windows.Forms;
using System.ComponentModel;
using FlexCell;

namespace CSDemo
{
	partial class frmDemo2: Form
	{
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

        private FlexCell.Grid grid1;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuNew;
        internal System.Windows.Forms.ToolStripMenuItem mnuOpen;
        internal System.Windows.Forms.ToolStripMenuItem mnuSave;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem mnuExportToExcel;
        internal System.Windows.Forms.ToolStripMenuItem mnuExportToCSV;
        internal System.Windows.Forms.ToolStripMenuItem mnuExportToHTML;
        internal System.Windows.Forms.ToolStripMenuItem mnuExportToPDF;
        internal System.Windows.Forms.ToolStripMenuItem mnuExportToXML;
        internal System.Windows.Forms.ToolStripMenuItem mnuLoadFromXML;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripMenuItem mnuPageSetup;
        internal System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
        internal System.Windows.Forms.ToolStripMenuItem mnuPrint;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3;
        internal System.Windows.Forms.ToolStripMenuItem mnuFLXSample;
        internal System.Windows.Forms.ToolStripMenuItem mnuXMLSample;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem4;
        internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
        internal System.Windows.Forms.ToolStripMenuItem mnuEdit;
        internal System.Windows.Forms.ToolStripMenuItem mnuCut;
        internal System.Windows.Forms.ToolStripMenuItem mnuCopy;
        internal System.Windows.Forms.ToolStripMenuItem mnuPaste;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5;
        internal System.Windows.Forms.ToolStripMenuItem mnuMerge;
        internal System.Windows.Forms.ToolStripMenuItem mnuUnmerge;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem6;
        internal System.Windows.Forms.ToolStripMenuItem mnuClear;
        internal System.Windows.Forms.ToolStripMenuItem mnuClearText;
        internal System.Windows.Forms.ToolStripMenuItem mnuClearFormat;
        internal System.Windows.Forms.ToolStripMenuItem mnuClearAll;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem7;
        internal System.Windows.Forms.ToolStripMenuItem mnuInsertRow;
        internal System.Windows.Forms.ToolStripMenuItem mnuInsertCol;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem8;
        internal System.Windows.Forms.ToolStripMenuItem mnuDeleteRow;
        internal System.Windows.Forms.ToolStripMenuItem mnuDeleteCol;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem9;
        internal System.Windows.Forms.ToolStripMenuItem mnuHideRow;
        internal System.Windows.Forms.ToolStripMenuItem mnuHideCol;
        internal System.Windows.Forms.ToolStripMenuItem mnuProperties;
        internal System.Windows.Forms.ToolStripMenuItem mnuFont;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_None;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_Left;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_Right;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_Top;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_Bottom;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_DiagonalUp;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_DiagonalDown;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_Inside;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_OutsideThin;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_OutsideThick;
        internal System.Windows.Forms.ToolStripMenuItem mnuBorder_All;
        internal System.Windows.Forms.ToolStripMenuItem mnuType;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_TextBox;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_ComboBox;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_CheckBox;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_Calendar;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_Button;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_HyperLink;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_Time;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_DateTime;
        internal System.Windows.Forms.ToolStripMenuItem mnuType_Default;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_None;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Letter;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Upper;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Lower;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Digital;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Numeric;
        internal System.Windows.Forms.ToolStripMenuItem mnuMask_Default;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlignment;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_GeneralGeneral;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_GeneralTop;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_GeneralCenter;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_GeneralBottom;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_LeftGeneral;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_LeftTop;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_LeftCenter;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_LeftBottom;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_CenterGeneral;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_CenterTop;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_CenterCenter;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_CenterBottom;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_RightGeneral;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_RightTop;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_RightCenter;
        internal System.Windows.Forms.ToolStripMenuItem mnuAlign_RightBottom;
        internal System.Windows.Forms.ToolStripMenuItem mnuForeColor;
        internal System.Windows.Forms.ToolStripMenuItem mnuBackColor;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem11;
        internal System.Windows.Forms.ToolStripMenuItem mnuSetWrapText;
        internal System.Windows.Forms.ToolStripMenuItem mnuCancelWrapText;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem12;
        internal System.Windows.Forms.ToolStripMenuItem mnuLock;
        internal System.Windows.Forms.ToolStripMenuItem mnuUnlock;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem13;
        internal System.Windows.Forms.ToolStripMenuItem mnuPrintable;
        internal System.Windows.Forms.ToolStripMenuItem mnuUnprintable;
        internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
            this.grid1 = new FlexCell.Grid();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToXML = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadFromXML = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFLXSample = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXMLSample = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnmerge = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertCol = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteCol = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHideRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideCol = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_None = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_Left = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_Right = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_Top = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_Bottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_DiagonalUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_DiagonalDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_Inside = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_OutsideThin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_OutsideThick = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBorder_All = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_TextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_ComboBox = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_CheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_Calendar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_Button = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_HyperLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_Time = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_DateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuType_Default = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_None = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Letter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Upper = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Lower = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Digital = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Numeric = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMask_Default = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_GeneralGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_GeneralTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_GeneralCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_GeneralBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_LeftGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_LeftTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_LeftCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_LeftBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_CenterGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_CenterTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_CenterCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_CenterBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_RightGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_RightTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_RightCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign_RightBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuForeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetWrapText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelWrapText = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrintable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnprintable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGridProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 25);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(629, 411);
            this.grid1.TabIndex = 1;
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuProperties,
            this.mnuAbout});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(629, 25);
            this.MenuStrip1.TabIndex = 2;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave,
            this.ToolStripMenuItem1,
            this.mnuExportToExcel,
            this.mnuExportToCSV,
            this.mnuExportToHTML,
            this.mnuExportToPDF,
            this.mnuExportToXML,
            this.mnuLoadFromXML,
            this.ToolStripMenuItem2,
            this.mnuPageSetup,
            this.mnuPrintPreview,
            this.mnuPrint,
            this.ToolStripMenuItem3,
            this.mnuFLXSample,
            this.mnuXMLSample,
            this.ToolStripMenuItem4,
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(171, 22);
            this.mnuNew.Text = "新建";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(171, 22);
            this.mnuOpen.Text = "打开 ...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(171, 22);
            this.mnuSave.Text = "保存 ...";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            this.ToolStripMenuItem1.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuExportToExcel
            // 
            this.mnuExportToExcel.Name = "mnuExportToExcel";
            this.mnuExportToExcel.Size = new System.Drawing.Size(171, 22);
            this.mnuExportToExcel.Text = "输出Excel文件 ...";
            this.mnuExportToExcel.Click += new System.EventHandler(this.mnuExportToExcel_Click);
            // 
            // mnuExportToCSV
            // 
            this.mnuExportToCSV.Name = "mnuExportToCSV";
            this.mnuExportToCSV.Size = new System.Drawing.Size(171, 22);
            this.mnuExportToCSV.Text = "输出CSV文件 ...";
            this.mnuExportToCSV.Click += new System.EventHandler(this.mnuExportToCSV_Click);
            // 
            // mnuExportToHTML
            // 
            this.mnuExportToHTML.Name = "mnuExportToHTML";
            this.mnuExportToHTML.Size = new System.Drawing.Size(171, 22);
            this.mnuExportToHTML.Text = "输出HTML文件 ...";
            this.mnuExportToHTML.Click += new System.EventHandler(this.mnuExportToHTML_Click);
            // 
            // mnuExportToPDF
            // 
            this.mnuExportToPDF.Name = "mnuExportToPDF";
            this.mnuExportToPDF.Size = new System.Drawing.Size(171, 22);
            this.mnuExportToPDF.Text = "输出PDF文件 ...";
            this.mnuExportToPDF.Click += new System.EventHandler(this.mnuExportToPDF_Click);
            // 
            // mnuExportToXML
            // 
            this.mnuExportToXML.Name = "mnuExportToXML";
            this.mnuExportToXML.Size = new System.Drawing.Size(171, 22);
            this.mnuExportToXML.Text = "输出XML文件 ...";
            this.mnuExportToXML.Click += new System.EventHandler(this.mnuExportToXML_Click);
            // 
            // mnuLoadFromXML
            // 
            this.mnuLoadFromXML.Name = "mnuLoadFromXML";
            this.mnuLoadFromXML.Size = new System.Drawing.Size(171, 22);
            this.mnuLoadFromXML.Text = "导入XML文件 ...";
            this.mnuLoadFromXML.Click += new System.EventHandler(this.mnuLoadFromXML_Click);
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            this.ToolStripMenuItem2.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuPageSetup
            // 
            this.mnuPageSetup.Name = "mnuPageSetup";
            this.mnuPageSetup.Size = new System.Drawing.Size(171, 22);
            this.mnuPageSetup.Text = "页面设置";
            this.mnuPageSetup.Click += new System.EventHandler(this.mnuPageSetup_Click);
            // 
            // mnuPrintPreview
            // 
            this.mnuPrintPreview.Name = "mnuPrintPreview";
            this.mnuPrintPreview.Size = new System.Drawing.Size(171, 22);
            this.mnuPrintPreview.Text = "打印预览";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new System.Drawing.Size(171, 22);
            this.mnuPrint.Text = "打印";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            this.ToolStripMenuItem3.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuFLXSample
            // 
            this.mnuFLXSample.Name = "mnuFLXSample";
            this.mnuFLXSample.Size = new System.Drawing.Size(171, 22);
            this.mnuFLXSample.Text = "Sample.flx";
            this.mnuFLXSample.Click += new System.EventHandler(this.mnuFLXSample_Click);
            // 
            // mnuXMLSample
            // 
            this.mnuXMLSample.Name = "mnuXMLSample";
            this.mnuXMLSample.Size = new System.Drawing.Size(171, 22);
            this.mnuXMLSample.Text = "Sample.xml";
            this.mnuXMLSample.Click += new System.EventHandler(this.mnuXMLSample_Click);
            // 
            // ToolStripMenuItem4
            // 
            this.ToolStripMenuItem4.Name = "ToolStripMenuItem4";
            this.ToolStripMenuItem4.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(171, 22);
            this.mnuQuit.Text = "退出(&Q)";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.ToolStripMenuItem5,
            this.mnuMerge,
            this.mnuUnmerge,
            this.ToolStripMenuItem6,
            this.mnuClear,
            this.ToolStripMenuItem7,
            this.mnuInsertRow,
            this.mnuInsertCol,
            this.ToolStripMenuItem8,
            this.mnuDeleteRow,
            this.mnuDeleteCol,
            this.ToolStripMenuItem9,
            this.mnuHideRow,
            this.mnuHideCol});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(59, 21);
            this.mnuEdit.Text = "编辑(&E)";
            // 
            // mnuCut
            // 
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Size = new System.Drawing.Size(160, 22);
            this.mnuCut.Text = "剪切";
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(160, 22);
            this.mnuCopy.Text = "复制";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Size = new System.Drawing.Size(160, 22);
            this.mnuPaste.Text = "粘贴";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // ToolStripMenuItem5
            // 
            this.ToolStripMenuItem5.Name = "ToolStripMenuItem5";
            this.ToolStripMenuItem5.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuMerge
            // 
            this.mnuMerge.Name = "mnuMerge";
            this.mnuMerge.Size = new System.Drawing.Size(160, 22);
            this.mnuMerge.Text = "合并单元格";
            this.mnuMerge.Click += new System.EventHandler(this.mnuMerge_Click);
            // 
            // mnuUnmerge
            // 
            this.mnuUnmerge.Name = "mnuUnmerge";
            this.mnuUnmerge.Size = new System.Drawing.Size(160, 22);
            this.mnuUnmerge.Text = "取消合并单元格";
            this.mnuUnmerge.Click += new System.EventHandler(this.mnuUnmerge_Click);
            // 
            // ToolStripMenuItem6
            // 
            this.ToolStripMenuItem6.Name = "ToolStripMenuItem6";
            this.ToolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuClear
            // 
            this.mnuClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClearText,
            this.mnuClearFormat,
            this.mnuClearAll});
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Size = new System.Drawing.Size(160, 22);
            this.mnuClear.Text = "清除";
            // 
            // mnuClearText
            // 
            this.mnuClearText.Name = "mnuClearText";
            this.mnuClearText.Size = new System.Drawing.Size(100, 22);
            this.mnuClearText.Text = "文字";
            this.mnuClearText.Click += new System.EventHandler(this.mnuClearText_Click);
            // 
            // mnuClearFormat
            // 
            this.mnuClearFormat.Name = "mnuClearFormat";
            this.mnuClearFormat.Size = new System.Drawing.Size(100, 22);
            this.mnuClearFormat.Text = "格式";
            this.mnuClearFormat.Click += new System.EventHandler(this.mnuClearFormat_Click);
            // 
            // mnuClearAll
            // 
            this.mnuClearAll.Name = "mnuClearAll";
            this.mnuClearAll.Size = new System.Drawing.Size(100, 22);
            this.mnuClearAll.Text = "全部";
            this.mnuClearAll.Click += new System.EventHandler(this.mnuClearAll_Click);
            // 
            // ToolStripMenuItem7
            // 
            this.ToolStripMenuItem7.Name = "ToolStripMenuItem7";
            this.ToolStripMenuItem7.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuInsertRow
            // 
            this.mnuInsertRow.Name = "mnuInsertRow";
            this.mnuInsertRow.Size = new System.Drawing.Size(160, 22);
            this.mnuInsertRow.Text = "插入行";
            this.mnuInsertRow.Click += new System.EventHandler(this.mnuInsertRow_Click);
            // 
            // mnuInsertCol
            // 
            this.mnuInsertCol.Name = "mnuInsertCol";
            this.mnuInsertCol.Size = new System.Drawing.Size(160, 22);
            this.mnuInsertCol.Text = "插入列";
            this.mnuInsertCol.Click += new System.EventHandler(this.mnuInsertCol_Click);
            // 
            // ToolStripMenuItem8
            // 
            this.ToolStripMenuItem8.Name = "ToolStripMenuItem8";
            this.ToolStripMenuItem8.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuDeleteRow
            // 
            this.mnuDeleteRow.Name = "mnuDeleteRow";
            this.mnuDeleteRow.Size = new System.Drawing.Size(160, 22);
            this.mnuDeleteRow.Text = "删除行";
            this.mnuDeleteRow.Click += new System.EventHandler(this.mnuDeleteRow_Click);
            // 
            // mnuDeleteCol
            // 
            this.mnuDeleteCol.Name = "mnuDeleteCol";
            this.mnuDeleteCol.Size = new System.Drawing.Size(160, 22);
            this.mnuDeleteCol.Text = "删除列";
            this.mnuDeleteCol.Click += new System.EventHandler(this.mnuDeleteCol_Click);
            // 
            // ToolStripMenuItem9
            // 
            this.ToolStripMenuItem9.Name = "ToolStripMenuItem9";
            this.ToolStripMenuItem9.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuHideRow
            // 
            this.mnuHideRow.Name = "mnuHideRow";
            this.mnuHideRow.Size = new System.Drawing.Size(160, 22);
            this.mnuHideRow.Text = "隐藏行";
            this.mnuHideRow.Click += new System.EventHandler(this.mnuHideRow_Click);
            // 
            // mnuHideCol
            // 
            this.mnuHideCol.Name = "mnuHideCol";
            this.mnuHideCol.Size = new System.Drawing.Size(160, 22);
            this.mnuHideCol.Text = "隐藏列";
            this.mnuHideCol.Click += new System.EventHandler(this.mnuHideCol_Click);
            // 
            // mnuProperties
            // 
            this.mnuProperties.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFont,
            this.mnuBorder,
            this.mnuType,
            this.mnuMask,
            this.mnuAlignment,
            this.mnuForeColor,
            this.mnuBackColor,
            this.ToolStripMenuItem11,
            this.mnuSetWrapText,
            this.mnuCancelWrapText,
            this.ToolStripMenuItem12,
            this.mnuLock,
            this.mnuUnlock,
            this.ToolStripMenuItem13,
            this.mnuPrintable,
            this.mnuUnprintable,
            this.toolStripMenuItem10,
            this.mnuGridProperties});
            this.mnuProperties.Name = "mnuProperties";
            this.mnuProperties.Size = new System.Drawing.Size(60, 21);
            this.mnuProperties.Text = "属性(&C)";
            // 
            // mnuFont
            // 
            this.mnuFont.Name = "mnuFont";
            this.mnuFont.Size = new System.Drawing.Size(184, 22);
            this.mnuFont.Text = "字体";
            this.mnuFont.Click += new System.EventHandler(this.mnuFont_Click);
            // 
            // mnuBorder
            // 
            this.mnuBorder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBorder_None,
            this.mnuBorder_Left,
            this.mnuBorder_Right,
            this.mnuBorder_Top,
            this.mnuBorder_Bottom,
            this.mnuBorder_DiagonalUp,
            this.mnuBorder_DiagonalDown,
            this.mnuBorder_Inside,
            this.mnuBorder_OutsideThin,
            this.mnuBorder_OutsideThick,
            this.mnuBorder_All});
            this.mnuBorder.Name = "mnuBorder";
            this.mnuBorder.Size = new System.Drawing.Size(184, 22);
            this.mnuBorder.Text = "边框";
            // 
            // mnuBorder_None
            // 
            this.mnuBorder_None.Name = "mnuBorder_None";
            this.mnuBorder_None.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_None.Text = "None";
            this.mnuBorder_None.Click += new System.EventHandler(this.mnuBorder_None_Click);
            // 
            // mnuBorder_Left
            // 
            this.mnuBorder_Left.Name = "mnuBorder_Left";
            this.mnuBorder_Left.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_Left.Text = "Left";
            this.mnuBorder_Left.Click += new System.EventHandler(this.mnuBorder_Left_Click);
            // 
            // mnuBorder_Right
            // 
            this.mnuBorder_Right.Name = "mnuBorder_Right";
            this.mnuBorder_Right.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_Right.Text = "Right";
            this.mnuBorder_Right.Click += new System.EventHandler(this.mnuBorder_Right_Click);
            // 
            // mnuBorder_Top
            // 
            this.mnuBorder_Top.Name = "mnuBorder_Top";
            this.mnuBorder_Top.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_Top.Text = "Top";
            this.mnuBorder_Top.Click += new System.EventHandler(this.mnuBorder_Top_Click);
            // 
            // mnuBorder_Bottom
            // 
            this.mnuBorder_Bottom.Name = "mnuBorder_Bottom";
            this.mnuBorder_Bottom.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_Bottom.Text = "Bottom";
            this.mnuBorder_Bottom.Click += new System.EventHandler(this.mnuBorder_Bottom_Click);
            // 
            // mnuBorder_DiagonalUp
            // 
            this.mnuBorder_DiagonalUp.Name = "mnuBorder_DiagonalUp";
            this.mnuBorder_DiagonalUp.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_DiagonalUp.Text = "DiagonalUp";
            this.mnuBorder_DiagonalUp.Click += new System.EventHandler(this.mnuBorder_DiagonalUp_Click);
            // 
            // mnuBorder_DiagonalDown
            // 
            this.mnuBorder_DiagonalDown.Name = "mnuBorder_DiagonalDown";
            this.mnuBorder_DiagonalDown.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_DiagonalDown.Text = "DiagonalDown";
            this.mnuBorder_DiagonalDown.Click += new System.EventHandler(this.mnuBorder_DiagonalDown_Click);
            // 
            // mnuBorder_Inside
            // 
            this.mnuBorder_Inside.Name = "mnuBorder_Inside";
            this.mnuBorder_Inside.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_Inside.Text = "Inside";
            this.mnuBorder_Inside.Click += new System.EventHandler(this.mnuBorder_Inside_Click);
            // 
            // mnuBorder_OutsideThin
            // 
            this.mnuBorder_OutsideThin.Name = "mnuBorder_OutsideThin";
            this.mnuBorder_OutsideThin.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_OutsideThin.Text = "Outside (Thin)";
            this.mnuBorder_OutsideThin.Click += new System.EventHandler(this.mnuBorder_OutsideThin_Click);
            // 
            // mnuBorder_OutsideThick
            // 
            this.mnuBorder_OutsideThick.Name = "mnuBorder_OutsideThick";
            this.mnuBorder_OutsideThick.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_OutsideThick.Text = "Outside (Thick)";
            this.mnuBorder_OutsideThick.Click += new System.EventHandler(this.mnuBorder_OutsideThick_Click);
            // 
            // mnuBorder_All
            // 
            this.mnuBorder_All.Name = "mnuBorder_All";
            this.mnuBorder_All.Size = new System.Drawing.Size(163, 22);
            this.mnuBorder_All.Text = "All";
            this.mnuBorder_All.Click += new System.EventHandler(this.mnuBorder_All_Click);
            // 
            // mnuType
            // 
            this.mnuType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuType_TextBox,
            this.mnuType_ComboBox,
            this.mnuType_CheckBox,
            this.mnuType_Calendar,
            this.mnuType_Button,
            this.mnuType_HyperLink,
            this.mnuType_Time,
            this.mnuType_DateTime,
            this.mnuType_Default});
            this.mnuType.Name = "mnuType";
            this.mnuType.Size = new System.Drawing.Size(184, 22);
            this.mnuType.Text = "单元格类型";
            // 
            // mnuType_TextBox
            // 
            this.mnuType_TextBox.Name = "mnuType_TextBox";
            this.mnuType_TextBox.Size = new System.Drawing.Size(141, 22);
            this.mnuType_TextBox.Text = "TextBox";
            this.mnuType_TextBox.Click += new System.EventHandler(this.mnuType_TextBox_Click);
            // 
            // mnuType_ComboBox
            // 
            this.mnuType_ComboBox.Name = "mnuType_ComboBox";
            this.mnuType_ComboBox.Size = new System.Drawing.Size(141, 22);
            this.mnuType_ComboBox.Text = "ComboBox";
            this.mnuType_ComboBox.Click += new System.EventHandler(this.mnuType_ComboBox_Click);
            // 
            // mnuType_CheckBox
            // 
            this.mnuType_CheckBox.Name = "mnuType_CheckBox";
            this.mnuType_CheckBox.Size = new System.Drawing.Size(141, 22);
            this.mnuType_CheckBox.Text = "CheckBox";
            this.mnuType_CheckBox.Click += new System.EventHandler(this.mnuType_CheckBox_Click);
            // 
            // mnuType_Calendar
            // 
            this.mnuType_Calendar.Name = "mnuType_Calendar";
            this.mnuType_Calendar.Size = new System.Drawing.Size(141, 22);
            this.mnuType_Calendar.Text = "Calendar";
            this.mnuType_Calendar.Click += new System.EventHandler(this.mnuType_Calendar_Click);
            // 
            // mnuType_Button
            // 
            this.mnuType_Button.Name = "mnuType_Button";
            this.mnuType_Button.Size = new System.Drawing.Size(141, 22);
            this.mnuType_Button.Text = "Button";
            this.mnuType_Button.Click += new System.EventHandler(this.mnuType_Button_Click);
            // 
            // mnuType_HyperLink
            // 
            this.mnuType_HyperLink.Name = "mnuType_HyperLink";
            this.mnuType_HyperLink.Size = new System.Drawing.Size(141, 22);
            this.mnuType_HyperLink.Text = "HyperLink";
            this.mnuType_HyperLink.Click += new System.EventHandler(this.mnuType_HyperLink_Click);
            // 
            // mnuType_Time
            // 
            this.mnuType_Time.Name = "mnuType_Time";
            this.mnuType_Time.Size = new System.Drawing.Size(141, 22);
            this.mnuType_Time.Text = "Time";
            this.mnuType_Time.Click += new System.EventHandler(this.mnuType_Time_Click);
            // 
            // mnuType_DateTime
            // 
            this.mnuType_DateTime.Name = "mnuType_DateTime";
            this.mnuType_DateTime.Size = new System.Drawing.Size(141, 22);
            this.mnuType_DateTime.Text = "DateTime";
            this.mnuType_DateTime.Click += new System.EventHandler(this.mnuType_DateTime_Click);
            // 
            // mnuType_Default
            // 
            this.mnuType_Default.Name = "mnuType_Default";
            this.mnuType_Default.Size = new System.Drawing.Size(141, 22);
            this.mnuType_Default.Text = "Default";
            this.mnuType_Default.Click += new System.EventHandler(this.mnuType_Default_Click);
            // 
            // mnuMask
            // 
            this.mnuMask.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMask_None,
            this.mnuMask_Letter,
            this.mnuMask_Upper,
            this.mnuMask_Lower,
            this.mnuMask_Digital,
            this.mnuMask_Numeric,
            this.mnuMask_Default});
            this.mnuMask.Name = "mnuMask";
            this.mnuMask.Size = new System.Drawing.Size(184, 22);
            this.mnuMask.Text = "输入掩码";
            // 
            // mnuMask_None
            // 
            this.mnuMask_None.Name = "mnuMask_None";
            this.mnuMask_None.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_None.Text = "None";
            this.mnuMask_None.Click += new System.EventHandler(this.mnuMask_None_Click);
            // 
            // mnuMask_Letter
            // 
            this.mnuMask_Letter.Name = "mnuMask_Letter";
            this.mnuMask_Letter.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Letter.Text = "Letter";
            this.mnuMask_Letter.Click += new System.EventHandler(this.mnuMask_Letter_Click);
            // 
            // mnuMask_Upper
            // 
            this.mnuMask_Upper.Name = "mnuMask_Upper";
            this.mnuMask_Upper.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Upper.Text = "Upper";
            this.mnuMask_Upper.Click += new System.EventHandler(this.mnuMask_Upper_Click);
            // 
            // mnuMask_Lower
            // 
            this.mnuMask_Lower.Name = "mnuMask_Lower";
            this.mnuMask_Lower.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Lower.Text = "Lower";
            this.mnuMask_Lower.Click += new System.EventHandler(this.mnuMask_Lower_Click);
            // 
            // mnuMask_Digital
            // 
            this.mnuMask_Digital.Name = "mnuMask_Digital";
            this.mnuMask_Digital.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Digital.Text = "Digital";
            this.mnuMask_Digital.Click += new System.EventHandler(this.mnuMask_Digital_Click);
            // 
            // mnuMask_Numeric
            // 
            this.mnuMask_Numeric.Name = "mnuMask_Numeric";
            this.mnuMask_Numeric.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Numeric.Text = "Numeric";
            this.mnuMask_Numeric.Click += new System.EventHandler(this.mnuMask_Numeric_Click);
            // 
            // mnuMask_Default
            // 
            this.mnuMask_Default.Name = "mnuMask_Default";
            this.mnuMask_Default.Size = new System.Drawing.Size(125, 22);
            this.mnuMask_Default.Text = "Default";
            this.mnuMask_Default.Click += new System.EventHandler(this.mnuMask_Default_Click);
            // 
            // mnuAlignment
            // 
            this.mnuAlignment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlign_GeneralGeneral,
            this.mnuAlign_GeneralTop,
            this.mnuAlign_GeneralCenter,
            this.mnuAlign_GeneralBottom,
            this.mnuAlign_LeftGeneral,
            this.mnuAlign_LeftTop,
            this.mnuAlign_LeftCenter,
            this.mnuAlign_LeftBottom,
            this.mnuAlign_CenterGeneral,
            this.mnuAlign_CenterTop,
            this.mnuAlign_CenterCenter,
            this.mnuAlign_CenterBottom,
            this.mnuAlign_RightGeneral,
            this.mnuAlign_RightTop,
            this.mnuAlign_RightCenter,
            this.mnuAlign_RightBottom});
            this.mnuAlignment.Name = "mnuAlignment";
            this.mnuAlignment.Size = new System.Drawing.Size(184, 22);
            this.mnuAlignment.Text = "对齐方式";
            // 
            // mnuAlign_GeneralGeneral
            // 
            this.mnuAlign_GeneralGeneral.Name = "mnuAlign_GeneralGeneral";
            this.mnuAlign_GeneralGeneral.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_GeneralGeneral.Text = "GeneralGeneral";
            this.mnuAlign_GeneralGeneral.Click += new System.EventHandler(this.mnuAlign_GeneralGeneral_Click);
            // 
            // mnuAlign_GeneralTop
            // 
            this.mnuAlign_GeneralTop.Name = "mnuAlign_GeneralTop";
            this.mnuAlign_GeneralTop.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_GeneralTop.Text = "GeneralTop";
            this.mnuAlign_GeneralTop.Click += new System.EventHandler(this.mnuAlign_GeneralTop_Click);
            // 
            // mnuAlign_GeneralCenter
            // 
            this.mnuAlign_GeneralCenter.Name = "mnuAlign_GeneralCenter";
            this.mnuAlign_GeneralCenter.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_GeneralCenter.Text = "GeneralCenter";
            this.mnuAlign_GeneralCenter.Click += new System.EventHandler(this.mnuAlign_GeneralCenter_Click);
            // 
            // mnuAlign_GeneralBottom
            // 
            this.mnuAlign_GeneralBottom.Name = "mnuAlign_GeneralBottom";
            this.mnuAlign_GeneralBottom.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_GeneralBottom.Text = "GeneralBottom";
            this.mnuAlign_GeneralBottom.Click += new System.EventHandler(this.mnuAlign_GeneralBottom_Click);
            // 
            // mnuAlign_LeftGeneral
            // 
            this.mnuAlign_LeftGeneral.Name = "mnuAlign_LeftGeneral";
            this.mnuAlign_LeftGeneral.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_LeftGeneral.Text = "LeftGeneral";
            this.mnuAlign_LeftGeneral.Click += new System.EventHandler(this.mnuAlign_LeftGeneral_Click);
            // 
            // mnuAlign_LeftTop
            // 
            this.mnuAlign_LeftTop.Name = "mnuAlign_LeftTop";
            this.mnuAlign_LeftTop.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_LeftTop.Text = "LeftTop";
            this.mnuAlign_LeftTop.Click += new System.EventHandler(this.mnuAlign_LeftTop_Click);
            // 
            // mnuAlign_LeftCenter
            // 
            this.mnuAlign_LeftCenter.Name = "mnuAlign_LeftCenter";
            this.mnuAlign_LeftCenter.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_LeftCenter.Text = "LeftCenter";
            this.mnuAlign_LeftCenter.Click += new System.EventHandler(this.mnuAlign_LeftCenter_Click);
            // 
            // mnuAlign_LeftBottom
            // 
            this.mnuAlign_LeftBottom.Name = "mnuAlign_LeftBottom";
            this.mnuAlign_LeftBottom.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_LeftBottom.Text = "LeftBottom";
            this.mnuAlign_LeftBottom.Click += new System.EventHandler(this.mnuAlign_LeftBottom_Click);
            // 
            // mnuAlign_CenterGeneral
            // 
            this.mnuAlign_CenterGeneral.Name = "mnuAlign_CenterGeneral";
            this.mnuAlign_CenterGeneral.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_CenterGeneral.Text = "CenterGeneral";
            this.mnuAlign_CenterGeneral.Click += new System.EventHandler(this.mnuAlign_CenterGeneral_Click);
            // 
            // mnuAlign_CenterTop
            // 
            this.mnuAlign_CenterTop.Name = "mnuAlign_CenterTop";
            this.mnuAlign_CenterTop.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_CenterTop.Text = "CenterTop";
            this.mnuAlign_CenterTop.Click += new System.EventHandler(this.mnuAlign_CenterTop_Click);
            // 
            // mnuAlign_CenterCenter
            // 
            this.mnuAlign_CenterCenter.Name = "mnuAlign_CenterCenter";
            this.mnuAlign_CenterCenter.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_CenterCenter.Text = "CenterCenter";
            this.mnuAlign_CenterCenter.Click += new System.EventHandler(this.mnuAlign_CenterCenter_Click);
            // 
            // mnuAlign_CenterBottom
            // 
            this.mnuAlign_CenterBottom.Name = "mnuAlign_CenterBottom";
            this.mnuAlign_CenterBottom.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_CenterBottom.Text = "CenterBottom";
            this.mnuAlign_CenterBottom.Click += new System.EventHandler(this.mnuAlign_CenterBottom_Click);
            // 
            // mnuAlign_RightGeneral
            // 
            this.mnuAlign_RightGeneral.Name = "mnuAlign_RightGeneral";
            this.mnuAlign_RightGeneral.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_RightGeneral.Text = "RightGeneral";
            this.mnuAlign_RightGeneral.Click += new System.EventHandler(this.mnuAlign_RightGeneral_Click);
            // 
            // mnuAlign_RightTop
            // 
            this.mnuAlign_RightTop.Name = "mnuAlign_RightTop";
            this.mnuAlign_RightTop.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_RightTop.Text = "RightTop";
            this.mnuAlign_RightTop.Click += new System.EventHandler(this.mnuAlign_RightTop_Click);
            // 
            // mnuAlign_RightCenter
            // 
            this.mnuAlign_RightCenter.Name = "mnuAlign_RightCenter";
            this.mnuAlign_RightCenter.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_RightCenter.Text = "RightCenter";
            this.mnuAlign_RightCenter.Click += new System.EventHandler(this.mnuAlign_RightCenter_Click);
            // 
            // mnuAlign_RightBottom
            // 
            this.mnuAlign_RightBottom.Name = "mnuAlign_RightBottom";
            this.mnuAlign_RightBottom.Size = new System.Drawing.Size(166, 22);
            this.mnuAlign_RightBottom.Text = "RightBottom";
            this.mnuAlign_RightBottom.Click += new System.EventHandler(this.mnuAlign_RightBottom_Click);
            // 
            // mnuForeColor
            // 
            this.mnuForeColor.Name = "mnuForeColor";
            this.mnuForeColor.Size = new System.Drawing.Size(184, 22);
            this.mnuForeColor.Text = "文字颜色";
            this.mnuForeColor.Click += new System.EventHandler(this.mnuForeColor_Click);
            // 
            // mnuBackColor
            // 
            this.mnuBackColor.Name = "mnuBackColor";
            this.mnuBackColor.Size = new System.Drawing.Size(184, 22);
            this.mnuBackColor.Text = "背景颜色";
            this.mnuBackColor.Click += new System.EventHandler(this.mnuBackColor_Click);
            // 
            // ToolStripMenuItem11
            // 
            this.ToolStripMenuItem11.Name = "ToolStripMenuItem11";
            this.ToolStripMenuItem11.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuSetWrapText
            // 
            this.mnuSetWrapText.Name = "mnuSetWrapText";
            this.mnuSetWrapText.Size = new System.Drawing.Size(184, 22);
            this.mnuSetWrapText.Text = "折行显示";
            this.mnuSetWrapText.Click += new System.EventHandler(this.mnuSetWrapText_Click);
            // 
            // mnuCancelWrapText
            // 
            this.mnuCancelWrapText.Name = "mnuCancelWrapText";
            this.mnuCancelWrapText.Size = new System.Drawing.Size(184, 22);
            this.mnuCancelWrapText.Text = "取消折行显示";
            this.mnuCancelWrapText.Click += new System.EventHandler(this.mnuCancelWrapText_Click);
            // 
            // ToolStripMenuItem12
            // 
            this.ToolStripMenuItem12.Name = "ToolStripMenuItem12";
            this.ToolStripMenuItem12.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuLock
            // 
            this.mnuLock.Name = "mnuLock";
            this.mnuLock.Size = new System.Drawing.Size(184, 22);
            this.mnuLock.Text = "锁定";
            this.mnuLock.Click += new System.EventHandler(this.mnuLock_Click);
            // 
            // mnuUnlock
            // 
            this.mnuUnlock.Name = "mnuUnlock";
            this.mnuUnlock.Size = new System.Drawing.Size(184, 22);
            this.mnuUnlock.Text = "取消锁定";
            this.mnuUnlock.Click += new System.EventHandler(this.mnuUnlock_Click);
            // 
            // ToolStripMenuItem13
            // 
            this.ToolStripMenuItem13.Name = "ToolStripMenuItem13";
            this.ToolStripMenuItem13.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuPrintable
            // 
            this.mnuPrintable.Name = "mnuPrintable";
            this.mnuPrintable.Size = new System.Drawing.Size(184, 22);
            this.mnuPrintable.Text = "设置单元格可打印";
            this.mnuPrintable.Click += new System.EventHandler(this.mnuPrintable_Click);
            // 
            // mnuUnprintable
            // 
            this.mnuUnprintable.Name = "mnuUnprintable";
            this.mnuUnprintable.Size = new System.Drawing.Size(184, 22);
            this.mnuUnprintable.Text = "设置单元格不可打印";
            this.mnuUnprintable.Click += new System.EventHandler(this.mnuUnprintable_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuGridProperties
            // 
            this.mnuGridProperties.Name = "mnuGridProperties";
            this.mnuGridProperties.Size = new System.Drawing.Size(184, 22);
            this.mnuGridProperties.Text = "表格属性";
            this.mnuGridProperties.Click += new System.EventHandler(this.mnuGridProperties_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(60, 21);
            this.mnuAbout.Text = "关于(&A)";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // frmDemo2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(629, 436);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.MenuStrip1);
            this.Name = "frmDemo2";
            this.ShowInTaskbar = false;
            this.Text = "Demo2 - 设计器";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDemo2_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem mnuGridProperties;
    }
}
