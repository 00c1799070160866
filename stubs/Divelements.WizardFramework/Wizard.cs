// Stand-in for a third-party wizard control (see README.md), written from the calls of the
// installer's MainForm: a Wizard 97 style wizard with Back, Next (Finish on the last page) and
// Cancel buttons, a banner over interior pages and a margin image beside exterior pages.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	public enum WizardUserExperienceType
	{
		Wizard97
	}

	public delegate void WizardPageEventHandler(object sender, CancelEventArgs e);

	public class Wizard : Control
	{
		private const int BannerHeight = 60;
		private const int ButtonBarHeight = 48;
		private const int MarginWidth = 164;
		private readonly Button _back = new Button { Text = "< &Back" };
		private readonly Button _next = new Button();
		private readonly Button _cancel = new Button { Text = "Cancel" };
		private WizardPage _page;
		private Form _ownerForm;

		public Wizard()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Controls.AddRange(new Control[] { _back, _next, _cancel });
			_back.Click += (sender, e) => Show(_page.PreviousPage);
			_next.Click += Next_Click;
			_cancel.Click += (sender, e) => Raise(Cancel);
		}

		public event EventHandler Cancel;
		public event EventHandler Finish;

		public Image BannerImage { get; set; }
		public Image MarginImage { get; set; }
		public WizardUserExperienceType UserExperienceType { get; set; }

		/// <summary>
		/// Gets or sets the form that the wizard fills; Enter and Escape press its Next and Cancel.
		/// </summary>
		public Form OwnerForm
		{
			get { return _ownerForm; }
			set
			{
				_ownerForm = value;
				_ownerForm.AcceptButton = _next;
				_ownerForm.CancelButton = _cancel;
			}
		}

		/// <summary>
		/// Chains the pages in that order, each page's Next to the one after it.
		/// </summary>
		public static void SetPageOrder(WizardPage[] pages)
		{
			for (int i = 1; i < pages.Length; i++)
			{
				pages[i - 1].NextPage = pages[i];
				pages[i].PreviousPage = pages[i - 1];
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WizardPage page = e.Control as WizardPage;
			if (page == null)
				return;
			// The first page added is shown first.
			page.Visible = _page == null;
			if (_page == null)
			{
				_page = page;
				PageChanged(page);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int top = Height - ButtonBarHeight + 12;
			_cancel.SetBounds(Width - 86, top, 75, 23);
			_next.SetBounds(Width - 172, top, 75, 23);
			_back.SetBounds(Width - 248, top, 75, 23);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_page == null)
				return;
			Graphics graphics = e.Graphics;
			int bottom = Height - ButtonBarHeight;
			if (_page is ExteriorPage)
			{
				graphics.FillRectangle(Brushes.White, 0, 0, Width, bottom);
				if (MarginImage != null)
					graphics.DrawImage(MarginImage, 0, 0, MarginWidth, bottom);
				using (Font title = new Font(Font.FontFamily, 12F, FontStyle.Bold))
					TextRenderer.DrawText(graphics, _page.Text, title, new Rectangle(MarginWidth + 11, 15, Width - MarginWidth - 22, 50), Color.Black, TextFormatFlags.WordBreak);
			}
			else
			{
				graphics.FillRectangle(Brushes.White, 0, 0, Width, BannerHeight);
				if (BannerImage != null)
					graphics.DrawImage(BannerImage, Width - BannerHeight, 5, BannerHeight - 10, BannerHeight - 10);
				using (Font bold = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(graphics, _page.Text, bold, new Point(15, 10), Color.Black);
				TextRenderer.DrawText(graphics, _page.Description, Font, new Rectangle(30, 30, Width - BannerHeight - 35, BannerHeight - 30), Color.Black, TextFormatFlags.WordBreak);
				graphics.DrawLine(SystemPens.ControlDark, 0, BannerHeight, Width, BannerHeight);
			}
			graphics.DrawLine(SystemPens.ControlDark, 0, bottom, Width, bottom);
		}

		/// <summary>
		/// Follows a change of the page's text or navigation rights when it is the one shown.
		/// </summary>
		internal void PageChanged(WizardPage page)
		{
			if (page != _page)
				return;
			_back.Enabled = page.AllowMovePrevious && page.PreviousPage != null;
			_next.Enabled = page.AllowMoveNext;
			_next.Text = page.NextPage == null ? "&Finish" : "&Next >";
			_cancel.Enabled = page.AllowCancel;
			Invalidate();
		}

		private void Next_Click(object sender, EventArgs e)
		{
			if (_page.NextPage == null)
			{
				Raise(Finish);
				return;
			}
			CancelEventArgs args = new CancelEventArgs();
			_page.OnBeforeMoveNext(args);
			if (!args.Cancel)
				Show(_page.NextPage);
		}

		private void Show(WizardPage page)
		{
			page.OnBeforeDisplay();
			_page.Visible = false;
			_page = page;
			page.Visible = true;
			PageChanged(page);
			page.OnAfterDisplay();
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
