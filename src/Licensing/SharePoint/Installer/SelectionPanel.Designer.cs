namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class SelectionPanel
	{
		private void InitializeComponent()
		{
			this._list = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// _list
			// 
			this._list.CheckBoxes = true;
			this._list.Dock = System.Windows.Forms.DockStyle.Fill;
			this._list.Name = "_list";
			this._list.View = System.Windows.Forms.View.List;
			this._list.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.List_ItemChecked);
			// 
			// SelectionPanel
			// 
			this.Controls.Add(this._list);
			this.Name = "SelectionPanel";
			this.Size = new System.Drawing.Size(446, 204);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ListView _list;
	}
}
