namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    partial class ExceptionDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionDialog));
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnSendInfo = new System.Windows.Forms.Button();
            this.lblExpMessage = new System.Windows.Forms.Label();
            this.txtExpStack = new System.Windows.Forms.TextBox();
            this.picError = new System.Windows.Forms.PictureBox();
            this.lblExpDescText = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picError)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(331, 231);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(93, 24);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "&Nein";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(232, 231);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(93, 24);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "&Ja";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnSendInfo
            // 
            this.btnSendInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendInfo.ImageIndex = 0;
            this.btnSendInfo.ImageList = this.imageList1;
            this.btnSendInfo.Location = new System.Drawing.Point(12, 231);
            this.btnSendInfo.Name = "btnSendInfo";
            this.btnSendInfo.Size = new System.Drawing.Size(99, 24);
            this.btnSendInfo.TabIndex = 0;
            this.btnSendInfo.Text = "&Senden...";
            this.btnSendInfo.UseVisualStyleBackColor = true;
            this.btnSendInfo.Click += new System.EventHandler(this.btnSendInfo_Click);
            // 
            // lblExpMessage
            // 
            this.lblExpMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpMessage.Location = new System.Drawing.Point(64, 12);
            this.lblExpMessage.Name = "lblExpMessage";
            this.lblExpMessage.Size = new System.Drawing.Size(360, 48);
            this.lblExpMessage.TabIndex = 0;
            this.lblExpMessage.Text = "label1";
            // 
            // txtExpStack
            // 
            this.txtExpStack.BackColor = System.Drawing.SystemColors.Control;
            this.txtExpStack.Location = new System.Drawing.Point(12, 69);
            this.txtExpStack.Multiline = true;
            this.txtExpStack.Name = "txtExpStack";
            this.txtExpStack.ReadOnly = true;
            this.txtExpStack.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtExpStack.Size = new System.Drawing.Size(412, 116);
            this.txtExpStack.TabIndex = 3;
            // 
            // picError
            // 
            this.picError.Location = new System.Drawing.Point(12, 12);
            this.picError.Name = "picError";
            this.picError.Size = new System.Drawing.Size(48, 48);
            this.picError.TabIndex = 5;
            this.picError.TabStop = false;
            // 
            // lblExpDescText
            // 
            this.lblExpDescText.Location = new System.Drawing.Point(9, 199);
            this.lblExpDescText.Name = "lblExpDescText";
            this.lblExpDescText.Size = new System.Drawing.Size(411, 20);
            this.lblExpDescText.TabIndex = 4;
            this.lblExpDescText.Text = "Möchten Sie den CarDiagnosticCenter jetzt beenden?";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "email_go.png");
            // 
            // ExceptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 267);
            this.Controls.Add(this.lblExpDescText);
            this.Controls.Add(this.picError);
            this.Controls.Add(this.txtExpStack);
            this.Controls.Add(this.lblExpMessage);
            this.Controls.Add(this.btnSendInfo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ExceptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExceptionDialog";
            ((System.ComponentModel.ISupportInitialize)(this.picError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnSendInfo;
        private System.Windows.Forms.Label lblExpMessage;
        private System.Windows.Forms.TextBox txtExpStack;
        private System.Windows.Forms.PictureBox picError;
        private System.Windows.Forms.Label lblExpDescText;
        private System.Windows.Forms.ImageList imageList1;
    }
}
