using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo.Tests
{
	/// <summary>Reaches the forms' private parts the way their own handlers do.</summary>
	internal static class Forms
	{
		public static Grid Grid(Form form, string name = "grid1") { return Field<Grid>(form, name); }

		/// <summary>Shows the form (running its Load) and draws its grid the way the grid paints itself.</summary>
		public static Bitmap Render(Form form, string name = "grid1")
		{
			if (!form.Visible) form.Show();
			Application.DoEvents();
			Grid grid = Grid(form, name);
			Bitmap bitmap = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bitmap, new Rectangle(0, 0, grid.Width, grid.Height));
			return bitmap;
		}

		/// <summary>Counts the pixels of a rectangle of the bitmap that the test accepts.</summary>
		public static int Count(Bitmap bitmap, Rectangle area, System.Func<Color, bool> accept)
		{
			int n = 0;
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (accept(bitmap.GetPixel(x, y))) n++;
			return n;
		}

		public static bool Dark(Color c) { return c.R < 110 && c.G < 110 && c.B < 110; }

		public static bool Is(Color c, int r, int g, int b) { return c.R == r && c.G == g && c.B == b; }

		/// <summary>The centre of a cell of an unscrolled grid with a one-pixel border, hidden rows and columns skipped.</summary>
		public static Point CellPoint(Grid grid, int row, int col, int fromRight = -1)
		{
			int x = 1, y = 1;
			for (int c = 0; c < col; c++) if (grid.Column(c).Visible) x += grid.Column(c).Width;
			for (int r = 0; r < row; r++) if (grid.Row(r).Visible) y += grid.Row(r).Height;
			int width = grid.Column(col).Width;
			return new Point(fromRight >= 0 ? x + width - fromRight : x + width / 2, y + grid.Row(row).Height / 2);
		}

		/// <summary>A left click as the mouse gives it: down, up, click.</summary>
		public static void Click(Grid grid, int row, int col, int fromRight = -1)
		{
			Point p = CellPoint(grid, row, col, fromRight);
			var e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
			Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			Call(grid, "OnMouseDown", e);
			Call(grid, "OnMouseUp", e);
			Call(grid, "OnClick", EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>A mouse drag from one cell to another.</summary>
		public static void Drag(Grid grid, int row1, int col1, int row2, int col2)
		{
			Point from = CellPoint(grid, row1, col1), to = CellPoint(grid, row2, col2);
			Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
		}

		/// <summary>The in-place editor the grid has open, if any.</summary>
		public static TextBox Editor(Grid grid) { return grid.Controls.OfType<TextBox>().FirstOrDefault(); }

		/// <summary>Types text: the first key reaches the grid, the rest its editor, each through KeyPress.</summary>
		public static void Type(Grid grid, string text)
		{
			foreach (char ch in text)
			{
				TextBox editor = Editor(grid);
				var e = new KeyPressEventArgs(ch);
				Call((Control)editor ?? grid, "OnKeyPress", e);
				if (editor != null && !e.Handled) editor.SelectedText = ch.ToString();
			}
		}

		/// <summary>A click on a cell, the text typed, and Return.</summary>
		public static void Enter(Grid grid, int row, int col, string text)
		{
			Click(grid, row, col);
			Type(grid, text);
			Key(grid, Keys.Return);
		}

		/// <summary>A key pressed in the editor when one is open, else on the grid.</summary>
		public static void Key(Grid grid, Keys key)
		{
			Call((Control)Editor(grid) ?? grid, "OnKeyDown", new KeyEventArgs(key));
			Application.DoEvents();
		}

		/// <summary>A key as Mono's message loop hands it on: the application's message filters, then the
		/// control's pre-processing (dialog keys such as Tab), then its KeyDown.</summary>
		public static void LoopKey(Control target, Keys key)
		{
			Message m = Message.Create(target.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);   // WM_KEYDOWN
			if (!Application.FilterMessage(ref m) && target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				Call(target, "OnKeyDown", new KeyEventArgs(key));
			Application.DoEvents();
		}

		/// <summary>The tool strip that Mono's message loop hands every key to (and reads the Handle of), if any.</summary>
		public static object KeyboardCapture()
		{
			return typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		/// <summary>Runs the action, answering each message box it shows with the button of that text; returns their texts.</summary>
		public static List<string> Answer(string button, Action action)
		{
			var texts = new List<string>();
			var timer = new Timer { Interval = 30 };
			var answered = new HashSet<Form>();
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
				{
					Button answer = box.Controls.OfType<Button>().Where(b => b.Visible)
						.OrderBy(b => b.Text.Replace("&", "") == button ? 0 : 1).FirstOrDefault();
					if (answer == null || !answered.Add(box)) continue;
					texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Text);
					answer.PerformClick();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return texts;
		}

		/// <summary>Runs the action, answering its file dialog with the path (or Cancel when null).</summary>
		public static void AnswerFile(string path, Action action)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
				if (dialog == null) return;
				timer.Stop();
				Label label = dialog.Controls.OfType<Label>().First(l => l.Text.StartsWith("File name"));
				if (path != null) dialog.Controls.OfType<System.Windows.Forms.ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
				dialog.Controls.OfType<Button>().First(b => path == null ? b.Text == "Cancel" : b.Text == "Save" || b.Text == "Open").PerformClick();
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
		}

		/// <summary>A menu item's click, through the form's own handler.</summary>
		public static void Menu(Form form, string item) { Call(form, item + "_Click", form, EventArgs.Empty); }

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		public static void Call(object target, string method, params object[] args)
		{
			Type type = target.GetType();
			MethodInfo info = null;
			for (; info == null && type != null; type = type.BaseType)
				info = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			info.Invoke(target, args);
		}
	}
}
