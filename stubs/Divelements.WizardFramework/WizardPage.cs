// Stand-in for a third-party wizard control (see README.md): the pages of the wizard.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	/// <summary>
	/// An interior page: its Text and Description stand in the wizard's banner.
	/// </summary>
	public class WizardPage : Panel
	{
		private string _description;
		private bool _allowMoveNext = true;
		private bool _allowMovePrevious = true;
		private bool _allowCancel = true;

		public event EventHandler BeforeDisplay;
		public event EventHandler AfterDisplay;
		public event WizardPageEventHandler BeforeMoveNext;

		public WizardPage NextPage { get; set; }
		public WizardPage PreviousPage { get; set; }

		public string Description
		{
			get { return _description; }
			set { _description = value; Changed(); }
		}

		public bool AllowMoveNext
		{
			get { return _allowMoveNext; }
			set { _allowMoveNext = value; Changed(); }
		}

		public bool AllowMovePrevious
		{
			get { return _allowMovePrevious; }
			set { _allowMovePrevious = value; Changed(); }
		}

		public bool AllowCancel
		{
			get { return _allowCancel; }
			set { _allowCancel = value; Changed(); }
		}

		internal void OnBeforeDisplay()
		{
			if (BeforeDisplay != null)
				BeforeDisplay(this, EventArgs.Empty);
		}

		internal void OnAfterDisplay()
		{
			if (AfterDisplay != null)
				AfterDisplay(this, EventArgs.Empty);
		}

		internal void OnBeforeMoveNext(CancelEventArgs e)
		{
			if (BeforeMoveNext != null)
				BeforeMoveNext(this, e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Changed();
		}

		private void Changed()
		{
			Wizard wizard = Parent as Wizard;
			if (wizard != null)
				wizard.PageChanged(this);
		}
	}

	/// <summary>
	/// A page beside the wizard's margin image, showing its body text.
	/// </summary>
	public abstract class ExteriorPage : WizardPage
	{
		private string _bodyText;

		protected ExteriorPage()
		{
			BackColor = Color.White;
		}

		protected string BodyText
		{
			get { return _bodyText; }
			set { _bodyText = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, _bodyText, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
		}
	}

	public class IntroductionPage : ExteriorPage
	{
		public string IntroductionText
		{
			get { return BodyText; }
			set { BodyText = value; }
		}
	}

	public class FinishPage : ExteriorPage
	{
		public string FinishText
		{
			get { return BodyText; }
			set { BodyText = value; }
		}
	}
}
