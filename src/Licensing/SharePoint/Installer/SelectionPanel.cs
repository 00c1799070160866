using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Renrivan.Licensing.SharePoint.Installer
{
	/// <summary>
	/// Lists the farm's targets of one kind with check boxes; no more than the licence's count can
	/// be checked.
	/// </summary>
	public abstract partial class SelectionPanel : UserControl
	{
		protected SelectionPanel()
		{
			this.InitializeComponent();
			TargetIds = new List<Guid>();
		}

		public event EventHandler<EventArgs> ItemChecked;

		public LicenseData LicenseData { get; set; }

		/// <summary>
		/// Gets the ids of the checked targets.
		/// </summary>
		public List<Guid> TargetIds { get; private set; }

		public void LoadList()
		{
			_list.Items.Clear();
			TargetIds.Clear();

			foreach (KeyValuePair<Guid, string> target in this.LoadTargets())
				_list.Items.Add(new ListViewItem(target.Value) { Tag = target.Key });

			this.OnItemChecked();
		}

		/// <summary>
		/// Loads the id and name of each target.
		/// </summary>
		protected abstract IEnumerable<KeyValuePair<Guid, string>> LoadTargets();

		private void List_ItemChecked(Object sender, ItemCheckedEventArgs e)
		{
			// A check past the licence's count is taken back, which raises this event again.
			if (e.Item.Checked && _list.CheckedItems.Count > LicenseData.Count)
			{
				e.Item.Checked = false;
				return;
			}

			TargetIds.Clear();
			TargetIds.AddRange(_list.CheckedItems.Cast<ListViewItem>().Select(item => (Guid)item.Tag));
			this.OnItemChecked();
		}

		private void OnItemChecked()
		{
			if (ItemChecked != null)
				ItemChecked(this, EventArgs.Empty);
		}
	}
}
