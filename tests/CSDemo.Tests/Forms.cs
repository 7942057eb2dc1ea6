using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo.Tests
{
	/// <summary>Reaches the forms' private parts the way their own handlers do.</summary>
	internal static class Forms
	{
		public static Grid Grid(Form form, string name = "grid1")
		{
			return (Grid)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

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

		public static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}
	}
}
