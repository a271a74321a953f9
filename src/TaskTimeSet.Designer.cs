namespace TelteTor
{
    partial class TaskTimeSet
    {
        /// <summary>
        /// 设计器组件
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskTimeSet));
            this.chkIsTiming = new DevExpress.XtraEditors.CheckEdit();
            this.chkTimingTaskType0 = new DevExpress.XtraEditors.CheckEdit();
            this.chkTimingTaskType1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsTodayVaile = new DevExpress.XtraEditors.CheckEdit();
            this.chkISAssignBeginTime = new DevExpress.XtraEditors.CheckEdit();
            this.chkISAssignEndTime = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.timeBeginTime = new DevExpress.XtraEditors.TimeEdit();
            this.timeEndTime = new DevExpress.XtraEditors.TimeEdit();
            this.txtSpaceTime = new DevExpress.XtraEditors.TextEdit();
            this.txtTimes = new DevExpress.XtraEditors.TextEdit();
            this.chkIsUpdateAuto = new DevExpress.XtraEditors.CheckEdit();
            this.btnSure = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTiming.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimingTaskType0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimingTaskType1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTodayVaile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkISAssignBeginTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkISAssignEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBeginTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsUpdateAuto.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIsTiming
            // 
            this.chkIsTiming.Location = new System.Drawing.Point(16, 16);
            this.chkIsTiming.Name = "chkIsTiming";
            this.chkIsTiming.Properties.Caption = "启用定时调价";
            this.chkIsTiming.Size = new System.Drawing.Size(111, 19);
            this.chkIsTiming.TabIndex = 0;
            // 
            // chkTimingTaskType0
            // 
            this.chkTimingTaskType0.Location = new System.Drawing.Point(58, 81);
            this.chkTimingTaskType0.Name = "chkTimingTaskType0";
            this.chkTimingTaskType0.Properties.Caption = "在指定时间段内循环";
            this.chkTimingTaskType0.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.chkTimingTaskType0.Size = new System.Drawing.Size(160, 19);
            this.chkTimingTaskType0.TabIndex = 1;
            // 
            // chkTimingTaskType1
            // 
            this.chkTimingTaskType1.Location = new System.Drawing.Point(58, 185);
            this.chkTimingTaskType1.Name = "chkTimingTaskType1";
            this.chkTimingTaskType1.Properties.Caption = "在指定循环调词次数";
            this.chkTimingTaskType1.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.chkTimingTaskType1.Size = new System.Drawing.Size(134, 19);
            this.chkTimingTaskType1.TabIndex = 7;
            // 
            // chkIsTodayVaile
            // 
            this.chkIsTodayVaile.Location = new System.Drawing.Point(100, 103);
            this.chkIsTodayVaile.Name = "chkIsTodayVaile";
            this.chkIsTodayVaile.Properties.Caption = "是否当天有效";
            this.chkIsTodayVaile.Size = new System.Drawing.Size(103, 19);
            this.chkIsTodayVaile.TabIndex = 2;
            // 
            // chkISAssignBeginTime
            // 
            this.chkISAssignBeginTime.Location = new System.Drawing.Point(100, 129);
            this.chkISAssignBeginTime.Name = "chkISAssignBeginTime";
            this.chkISAssignBeginTime.Properties.Caption = "开始时间";
            this.chkISAssignBeginTime.Size = new System.Drawing.Size(75, 19);
            this.chkISAssignBeginTime.TabIndex = 3;
            // 
            // chkISAssignEndTime
            // 
            this.chkISAssignEndTime.Location = new System.Drawing.Point(100, 160);
            this.chkISAssignEndTime.Name = "chkISAssignEndTime";
            this.chkISAssignEndTime.Properties.Caption = "结束时间";
            this.chkISAssignEndTime.Size = new System.Drawing.Size(75, 19);
            this.chkISAssignEndTime.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(79, 211);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(139, 14);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "循环次数【0为不限次数】";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(78, 240);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "每次间隔时间";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(229, 240);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "分钟";
            // 
            // timeBeginTime
            // 
            this.timeBeginTime.EditValue = new System.DateTime(2013, 12, 27, 0, 0, 0, 0);
            this.timeBeginTime.Location = new System.Drawing.Point(187, 129);
            this.timeBeginTime.Name = "timeBeginTime";
            this.timeBeginTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeBeginTime.Properties.EditFormat.FormatString = "HH:mm:ss";
            this.timeBeginTime.Properties.Mask.EditMask = "HH:mm:ss";
            this.timeBeginTime.Size = new System.Drawing.Size(94, 20);
            this.timeBeginTime.TabIndex = 4;
            // 
            // timeEndTime
            // 
            this.timeEndTime.EditValue = new System.DateTime(2013, 12, 27, 0, 0, 0, 0);
            this.timeEndTime.Location = new System.Drawing.Point(187, 160);
            this.timeEndTime.Name = "timeEndTime";
            this.timeEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEndTime.Properties.EditFormat.FormatString = "HH:mm:ss";
            this.timeEndTime.Properties.Mask.EditMask = "HH:mm:ss";
            this.timeEndTime.Size = new System.Drawing.Size(94, 20);
            this.timeEndTime.TabIndex = 6;
            // 
            // txtSpaceTime
            // 
            this.txtSpaceTime.Location = new System.Drawing.Point(231, 210);
            this.txtSpaceTime.Name = "txtSpaceTime";
            this.txtSpaceTime.Size = new System.Drawing.Size(50, 20);
            this.txtSpaceTime.TabIndex = 9;
            this.txtSpaceTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpaceTime_KeyPress);
            // 
            // txtTimes
            // 
            this.txtTimes.Location = new System.Drawing.Point(164, 240);
            this.txtTimes.Name = "txtTimes";
            this.txtTimes.Size = new System.Drawing.Size(50, 20);
            this.txtTimes.TabIndex = 11;
            this.txtTimes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimes_KeyPress);
            // 
            // chkIsUpdateAuto
            // 
            this.chkIsUpdateAuto.Location = new System.Drawing.Point(62, 301);
            this.chkIsUpdateAuto.Name = "chkIsUpdateAuto";
            this.chkIsUpdateAuto.Properties.Caption = "账户状态不正常时自动调词";
            this.chkIsUpdateAuto.Size = new System.Drawing.Size(193, 19);
            this.chkIsUpdateAuto.TabIndex = 13;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(102, 344);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 14;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TaskTimeSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 384);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.chkIsUpdateAuto);
            this.Controls.Add(this.txtTimes);
            this.Controls.Add(this.txtSpaceTime);
            this.Controls.Add(this.timeEndTime);
            this.Controls.Add(this.timeBeginTime);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.chkISAssignEndTime);
            this.Controls.Add(this.chkISAssignBeginTime);
            this.Controls.Add(this.chkIsTodayVaile);
            this.Controls.Add(this.chkTimingTaskType1);
            this.Controls.Add(this.chkTimingTaskType0);
            this.Controls.Add(this.chkIsTiming);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TaskTimeSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定时调价";
            this.Load += new System.EventHandler(this.TaskTimeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTiming.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimingTaskType0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimingTaskType1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTodayVaile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkISAssignBeginTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkISAssignEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBeginTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsUpdateAuto.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.CheckEdit chkIsTiming;
        private DevExpress.XtraEditors.CheckEdit chkTimingTaskType0;
        private DevExpress.XtraEditors.CheckEdit chkTimingTaskType1;
        private DevExpress.XtraEditors.CheckEdit chkIsTodayVaile;
        private DevExpress.XtraEditors.CheckEdit chkISAssignBeginTime;
        private DevExpress.XtraEditors.CheckEdit chkISAssignEndTime;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TimeEdit timeBeginTime;
        private DevExpress.XtraEditors.TimeEdit timeEndTime;
        private DevExpress.XtraEditors.TextEdit txtSpaceTime;
        private DevExpress.XtraEditors.TextEdit txtTimes;
        private DevExpress.XtraEditors.CheckEdit chkIsUpdateAuto;
        private DevExpress.XtraEditors.SimpleButton btnSure;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
