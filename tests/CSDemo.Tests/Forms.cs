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

		public static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}
	}
}
