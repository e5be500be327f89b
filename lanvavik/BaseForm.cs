using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Base of Form1 and of every screen. A screen sets bCheckChanges once its controls are
	/// filled; from then on each ChangedData marks unsaved data, and CheckSave asks the user
	/// before the screen closes. Open, OpenPar, CloseForm and SendCommand are left to each
	/// screen: Form1 finds them by name.
	/// </summary>
	public partial class BaseForm : Form
	{
		public bool bEdge = false;
		public bool bDrawFone = true;
		public bool bNeedToSave = false;
		public bool bCheckChanges = false;

		public BaseForm()
		{
		}

		/// <summary>
		/// Marks the data changed, but only while change tracking is on, so filling the
		/// controls does not count as an edit.
		/// </summary>
		public void ChangedData()
		{
			if (bCheckChanges)
				bNeedToSave = true;
		}

		/// <summary>
		/// With unsaved data, asks whether to save it. Yes saves through SaveAfterCheck and returns
		/// its result, No drops the changes, Cancel returns false to keep the screen open. Returns
		/// true at once when nothing changed.
		/// </summary>
		public bool CheckSave()
		{
			if (!bNeedToSave)
				return true;
			DialogResult Result = MessageBox.Show(StringRS.GetString(StringID.ID_SAVE_CHANGES), "Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (Result == DialogResult.Cancel)
				return false;
			if (Result == DialogResult.Yes)
				return SaveAfterCheck();
			bNeedToSave = false;
			return true;
		}

		/// <summary>
		/// Saves the screen's data for CheckSave; screens with data override it.
		/// </summary>
		public virtual bool SaveAfterCheck()
		{
			return true;
		}

		public void SetHScroll(bool bShow)
		{
			HScroll = bShow;
		}

		public void SetVScroll(bool bShow)
		{
			VScroll = bShow;
		}

		/// <summary>
		/// Redraws the background. While bDrawFone is off (during a subliminal flash) the
		/// background is not painted.
		/// </summary>
		public void DrawFone()
		{
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (bDrawFone)
				base.OnPaintBackground(e);
		}

		/// <summary>
		/// A screen shown at its own size (not stretched over the page) gets a raised edge.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (bEdge)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
		}
	}
}
