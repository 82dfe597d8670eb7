// Stand-in for Agilent.B1500.GuiModels.NumericKeyPad: a small tool window of keys that types numbers, SI prefixes, functions and variables into a numeric field.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Key pad for numeric fields. A field opens it with Open(target, commit); the keys type
	/// into the target, Enter commits it. The Functions and Variables keys list the names the
	/// owner gives through SetFunctionsQuery / SetVariablesQuery.
	/// </summary>
	public class NumericKeyPad : Form
	{
		public delegate string[] FunctionsQuery();
		public delegate string[] VariablesQuery();

		private static readonly string[] KeyLabels =
		{
			"7", "8", "9", "BS",
			"4", "5", "6", "CLR",
			"1", "2", "3", "Enter",
			"0", ".", "-", "E",
			"f", "p", "n", "u",
			"m", "k", "M", "G",
		};

		private FunctionsQuery functionsQuery;
		private VariablesQuery variablesQuery;
		private TextBoxBase target;
		private Func<bool> commit;

		public NumericKeyPad()
		{
			this.Text = "Key Pad";
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.ClientSize = new Size(4 * 44 + 8, 7 * 30 + 8);

			for (int i = 0; i < KeyLabels.Length; i++)
			{
				this.AddKey(KeyLabels[i], 4 + (i % 4) * 44, 4 + (i / 4) * 30, 42);
			}
			this.AddKey("Functions", 4, 4 + 6 * 30, 86);
			this.AddKey("Variables", 4 + 2 * 44, 4 + 6 * 30, 86);
		}

		/// <summary>The owner's functions, listed by the Functions key.</summary>
		public void SetFunctionsQuery(FunctionsQuery query)
		{
			this.functionsQuery = query;
		}

		/// <summary>The owner's variables, listed by the Variables key.</summary>
		public void SetVariablesQuery(VariablesQuery query)
		{
			this.variablesQuery = query;
		}

		/// <summary>Shows the pad beside the target field; its keys type into it and Enter calls commit.</summary>
		public void Open(TextBoxBase target, Func<bool> commit)
		{
			this.target = target;
			this.commit = commit;
			Point corner = target.PointToScreen(new Point(0, target.Height));
			this.Location = corner;
			if (!this.Visible)
			{
				Form owner = target.FindForm();
				if (owner != null && owner != this.Owner && !owner.IsDisposed)
				{
					this.Owner = owner;
				}
				this.Show();
			}
			this.BringToFront();
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing by the user only hides the pad, so a field can open it again.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
			base.OnFormClosing(e);
		}

		private void AddKey(string key, int x, int y, int width)
		{
			Button button = new Button();
			button.Text = key;
			button.Tag = key;
			button.Bounds = new Rectangle(x, y, width, 28);
			button.TabStop = false;
			button.Click += this.Key_Click;
			this.Controls.Add(button);
		}

		private void Key_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			string key = (string)button.Tag;
			if (key == "Functions")
			{
				this.ShowNames(button, this.functionsQuery != null ? this.functionsQuery() : null);
				return;
			}
			if (key == "Variables")
			{
				this.ShowNames(button, this.variablesQuery != null ? this.variablesQuery() : null);
				return;
			}
			if (this.target == null || this.target.IsDisposed)
			{
				return;
			}
			switch (key)
			{
				case "BS":
					if (this.target.SelectionLength == 0 && this.target.SelectionStart > 0)
					{
						this.target.Select(this.target.SelectionStart - 1, 1);
					}
					this.target.SelectedText = string.Empty;
					break;
				case "CLR":
					this.target.Text = string.Empty;
					break;
				case "Enter":
					if (this.commit != null && this.commit())
					{
						this.Hide();
					}
					break;
				default:
					this.Type(key);
					break;
			}
		}

		private void Type(string text)
		{
			this.target.SelectedText = text;
		}

		private void ShowNames(Control button, string[] names)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			if (names == null || names.Length == 0)
			{
				menu.Items.Add("(none)").Enabled = false;
			}
			else
			{
				foreach (string name in names)
				{
					string typed = name;
					menu.Items.Add(name, null, (s, a) =>
					{
						if (this.target != null && !this.target.IsDisposed)
						{
							this.Type(typed);
						}
					});
				}
			}
			menu.Closed += (s, a) => menu.BeginInvoke(new MethodInvoker(menu.Dispose));
			menu.Show(button, new Point(0, button.Height));
		}
	}
}
