using System.Drawing;
using System.Drawing.Drawing2D;

namespace lanvavik
{
	/// <summary>
	/// Outline of a rectangle whose chosen corners (top left, top right, bottom right, bottom
	/// left) are rounded with the radii RX and RY.
	/// </summary>
	public class FShape
	{
		public static GraphicsPath _GetShape(Rectangle R, bool bTL, bool bTR, bool bBR, bool bBL, int RX, int RY)
		{
			GraphicsPath gPath = new GraphicsPath();
			int DX = RX * 2;
			int DY = RY * 2;
			gPath.StartFigure();
			if (bTL) gPath.AddArc(R.Left, R.Top, DX, DY, 180f, 90f);
			else gPath.AddLine(R.Left, R.Top, R.Left, R.Top);
			if (bTR) gPath.AddArc(R.Right - DX, R.Top, DX, DY, 270f, 90f);
			else gPath.AddLine(R.Right, R.Top, R.Right, R.Top);
			if (bBR) gPath.AddArc(R.Right - DX, R.Bottom - DY, DX, DY, 0f, 90f);
			else gPath.AddLine(R.Right, R.Bottom, R.Right, R.Bottom);
			if (bBL) gPath.AddArc(R.Left, R.Bottom - DY, DX, DY, 90f, 90f);
			else gPath.AddLine(R.Left, R.Bottom, R.Left, R.Bottom);
			gPath.CloseFigure();
			return gPath;
		}
	}
}
