using System;
using System.Windows.Forms;
using SolmeRex.Classes;

namespace SolmeRex
{
    partial class frmPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.btnDiagnosticar = new System.Windows.Forms.Button();
            this.lblEndereco = new System.Windows.Forms.Label();
            this.rtbRouter = new System.Windows.Forms.RichTextBox();
            this.cbbEndereco = new System.Windows.Forms.ComboBox();
            this.lblSaltos = new System.Windows.Forms.Label();
            this.txbSaltos = new System.Windows.Forms.TextBox();
            this.lblProgresso = new System.Windows.Forms.Label();
            this.btnCopiar = new System.Windows.Forms.Button();
            this.bkwProcesso = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // btnDiagnosticar
            // 
            this.btnDiagnosticar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDiagnosticar.FlatAppearance.BorderSize = 0;
            this.btnDiagnosticar.Location = new System.Drawing.Point(121, 392);
            this.btnDiagnosticar.Name = "btnDiagnosticar";
            this.btnDiagnosticar.Size = new System.Drawing.Size(120, 33);
            this.btnDiagnosticar.TabIndex = 1;
            this.btnDiagnosticar.Text = "Diagnosticar";
            this.btnDiagnosticar.UseVisualStyleBackColor = true;
            this.btnDiagnosticar.Click += new System.EventHandler(this.btnDiagnosticar_Click);
            // 
            // lblEndereco
            // 
            this.lblEndereco.AutoSize = true;
            this.lblEndereco.Location = new System.Drawing.Point(2, 6);
            this.lblEndereco.Name = "lblEndereco";
            this.lblEndereco.Size = new System.Drawing.Size(56, 13);
            this.lblEndereco.TabIndex = 3;
            this.lblEndereco.Text = "Endereço:";
            // 
            // rtbRouter
            // 
            this.rtbRouter.Location = new System.Drawing.Point(9, 29);
            this.rtbRouter.Name = "rtbRouter";
            this.rtbRouter.ReadOnly = true;
            this.rtbRouter.Size = new System.Drawing.Size(470, 360);
            this.rtbRouter.TabIndex = 5;
            this.rtbRouter.Text = "";
            // 
            // cbbEndereco
            // 
            this.cbbEndereco.FormattingEnabled = true;
            this.cbbEndereco.Location = new System.Drawing.Point(62, 3);
            this.cbbEndereco.Name = "cbbEndereco";
            this.cbbEndereco.Size = new System.Drawing.Size(313, 21);
            this.cbbEndereco.TabIndex = 6;
            // 
            // lblSaltos
            // 
            this.lblSaltos.AutoSize = true;
            this.lblSaltos.Location = new System.Drawing.Point(382, 6);
            this.lblSaltos.Name = "lblSaltos";
            this.lblSaltos.Size = new System.Drawing.Size(39, 13);
            this.lblSaltos.TabIndex = 7;
            this.lblSaltos.Text = "Saltos:";
            // 
            // txbSaltos
            // 
            this.txbSaltos.Location = new System.Drawing.Point(425, 3);
            this.txbSaltos.MaxLength = 19;
            this.txbSaltos.Name = "txbSaltos";
            this.txbSaltos.Size = new System.Drawing.Size(52, 20);
            this.txbSaltos.TabIndex = 8;
            this.txbSaltos.Text = "15";
            this.txbSaltos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbSaltos_KeyPress);
            // 
            // lblProgresso
            // 
            this.lblProgresso.AutoSize = true;
            this.lblProgresso.Location = new System.Drawing.Point(12, 427);
            this.lblProgresso.Name = "lblProgresso";
            this.lblProgresso.Size = new System.Drawing.Size(0, 13);
            this.lblProgresso.TabIndex = 9;
            // 
            // btnCopiar
            // 
            this.btnCopiar.Location = new System.Drawing.Point(248, 392);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(120, 33);
            this.btnCopiar.TabIndex = 10;
            this.btnCopiar.Text = "Copiar";
            this.btnCopiar.UseVisualStyleBackColor = true;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // bkwProcesso
            // 
            this.bkwProcesso.WorkerReportsProgress = true;
            this.bkwProcesso.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkwProcesso_DoWork);
            this.bkwProcesso.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkwProcesso_ProgressChanged);
            this.bkwProcesso.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkwProcesso_RunWorkerCompleted);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 446);
            this.Controls.Add(this.btnCopiar);
            this.Controls.Add(this.lblProgresso);
            this.Controls.Add(this.txbSaltos);
            this.Controls.Add(this.lblSaltos);
            this.Controls.Add(this.cbbEndereco);
            this.Controls.Add(this.rtbRouter);
            this.Controls.Add(this.lblEndereco);
            this.Controls.Add(this.btnDiagnosticar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmPrincipal";
            this.Text = "SoldaNor";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPrincipal_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Button btnDiagnosticar;
        private Label lblEndereco;
        private RichTextBox rtbRouter;
        private ComboBox cbbEndereco;
        private Label lblSaltos;
        private TextBox txbSaltos;
        private Label lblProgresso;
        private Button btnCopiar;
        private System.ComponentModel.BackgroundWorker bkwProcesso;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

    }
}
