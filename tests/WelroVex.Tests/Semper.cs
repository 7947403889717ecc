using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClosedXML.Excel;
using SdlBase;
using WelroVex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelroVex.Tests
{
	// The base of every test class: each test starts from a fresh database made by the program's
	// own start, and the forms that it leaves open are closed after it.
	public abstract class SemperTest : IDisposable
	{
		protected SemperTest()
		{
			Program.signIn(Path.Combine(Path.GetTempPath(), "WelroVexTest-" + Guid.NewGuid().ToString("N") + ".db"));
			// libgdiplus frees a font (or brush, image...) from the finalizer's thread unsafely against one drawn at the
			// same time: while the test runs, that thread is held by a finalizer that waits, and what it would free is
			// freed after the test, while no form draws.
			mReleased.Reset();
			hold();
			for (int i = 0; i < 100 && !mHeld.WaitOne(0); i++)
			{
				GC.Collect();
				mHeld.WaitOne(10);
			}
		}

		private static readonly System.Threading.ManualResetEvent mHeld = new System.Threading.ManualResetEvent(false), mReleased = new System.Threading.ManualResetEvent(false);

		private class Hold
		{
			~Hold()
			{
				mHeld.Set();
				mReleased.WaitOne();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void hold()
		{
			mHeld.Reset();
			new Hold();
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
			mReleased.Set();
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}

	// What the tests share: the forms opened as the main window opens them, and their controls found by name.
	public static class Semper
	{
		public static Form Open(string pEntry, int pNumber = -1)
		{
			Form form = Program.Entries[pEntry](pNumber);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>(Form pForm, string pName) where T : Control
		{
			return (T)pForm.Controls.Find(pName, true).Single();
		}

		// Whether the part of the control (all of it where none is given) lies wholly inside its window, where the user reaches it.
		public static bool Reachable(Control pControl, System.Drawing.Rectangle? pPart = null)
		{
			Form form = pControl.FindForm();
			System.Drawing.Rectangle part = pPart ?? pControl.ClientRectangle;
			return part.Width > 0 && form.ClientRectangle.Contains(form.RectangleToClient(pControl.RectangleToScreen(part)));
		}

		// Changes a control as a user does: it is entered, changed and left.
		public static void Edit<T>(Form pForm, string pName, Action<T> pChange) where T : Control
		{
			T control = Find<T>(pForm, pName);
			control.Focus();
			pChange(control);
			pForm.SelectNextControl(control, true, true, true, true);
			Application.DoEvents();
		}

		public static void Type(Form pForm, string pName, string pText)
		{
			Edit<TextBox>(pForm, pName, b => b.Text = pText);
		}

		// Presses a key in a text box: whether the box takes it.
		public static bool Press(Form pForm, string pName, char pKey)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(pKey);
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<TextBox>(pForm, pName), new object[] { e });
			return !e.Handled;
		}

		public static Button OK(Form pForm)
		{
			return Find<SulOkCancel>(pForm, "SulOkCancel").OKButton;
		}

		// Clicks the button; a message box that it shows is closed, and its caption returned.
		public static string Click(Button pButton)
		{
			string caption = null;
			Click(pButton, "MessageBoxForm", f => caption = f.Text);
			return caption;
		}

		// Clicks the button; a form of that type that it opens is handed to pSeen, then closed.
		public static void Click(Button pButton, string pFormType, Action<Form> pSeen)
		{
			While(pFormType, pSeen, pButton.PerformClick);
		}

		// Does what opens a form of that type (a dialog); the form is handed to pSeen, then closed.
		public static void While(string pFormType, Action<Form> pSeen, Action pDo)
		{
			Timer timer = new Timer { Interval = 200 };
			List<Form> seen = new List<Form>();
			Exception failure = null;
			timer.Tick += (s, e) =>
			{
				Form opened = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == pFormType && f.Visible && !seen.Contains(f));
				if (opened == null)
					return;
				seen.Add(opened);
				try
				{
					pSeen(opened);
				}
				catch (Exception exception)
				{
					failure = failure ?? exception;
				}
				opened.Close();
			};
			timer.Start();
			pDo();
			timer.Dispose();
			Application.DoEvents();
			// A dialog left to the finalizer hangs Mono: each one seen is disposed here (but the window of a
			// common dialog, which the dialog shows again).
			foreach (Form form in seen)
				if (!form.IsDisposed && !form.Visible && form.GetType().DeclaringType != typeof(CommonDialog))
					form.Dispose();
			if (failure != null)
				throw failure;
		}

		// The last file written under that title (in Documents beside the exe), opened as a workbook.
		public static IXLWorksheet Sheet(string pTitle)
		{
			return new XLWorkbook(new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents")).GetFiles(pTitle + " *").OrderBy(f => f.LastWriteTime).Last().FullName).Worksheet(1);
		}

		// The rows of the sheet that hold values, each as its cells shown, parted by commas.
		public static string[] Lines(IXLWorksheet pSheet)
		{
			int columns = pSheet.LastColumnUsed().ColumnNumber();
			return pSheet.RowsUsed().Select(r => string.Join(",", Enumerable.Range(1, columns).Select(c => r.Cell(c).GetFormattedString()))).ToArray();
		}

		// Clicks the button and answers the question of the message box that it shows with that button ("Yes", "No").
		public static void Answer(Button pButton, string pAnswer)
		{
			Click(pButton, "MessageBoxForm", f => f.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == pAnswer).PerformClick());
		}

		// Clicks the control at the point (client co-ordinates) as Mono delivers a click: the left button's messages, down and up.
		public static void ClickAt(Control pControl, int pX, int pY)
		{
			foreach (int message in new[] { 0x0201, 0x0202 })
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pControl, new object[] { Message.Create(pControl.Handle, message, (IntPtr)(message == 0x0201 ? 1 : 0), (IntPtr)((pY << 16) | pX)) });
			Application.DoEvents();
		}
	}
}
