namespace DAL
{
    partial class frm_S_BillQueryCondition_New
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 346);
            this.Name = "frm_S_BillQueryCondition_New";
            this.Text = "frm_S_BillQueryCondition_New";
            this.ResumeLayout(false);
        }
    }
}
