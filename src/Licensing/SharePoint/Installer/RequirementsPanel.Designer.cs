namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class RequirementsPanel
	{
		private void InitializeComponent()
		{
			this._checks = new System.Windows.Forms.ListView();
			this._resultColumn = new System.Windows.Forms.ColumnHeader();
			this._requirementColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _checks
			// 
			this._checks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this._resultColumn, this._requirementColumn });
			this._checks.Dock = System.Windows.Forms.DockStyle.Fill;
			this._checks.Name = "_checks";
			this._checks.View = System.Windows.Forms.View.Details;
			this._resultColumn.Text = "Result";
			this._resultColumn.Width = 80;
			this._requirementColumn.Text = "Requirement";
			this._requirementColumn.Width = 340;
			// 
			// RequirementsPanel
			// 
			this.Controls.Add(this._checks);
			this.Name = "RequirementsPanel";
			this.Size = new System.Drawing.Size(446, 204);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ListView _checks;
		private System.Windows.Forms.ColumnHeader _resultColumn;
		private System.Windows.Forms.ColumnHeader _requirementColumn;
	}
}
