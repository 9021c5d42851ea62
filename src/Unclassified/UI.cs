using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// A text box of the edit area; the program uses only the members of TextBox.
	/// </summary>
	public class ValidatingTextBox : TextBox
	{
	}

	/// <summary>
	/// A tool strip of the main window; the program uses only the members of ToolStrip.
	/// </summary>
	public class ToolStripEx : ToolStrip
	{
	}

	/// <summary>
	/// A notice bar: draws IconImage at its left and its Text beside it, wrapping, and follows the
	/// text with its height. A click opens its ContextMenuStrip at the pointer.
	/// </summary>
	public class InfoLabel : Control
	{
		private const int Pad = 4;
		private Image iconImage;

		public InfoLabel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Image IconImage
		{
			get { return iconImage; }
			set { iconImage = value; AdjustHeight(); Invalidate(); }
		}

		private int TextLeft
		{
			get { return Pad + (iconImage != null ? iconImage.Width + Pad : 0); }
		}

		private void AdjustHeight()
		{
			Size textSize = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(Width - TextLeft - Pad, 1), 0), TextFormatFlags.WordBreak);
			Height = Math.Max(textSize.Height, iconImage != null ? iconImage.Height : 0) + 2 * Pad;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			AdjustHeight();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AdjustHeight();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (iconImage != null)
				e.Graphics.DrawImage(iconImage, Pad, Pad, iconImage.Width, iconImage.Height);
			Rectangle textRect = new Rectangle(TextLeft, Pad, Width - TextLeft - Pad, Height - 2 * Pad);
			TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor, TextFormatFlags.WordBreak);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (ContextMenuStrip != null && e.Button == MouseButtons.Left)
				ContextMenuStrip.Show(this, e.Location);
		}
	}

	/// <summary>
	/// Hands mouse-wheel messages to the control under the pointer, so that a list scrolls
	/// without first being clicked.
	/// </summary>
	public class MouseFilter : Component, IMessageFilter
	{
		private const int WM_MOUSEWHEEL = 0x020A;
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		public MouseFilter(IContainer container)
		{
			container.Add(this);
			Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_MOUSEWHEEL) return false;
			Control control = Control.FromHandle(m.HWnd);
			if (control == null) return false;
			Control target = control.TopLevelControl ?? control;
			// Descend to the innermost visible control under the pointer
			for (Control child = target; child != null; )
			{
				target = child;
				child = target.GetChildAtPoint(target.PointToClient(Cursor.Position), GetChildAtPointSkip.Invisible);
			}
			if (target == control) return false;
			wndProc.Invoke(target, new object[] { Message.Create(target.Handle, m.Msg, m.WParam, m.LParam) });
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			Application.RemoveMessageFilter(this);
			base.Dispose(disposing);
		}
	}
}
