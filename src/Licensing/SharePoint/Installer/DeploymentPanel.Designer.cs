namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class DeploymentPanel
	{
		private void InitializeComponent()
		{
			this._log = new System.Windows.Forms.ListBox();
			this._worker = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// _log
			// 
			this._log.Dock = System.Windows.Forms.DockStyle.Fill;
			this._log.HorizontalScrollbar = true;
			this._log.IntegralHeight = false;
			this._log.Name = "_log";
			// 
			// _worker
			// 
			this._worker.WorkerReportsProgress = true;
			this._worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Worker_DoWork);
			this._worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Worker_ProgressChanged);
			this._worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
			// 
			// DeploymentPanel
			// 
			this.Controls.Add(this._log);
			this.Name = "DeploymentPanel";
			this.Size = new System.Drawing.Size(446, 204);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ListBox _log;
		private System.ComponentModel.BackgroundWorker _worker;
	}
}
