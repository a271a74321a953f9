/*
 * Shows rows in one read-only DevExpress grid that fills the control, with each of its seventeen
 * columns bound by FieldName to a property of the caller's row objects. InitializeComponent
 * renders QualityBitmap as an image but sorts it by QualityDegree. It colours CurrentPrice light
 * red when it exceeds Price and light green when it is non-empty and below Price, so equal prices
 * get no highlight.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.SystemSetting;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelteTor.UserControl
{
    public class UCTaskGrid : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn Words;
        private DevExpress.XtraGrid.Columns.GridColumn Price;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentPrice;
        private DevExpress.XtraGrid.Columns.GridColumn Rank;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentRank;
        private DevExpress.XtraGrid.Columns.GridColumn Last;
        private DevExpress.XtraGrid.Columns.GridColumn Next;
        private DevExpress.XtraGrid.Columns.GridColumn StatusName;
        private DevExpress.XtraGrid.Columns.GridColumn QualityBitmap;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn MatchMode;
        private DevExpress.XtraGrid.Columns.GridColumn PromotUnit;
        private DevExpress.XtraGrid.Columns.GridColumn PromotPlan;
        private DevExpress.XtraGrid.Columns.GridColumn PromotEquipment;
        private DevExpress.XtraGrid.Columns.GridColumn PromotArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        /// <summary>
        /// Public so the owning form can set the data source and read rows directly.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControlTask;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewTask;
        private DevExpress.XtraGrid.Columns.GridColumn MobilePriceRate;
        private DevExpress.XtraGrid.Columns.GridColumn MobilePrice;
        private GridColumn Hits;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.CurrentPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlTask = new DevExpress.XtraGrid.GridControl();
            this.gridViewTask = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Words = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Rank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CurrentRank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Last = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Next = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Hits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QualityBitmap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.MatchMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotPlan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotEquipment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MobilePriceRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MobilePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // CurrentPrice
            // 
            this.CurrentPrice.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.CurrentPrice.Caption = "现价";
            this.CurrentPrice.DisplayFormat.FormatString = "F2";
            this.CurrentPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.CurrentPrice.FieldName = "CurrentPrice";
            this.CurrentPrice.Name = "CurrentPrice";
            this.CurrentPrice.OptionsColumn.AllowEdit = false;
            this.CurrentPrice.OptionsColumn.ReadOnly = true;
            this.CurrentPrice.Visible = true;
            this.CurrentPrice.VisibleIndex = 2;
            this.CurrentPrice.Width = 50;
            // 
            // gridControlTask
            // 
            this.gridControlTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTask.Location = new System.Drawing.Point(0, 0);
            this.gridControlTask.MainView = this.gridViewTask;
            this.gridControlTask.Name = "gridControlTask";
            this.gridControlTask.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7,
            this.repositoryItemRadioGroup1,
            this.repositoryItemPictureEdit1});
            this.gridControlTask.Size = new System.Drawing.Size(841, 404);
            this.gridControlTask.TabIndex = 10;
            this.gridControlTask.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTask});
            // 
            // gridViewTask
            // 
            this.gridViewTask.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Words,
            this.Price,
            this.CurrentPrice,
            this.Rank,
            this.CurrentRank,
            this.Last,
            this.Next,
            this.StatusName,
            this.Hits,
            this.QualityBitmap,
            this.MatchMode,
            this.PromotUnit,
            this.PromotPlan,
            this.PromotEquipment,
            this.PromotArea,
            this.MobilePriceRate,
            this.MobilePrice});
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.CurrentPrice;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "ToFloat([CurrentPrice]) >ToFloat([Price])";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.LightGreen;
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Black;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = this.CurrentPrice;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "(Not IsNullOrEmpty([CurrentPrice])) And (ToFloat([CurrentPrice]) <ToFloat([Price]))" +
                "";
            styleFormatCondition2.Value1 = "<Null>";
            this.gridViewTask.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridViewTask.GridControl = this.gridControlTask;
            this.gridViewTask.IndicatorWidth = 50;
            this.gridViewTask.Name = "gridViewTask";
            this.gridViewTask.OptionsCustomization.AllowFilter = false;
            this.gridViewTask.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTask.OptionsMenu.EnableColumnMenu = false;
            this.gridViewTask.OptionsView.ColumnAutoWidth = false;
            this.gridViewTask.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewTask.OptionsView.ShowGroupPanel = false;
            // 
            // Words
            // 
            this.Words.AppearanceCell.Options.UseTextOptions = true;
            this.Words.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Words.Caption = "关键词";
            this.Words.FieldName = "Words";
            this.Words.Name = "Words";
            this.Words.OptionsColumn.AllowEdit = false;
            this.Words.OptionsColumn.ReadOnly = true;
            this.Words.OptionsFilter.AllowAutoFilter = false;
            this.Words.Visible = true;
            this.Words.VisibleIndex = 0;
            this.Words.Width = 125;
            // 
            // Price
            // 
            this.Price.AppearanceCell.Options.UseTextOptions = true;
            this.Price.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Price.Caption = "原价";
            this.Price.DisplayFormat.FormatString = "F2";
            this.Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Price.FieldName = "Price";
            this.Price.Name = "Price";
            this.Price.OptionsColumn.AllowEdit = false;
            this.Price.OptionsColumn.ReadOnly = true;
            this.Price.OptionsFilter.AllowAutoFilter = false;
            this.Price.Visible = true;
            this.Price.VisibleIndex = 1;
            this.Price.Width = 50;
            // 
            // Rank
            // 
            this.Rank.AppearanceCell.Options.UseTextOptions = true;
            this.Rank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Rank.Caption = "原排名";
            this.Rank.FieldName = "Rank";
            this.Rank.Name = "Rank";
            this.Rank.OptionsColumn.AllowEdit = false;
            this.Rank.OptionsColumn.ReadOnly = true;
            this.Rank.Visible = true;
            this.Rank.VisibleIndex = 3;
            // 
            // CurrentRank
            // 
            this.CurrentRank.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.CurrentRank.Caption = "当前排名";
            this.CurrentRank.FieldName = "CurrentRank";
            this.CurrentRank.Name = "CurrentRank";
            this.CurrentRank.OptionsColumn.AllowEdit = false;
            this.CurrentRank.OptionsColumn.ReadOnly = true;
            this.CurrentRank.Visible = true;
            this.CurrentRank.VisibleIndex = 4;
            // 
            // Last
            // 
            this.Last.AppearanceCell.Options.UseTextOptions = true;
            this.Last.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Last.Caption = "上一名";
            this.Last.FieldName = "Last";
            this.Last.Name = "Last";
            this.Last.OptionsColumn.AllowEdit = false;
            this.Last.OptionsColumn.ReadOnly = true;
            this.Last.Visible = true;
            this.Last.VisibleIndex = 5;
            // 
            // Next
            // 
            this.Next.AppearanceCell.Options.UseTextOptions = true;
            this.Next.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Next.Caption = "下一名";
            this.Next.FieldName = "Next";
            this.Next.Name = "Next";
            this.Next.OptionsColumn.AllowEdit = false;
            this.Next.OptionsColumn.ReadOnly = true;
            this.Next.Visible = true;
            this.Next.VisibleIndex = 6;
            // 
            // StatusName
            // 
            this.StatusName.AppearanceCell.Options.UseTextOptions = true;
            this.StatusName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.StatusName.Caption = "状态";
            this.StatusName.FieldName = "StatusName";
            this.StatusName.Name = "StatusName";
            this.StatusName.OptionsColumn.AllowEdit = false;
            this.StatusName.OptionsColumn.ReadOnly = true;
            this.StatusName.Visible = true;
            this.StatusName.VisibleIndex = 7;
            // 
            // Hits
            // 
            this.Hits.Caption = "点击次数";
            this.Hits.FieldName = "Hits";
            this.Hits.Name = "Hits";
            this.Hits.OptionsColumn.AllowEdit = false;
            this.Hits.OptionsColumn.ReadOnly = true;
            this.Hits.Visible = true;
            this.Hits.VisibleIndex = 8;
            // 
            // QualityBitmap
            // 
            this.QualityBitmap.AppearanceCell.Options.UseTextOptions = true;
            this.QualityBitmap.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.QualityBitmap.Caption = "质量度";
            this.QualityBitmap.ColumnEdit = this.repositoryItemPictureEdit1;
            this.QualityBitmap.FieldName = "QualityBitmap";
            this.QualityBitmap.FieldNameSortGroup = "QualityDegree";
            this.QualityBitmap.Name = "QualityBitmap";
            this.QualityBitmap.OptionsColumn.AllowEdit = false;
            this.QualityBitmap.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.QualityBitmap.OptionsColumn.ReadOnly = true;
            this.QualityBitmap.Visible = true;
            this.QualityBitmap.VisibleIndex = 9;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // MatchMode
            // 
            this.MatchMode.AppearanceCell.Options.UseTextOptions = true;
            this.MatchMode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MatchMode.Caption = "匹配模式";
            this.MatchMode.FieldName = "MatchMode";
            this.MatchMode.Name = "MatchMode";
            this.MatchMode.OptionsColumn.AllowEdit = false;
            this.MatchMode.OptionsColumn.ReadOnly = true;
            this.MatchMode.Visible = true;
            this.MatchMode.VisibleIndex = 10;
            // 
            // PromotUnit
            // 
            this.PromotUnit.AppearanceCell.Options.UseTextOptions = true;
            this.PromotUnit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PromotUnit.Caption = "推广组";
            this.PromotUnit.FieldName = "PromotUnit";
            this.PromotUnit.Name = "PromotUnit";
            this.PromotUnit.OptionsColumn.AllowEdit = false;
            this.PromotUnit.OptionsColumn.ReadOnly = true;
            this.PromotUnit.Visible = true;
            this.PromotUnit.VisibleIndex = 11;
            this.PromotUnit.Width = 74;
            // 
            // PromotPlan
            // 
            this.PromotPlan.AppearanceCell.Options.UseTextOptions = true;
            this.PromotPlan.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PromotPlan.Caption = "推广计划";
            this.PromotPlan.FieldName = "PromotPlan";
            this.PromotPlan.Name = "PromotPlan";
            this.PromotPlan.OptionsColumn.AllowEdit = false;
            this.PromotPlan.OptionsColumn.ReadOnly = true;
            this.PromotPlan.Visible = true;
            this.PromotPlan.VisibleIndex = 12;
            this.PromotPlan.Width = 125;
            // 
            // PromotEquipment
            // 
            this.PromotEquipment.AppearanceCell.Options.UseTextOptions = true;
            this.PromotEquipment.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PromotEquipment.Caption = "推广设备";
            this.PromotEquipment.FieldName = "PromotEquipment";
            this.PromotEquipment.Name = "PromotEquipment";
            this.PromotEquipment.OptionsColumn.AllowEdit = false;
            this.PromotEquipment.OptionsColumn.ReadOnly = true;
            this.PromotEquipment.Visible = true;
            this.PromotEquipment.VisibleIndex = 13;
            // 
            // PromotArea
            // 
            this.PromotArea.AppearanceCell.Options.UseTextOptions = true;
            this.PromotArea.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.PromotArea.Caption = "推广区域";
            this.PromotArea.FieldName = "PromotArea";
            this.PromotArea.Name = "PromotArea";
            this.PromotArea.OptionsColumn.AllowEdit = false;
            this.PromotArea.OptionsColumn.ReadOnly = true;
            this.PromotArea.Visible = true;
            this.PromotArea.VisibleIndex = 14;
            // 
            // MobilePriceRate
            // 
            this.MobilePriceRate.Caption = "移动价格比";
            this.MobilePriceRate.DisplayFormat.FormatString = "F2";
            this.MobilePriceRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MobilePriceRate.FieldName = "MobilePriceRate";
            this.MobilePriceRate.Name = "MobilePriceRate";
            this.MobilePriceRate.OptionsColumn.AllowEdit = false;
            this.MobilePriceRate.OptionsColumn.ReadOnly = true;
            this.MobilePriceRate.Visible = true;
            this.MobilePriceRate.VisibleIndex = 15;
            // 
            // MobilePrice
            // 
            this.MobilePrice.Caption = "移动出价";
            this.MobilePrice.DisplayFormat.FormatString = "F2";
            this.MobilePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MobilePrice.FieldName = "MobilePrice";
            this.MobilePrice.Name = "MobilePrice";
            this.MobilePrice.OptionsColumn.AllowEdit = false;
            this.MobilePrice.OptionsColumn.ReadOnly = true;
            this.MobilePrice.Visible = true;
            this.MobilePrice.VisibleIndex = 16;
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AutoHeight = false;
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // UCTaskGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlTask);
            this.Name = "UCTaskGrid";
            this.Size = new System.Drawing.Size(841, 404);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public UCTaskGrid()
        {
            InitializeComponent();
            // Pinning the keyword column on the left keeps it visible while the wide grid, which
            // has auto column width off, scrolls horizontally.
            this.Words.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            // Lets several rows be selected at once, so callers reading the selection should
            // expect more than one row.
            this.gridViewTask.OptionsSelection.MultiSelect=true;
            
            
        }
    }
        
}
