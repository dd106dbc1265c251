using System.ComponentModel;

namespace LanvoZo
{
    partial class LanvoZo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bsiFile = new DevExpress.XtraBars.BarSubItem();
            this.bsiOpen = new DevExpress.XtraBars.BarSubItem();
            this.bbiOpenReport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenModel = new DevExpress.XtraBars.BarButtonItem();
            this.bsiNew = new DevExpress.XtraBars.BarSubItem();
            this.bbiNewReport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewModel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsXBRL = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExit = new DevExpress.XtraBars.BarButtonItem();
            this.bsiEdit = new DevExpress.XtraBars.BarSubItem();
            this.bbiBaseInformation = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTerms = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLabels = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStructures = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAssociations = new DevExpress.XtraBars.BarButtonItem();
            this.bsiRules = new DevExpress.XtraBars.BarSubItem();
            this.bbiConsistencyRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDerivationRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRollForwardRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMemberAggregationRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAdjustmentRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVarianceRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNonstandardRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFacts = new DevExpress.XtraBars.BarButtonItem();
            this.bsiTools = new DevExpress.XtraBars.BarSubItem();
            this.bbiOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCache = new DevExpress.XtraBars.BarButtonItem();
            this.bsiWindows = new DevExpress.XtraBars.BarSubItem();
            this.bbiReset = new DevExpress.XtraBars.BarButtonItem();
            this.bsiHelp = new DevExpress.XtraBars.BarSubItem();
            this.bbiHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLicenseAgreement = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.bbiCreateDB = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bsiFile,
            this.bsiOpen,
            this.bsiNew,
            this.bbiOpenReport,
            this.bbiOpenModel,
            this.bsiTools,
            this.bbiOptions,
            this.bbiCache,
            this.bsiWindows,
            this.bbiReset,
            this.bsiHelp,
            this.bbiHelp,
            this.bbiLicenseAgreement,
            this.bbiAbout,
            this.bsiEdit,
            this.bbiTerms,
            this.bbiBaseInformation,
            this.bbiStructures,
            this.bbiSaveAsXBRL,
            this.bbiExit,
            this.bbiAssociations,
            this.bbiNewReport,
            this.bbiNewModel,
            this.bbiLabels,
            this.bsiRules,
            this.bbiConsistencyRules,
            this.bbiDerivationRules,
            this.bbiRollForwardRules,
            this.bbiMemberAggregationRules,
            this.bbiAdjustmentRules,
            this.bbiVarianceRules,
            this.bbiNonstandardRules,
            this.bbiFacts,
            this.bbiCreateDB});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 34;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiWindows),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHelp)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // bsiFile
            // 
            this.bsiFile.Caption = "File";
            this.bsiFile.Id = 0;
            this.bsiFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsXBRL, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExit, true)});
            this.bsiFile.Name = "bsiFile";
            // 
            // bsiOpen
            // 
            this.bsiOpen.Caption = "Open";
            this.bsiOpen.Id = 1;
            this.bsiOpen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenModel)});
            this.bsiOpen.Name = "bsiOpen";
            // 
            // bbiOpenReport
            // 
            this.bbiOpenReport.Caption = "Report";
            this.bbiOpenReport.Id = 3;
            this.bbiOpenReport.Name = "bbiOpenReport";
            // 
            // bbiOpenModel
            // 
            this.bbiOpenModel.Caption = "Model";
            this.bbiOpenModel.Id = 4;
            this.bbiOpenModel.Name = "bbiOpenModel";
            // 
            // bsiNew
            // 
            this.bsiNew.Caption = "New";
            this.bsiNew.Id = 2;
            this.bsiNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewModel)});
            this.bsiNew.Name = "bsiNew";
            // 
            // bbiNewReport
            // 
            this.bbiNewReport.Caption = "Report";
            this.bbiNewReport.Id = 21;
            this.bbiNewReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewReport_ItemClick);
            this.bbiNewReport.Name = "bbiNewReport";
            // 
            // bbiNewModel
            // 
            this.bbiNewModel.Caption = "Model";
            this.bbiNewModel.Id = 22;
            this.bbiNewModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewModel_ItemClick);
            this.bbiNewModel.Name = "bbiNewModel";
            // 
            // bbiSaveAsXBRL
            // 
            this.bbiSaveAsXBRL.Caption = "Save as XBRL";
            this.bbiSaveAsXBRL.Id = 18;
            this.bbiSaveAsXBRL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveAsXBRL_ItemClick);
            this.bbiSaveAsXBRL.Name = "bbiSaveAsXBRL";
            // 
            // bbiExit
            // 
            this.bbiExit.Caption = "Exit";
            this.bbiExit.Id = 19;
            this.bbiExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExit_ItemClick);
            this.bbiExit.Name = "bbiExit";
            // 
            // bsiEdit
            // 
            this.bsiEdit.Caption = "Edit";
            this.bsiEdit.Id = 14;
            this.bsiEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiBaseInformation),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTerms, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLabels),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiStructures),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAssociations),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiFacts, true)});
            this.bsiEdit.Name = "bsiEdit";
            // 
            // bbiBaseInformation
            // 
            this.bbiBaseInformation.Caption = "Base Information";
            this.bbiBaseInformation.Id = 16;
            this.bbiBaseInformation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBaseInformation_ItemClick);
            this.bbiBaseInformation.Name = "bbiBaseInformation";
            // 
            // bbiTerms
            // 
            this.bbiTerms.Caption = "Terms";
            this.bbiTerms.Id = 15;
            this.bbiTerms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTerms_ItemClick);
            this.bbiTerms.Name = "bbiTerms";
            // 
            // bbiLabels
            // 
            this.bbiLabels.Caption = "Labels";
            this.bbiLabels.Id = 23;
            this.bbiLabels.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLabels_ItemClick);
            this.bbiLabels.Name = "bbiLabels";
            // 
            // bbiStructures
            // 
            this.bbiStructures.Caption = "Structures";
            this.bbiStructures.Id = 17;
            this.bbiStructures.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStructures_ItemClick);
            this.bbiStructures.Name = "bbiStructures";
            // 
            // bbiAssociations
            // 
            this.bbiAssociations.Caption = "Associations";
            this.bbiAssociations.Id = 20;
            this.bbiAssociations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAssociations_ItemClick);
            this.bbiAssociations.Name = "bbiAssociations";
            // 
            // bsiRules
            // 
            this.bsiRules.Caption = "Rules";
            this.bsiRules.Id = 24;
            this.bsiRules.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiConsistencyRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDerivationRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRollForwardRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMemberAggregationRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAdjustmentRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiVarianceRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNonstandardRules)});
            this.bsiRules.Name = "bsiRules";
            // 
            // bbiConsistencyRules
            // 
            this.bbiConsistencyRules.Caption = "Consistency";
            this.bbiConsistencyRules.Id = 25;
            this.bbiConsistencyRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiConsistencyRules_ItemClick);
            this.bbiConsistencyRules.Name = "bbiConsistencyRules";
            // 
            // bbiDerivationRules
            // 
            this.bbiDerivationRules.Caption = "Derivation";
            this.bbiDerivationRules.Id = 26;
            this.bbiDerivationRules.Name = "bbiDerivationRules";
            // 
            // bbiRollForwardRules
            // 
            this.bbiRollForwardRules.Caption = "Roll Forward";
            this.bbiRollForwardRules.Id = 27;
            this.bbiRollForwardRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRollForwardRules_ItemClick);
            this.bbiRollForwardRules.Name = "bbiRollForwardRules";
            // 
            // bbiMemberAggregationRules
            // 
            this.bbiMemberAggregationRules.Caption = "Member Aggregation";
            this.bbiMemberAggregationRules.Id = 28;
            this.bbiMemberAggregationRules.Name = "bbiMemberAggregationRules";
            // 
            // bbiAdjustmentRules
            // 
            this.bbiAdjustmentRules.Caption = "Adjustment";
            this.bbiAdjustmentRules.Id = 29;
            this.bbiAdjustmentRules.Name = "bbiAdjustmentRules";
            // 
            // bbiVarianceRules
            // 
            this.bbiVarianceRules.Caption = "Variance";
            this.bbiVarianceRules.Id = 30;
            this.bbiVarianceRules.Name = "bbiVarianceRules";
            // 
            // bbiNonstandardRules
            // 
            this.bbiNonstandardRules.Caption = "Nonstandard";
            this.bbiNonstandardRules.Id = 31;
            this.bbiNonstandardRules.Name = "bbiNonstandardRules";
            // 
            // bbiFacts
            // 
            this.bbiFacts.Caption = "Facts";
            this.bbiFacts.Id = 32;
            this.bbiFacts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFacts_ItemClick);
            this.bbiFacts.Name = "bbiFacts";
            // 
            // bsiTools
            // 
            this.bsiTools.Caption = "Tools";
            this.bsiTools.Id = 5;
            this.bsiTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateDB),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCache, true)});
            this.bsiTools.Name = "bsiTools";
            // 
            // bbiOptions
            // 
            this.bbiOptions.Caption = "Options";
            this.bbiOptions.Id = 6;
            this.bbiOptions.Name = "bbiOptions";
            // 
            // bbiCache
            // 
            this.bbiCache.Caption = "Cache";
            this.bbiCache.Id = 7;
            this.bbiCache.Name = "bbiCache";
            // 
            // bsiWindows
            // 
            this.bsiWindows.Caption = "Windows";
            this.bsiWindows.Id = 8;
            this.bsiWindows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReset)});
            this.bsiWindows.Name = "bsiWindows";
            // 
            // bbiReset
            // 
            this.bbiReset.Caption = "Reset";
            this.bbiReset.Id = 9;
            this.bbiReset.Name = "bbiReset";
            // 
            // bsiHelp
            // 
            this.bsiHelp.Caption = "Help";
            this.bsiHelp.Id = 10;
            this.bsiHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLicenseAgreement, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAbout)});
            this.bsiHelp.Name = "bsiHelp";
            // 
            // bbiHelp
            // 
            this.bbiHelp.Caption = "Help";
            this.bbiHelp.Id = 11;
            this.bbiHelp.Name = "bbiHelp";
            // 
            // bbiLicenseAgreement
            // 
            this.bbiLicenseAgreement.Caption = "License Agreement";
            this.bbiLicenseAgreement.Id = 12;
            this.bbiLicenseAgreement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiLicenseAgreement_ItemClick);
            this.bbiLicenseAgreement.Name = "bbiLicenseAgreement";
            // 
            // bbiAbout
            // 
            this.bbiAbout.Caption = "About";
            this.bbiAbout.Id = 13;
            this.bbiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAbout_ItemClick);
            this.bbiAbout.Name = "bbiAbout";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(800, 49);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 427);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(800, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 49);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 378);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(800, 49);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 378);
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            // 
            // bbiCreateDB
            // 
            this.bbiCreateDB.Caption = "Create New DB";
            this.bbiCreateDB.Id = 33;
            this.bbiCreateDB.Name = "bbiCreateDB";
            this.bbiCreateDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateDB_ItemClick);
            // 
            // LanvoZo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.Name = "LanvoZo";
            this.Text = "Garbebex";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem bsiFile;
        private DevExpress.XtraBars.BarSubItem bsiOpen;
        private DevExpress.XtraBars.BarSubItem bsiNew;
        private DevExpress.XtraBars.BarButtonItem bbiOpenReport;
        private DevExpress.XtraBars.BarButtonItem bbiOpenModel;
        private DevExpress.XtraBars.BarSubItem bsiTools;
        private DevExpress.XtraBars.BarButtonItem bbiOptions;
        private DevExpress.XtraBars.BarButtonItem bbiCache;
        private DevExpress.XtraBars.BarSubItem bsiWindows;
        private DevExpress.XtraBars.BarButtonItem bbiReset;
        private DevExpress.XtraBars.BarSubItem bsiHelp;
        private DevExpress.XtraBars.BarButtonItem bbiHelp;
        private DevExpress.XtraBars.BarButtonItem bbiLicenseAgreement;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;
        private DevExpress.XtraBars.BarSubItem bsiEdit;
        private DevExpress.XtraBars.BarButtonItem bbiTerms;
        private DevExpress.XtraBars.BarButtonItem bbiBaseInformation;
        private DevExpress.XtraBars.BarButtonItem bbiStructures;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAsXBRL;
        private DevExpress.XtraBars.BarButtonItem bbiExit;
        private DevExpress.XtraBars.BarButtonItem bbiAssociations;
        private DevExpress.XtraBars.BarButtonItem bbiNewReport;
        private DevExpress.XtraBars.BarButtonItem bbiNewModel;
        private DevExpress.XtraBars.BarButtonItem bbiLabels;
        private DevExpress.XtraBars.BarSubItem bsiRules;
        private DevExpress.XtraBars.BarButtonItem bbiConsistencyRules;
        private DevExpress.XtraBars.BarButtonItem bbiDerivationRules;
        private DevExpress.XtraBars.BarButtonItem bbiRollForwardRules;
        private DevExpress.XtraBars.BarButtonItem bbiMemberAggregationRules;
        private DevExpress.XtraBars.BarButtonItem bbiAdjustmentRules;
        private DevExpress.XtraBars.BarButtonItem bbiVarianceRules;
        private DevExpress.XtraBars.BarButtonItem bbiNonstandardRules;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraBars.BarButtonItem bbiFacts;
        private DevExpress.XtraBars.BarButtonItem bbiCreateDB;
    }
}
