namespace AlroVik
{
    partial class UQPay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelQR = new System.Windows.Forms.Panel();
            this.lbLoading = new DevExpress.XtraEditors.LabelControl();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lbAlreRenCheckSec = new DevExpress.XtraEditors.LabelControl();
            this.BtnSimulate = new DevExpress.XtraEditors.SimpleButton();
            this.bwWorker = new System.ComponentModel.BackgroundWorker();
            this.bwBackground = new System.ComponentModel.BackgroundWorker();
            this.tmrTimer = new System.Windows.Forms.Timer(this.components);
            this.tmrTimer_elapsed = new System.Windows.Forms.Timer(this.components);
            this.panelQR.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelQR
            // 
            this.panelQR.BackColor = System.Drawing.Color.White;
            this.panelQR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelQR.Controls.Add(this.lbLoading);
            this.panelQR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQR.Location = new System.Drawing.Point(0, 0);
            this.panelQR.Name = "panelQR";
            this.panelQR.Size = new System.Drawing.Size(240, 240);
            this.panelQR.TabIndex = 4;
            // 
            // lbLoading
            // 
            this.lbLoading.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLoading.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbLoading.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbLoading.Location = new System.Drawing.Point(14, 112);
            this.lbLoading.Name = "lbLoading";
            this.lbLoading.Size = new System.Drawing.Size(213, 16);
            this.lbLoading.TabIndex = 36;
            this.lbLoading.Text = "Ажиллаж байна";
            this.lbLoading.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Aquamarine;
            this.panelBottom.Controls.Add(this.lbAlreRenCheckSec);
            this.panelBottom.Controls.Add(this.BtnSimulate);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 240);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(240, 40);
            this.panelBottom.TabIndex = 3;
            // 
            // lbAlreRenCheckSec
            // 
            this.lbAlreRenCheckSec.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAlreRenCheckSec.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbAlreRenCheckSec.Location = new System.Drawing.Point(6, 12);
            this.lbAlreRenCheckSec.Name = "lbAlreRenCheckSec";
            this.lbAlreRenCheckSec.Size = new System.Drawing.Size(9, 16);
            this.lbAlreRenCheckSec.TabIndex = 35;
            this.lbAlreRenCheckSec.Text = "QR уншуулна.";
            // 
            // BtnSimulate
            // 
            this.BtnSimulate.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BtnSimulate.Appearance.Options.UseBackColor = true;
            this.BtnSimulate.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BtnSimulate.Location = new System.Drawing.Point(62, 8);
            this.BtnSimulate.Name = "BtnSimulate";
            this.BtnSimulate.Size = new System.Drawing.Size(117, 23);
            this.BtnSimulate.TabIndex = 0;
            this.BtnSimulate.Text = "Шалгах";
            this.BtnSimulate.Visible = false;
            this.BtnSimulate.Click += new System.EventHandler(this.click_simulate);
            // 
            // bwWorker
            // 
            this.bwWorker.WorkerSupportsCancellation = true;
            this.bwWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWorker_DoWork);
            this.bwWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWorker_RunWorkerCompleted);
            // 
            // bwBackground
            // 
            this.bwBackground.WorkerSupportsCancellation = true;
            this.bwBackground.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwBackground_DoWork);
            this.bwBackground.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwBackground_RunWorkerCompleted);
            // 
            // tmrTimer
            // 
            this.tmrTimer.Interval = 300;
            this.tmrTimer.Tick += new System.EventHandler(this.tmrTimer_Tick);
            // 
            // tmrTimer_elapsed
            // 
            this.tmrTimer_elapsed.Interval = 1000;
            this.tmrTimer_elapsed.Tick += new System.EventHandler(this.tmrTimer_elapsed_Tick);
            // 
            // UQPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelQR);
            this.Controls.Add(this.panelBottom);
            this.Name = "UQPay";
            this.Size = new System.Drawing.Size(240, 280);
            this.Load += new System.EventHandler(this.UQPay_Load);
            this.panelQR.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelQR;
        private DevExpress.XtraEditors.LabelControl lbLoading;
        private System.Windows.Forms.Panel panelBottom;
        private DevExpress.XtraEditors.LabelControl lbAlreRenCheckSec;
        private DevExpress.XtraEditors.SimpleButton BtnSimulate;
        private System.ComponentModel.BackgroundWorker bwWorker;
        private System.ComponentModel.BackgroundWorker bwBackground;
        private System.Windows.Forms.Timer tmrTimer;
        private System.Windows.Forms.Timer tmrTimer_elapsed;
    }
}
