/*
 * Registration dialog: it shows this machine's code read-only, and Register stores the typed code
 * through RegTable.Opperations before asking RegCodeValidate.ISValidate about it. ISValidate reads
 * the code back from that store rather than from the box, so the write has to come first.
 */
using System;
using System.Windows.Forms;
using RegTable;

namespace DesktopPaintor
{
    public class RegForm : Form
    {
        RegTable.Opperations op;
        public RegForm()
        {
            InitializeComponent();
            op = new RegTable.Opperations();
            // The machine code is the first 16 hex digits of an MD5 of Environment.MachineName, so
            // it stays the same each time the form opens on one machine.
            this.MachineCodeText.Text = CreateCode.RegCodeValidate.GetMachineCode();
        }

        /// <summary>
        /// An empty box stores nothing. Any other code is stored, and the validation decides
        /// which message is shown.
        /// </summary>
        private void Register_Click(object sender, EventArgs e)
        {
            string code = this.RegCodeText.Text.Trim();
            if (code == String.Empty)
            {
                MessageBox.Show("Please enter the registration code.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            op.WriteRegCode(code);
            // Compares the stored code, ignoring case, with the first 20 hex digits of a SHA-256
            // of the machine code; any read error also gives false.
            if (CreateCode.RegCodeValidate.ISValidate())
            {
                MessageBox.Show("Thank you for registering. Please restart Desktop Paintor.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("The registration code is wrong.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox MachineCodeText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox RegCodeText;
        private System.Windows.Forms.Button RegisterCmd;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MachineCodeText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RegCodeText = new System.Windows.Forms.TextBox();
            this.RegisterCmd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "This is an unregistered version. Visit www.nordanor.example with your machine code to get a full version.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Machine code:";
            // 
            // MachineCodeText
            // 
            this.MachineCodeText.Location = new System.Drawing.Point(12, 63);
            this.MachineCodeText.Name = "MachineCodeText";
            this.MachineCodeText.ReadOnly = true;
            this.MachineCodeText.Size = new System.Drawing.Size(300, 21);
            this.MachineCodeText.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Registration code:";
            // 
            // RegCodeText
            // 
            this.RegCodeText.Location = new System.Drawing.Point(12, 111);
            this.RegCodeText.Name = "RegCodeText";
            this.RegCodeText.Size = new System.Drawing.Size(300, 21);
            this.RegCodeText.TabIndex = 4;
            // 
            // RegisterCmd
            // 
            this.RegisterCmd.Location = new System.Drawing.Point(237, 141);
            this.RegisterCmd.Name = "RegisterCmd";
            this.RegisterCmd.Size = new System.Drawing.Size(75, 23);
            this.RegisterCmd.TabIndex = 5;
            this.RegisterCmd.Text = "Register";
            this.RegisterCmd.UseVisualStyleBackColor = true;
            this.RegisterCmd.Click += new System.EventHandler(this.Register_Click);
            // 
            // RegForm
            // 
            this.AcceptButton = this.RegisterCmd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 176);
            this.Controls.Add(this.RegisterCmd);
            this.Controls.Add(this.RegCodeText);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.MachineCodeText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "How to Register";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
