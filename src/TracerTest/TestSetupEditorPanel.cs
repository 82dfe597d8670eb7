using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Shows a test setup: its kind, its title and one row per parameter (name, field, unit). A
	/// numeric parameter gets a text box whose value is written when the box is left or Enter is
	/// pressed; another parameter gets the field of the first value field provider that accepts it.
	/// </summary>
	public class TestSetupEditorPanel : UserControl
	{
		private readonly Label kindLabel = new Label();
		private readonly TextBox titleBox = new TextBox();
		private readonly TableLayoutPanel table = new TableLayoutPanel();
		private readonly List<IObjectGuiMediator> fields = new List<IObjectGuiMediator>();
		private readonly Dictionary<TextBox, ITestSetupParameter> numbers = new Dictionary<TextBox, ITestSetupParameter>();
		private IObjectGuiMediatorProvider[] valueFieldProviders = new IObjectGuiMediatorProvider[0];
		private IMessenger messenger;
		private bool readOnly;

		public TestSetupEditorPanel()
		{
			AutoScroll = true;
			Panel head = new Panel { Dock = DockStyle.Top, Height = 58 };
			kindLabel.Location = new Point(8, 6);
			kindLabel.AutoSize = true;
			kindLabel.Font = new Font(Font, FontStyle.Bold);
			Label titleLabel = new Label { Text = "Setup Title", Location = new Point(8, 32), AutoSize = true };
			titleBox.Location = new Point(100, 29);
			titleBox.Width = 300;
			titleBox.Name = "titleBox";
			ReportEditMenu(titleBox);
			titleBox.Leave += (s, e) => TitleEdited?.Invoke(this, EventArgs.Empty);
			titleBox.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					TitleEdited?.Invoke(this, EventArgs.Empty);
				}
			};
			head.Controls.Add(kindLabel);
			head.Controls.Add(titleLabel);
			head.Controls.Add(titleBox);
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.ColumnCount = 3;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60));
			Controls.Add(table);
			Controls.Add(head);
		}

		/// <summary>
		/// Raised when the user left or confirmed the title box.
		/// </summary>
		public event EventHandler TitleEdited;

		/// <summary>
		/// Raised after a parameter value was written.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raised when the title box or a value box gets the focus (Edit menu for a text box) or loses it.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Gets or sets the text of the title box.
		/// </summary>
		public string TitleText
		{
			get { return titleBox.Text; }
			set { titleBox.Text = value ?? string.Empty; }
		}

		/// <summary>
		/// Gets the value fields that providers made for the parameters.
		/// </summary>
		public IList<IObjectGuiMediator> ValueFields
		{
			get { return fields; }
		}

		/// <summary>
		/// Gets or sets whether the setup is shown without letting it be edited.
		/// </summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				titleBox.ReadOnly = value;
				foreach (Control c in table.Controls)
				{
					if (c is TextBox)
					{
						((TextBox)c).ReadOnly = value;
					}
					else if (!(c is Label))
					{
						c.Enabled = !value;
					}
				}
			}
		}

		public void SetValueFieldProviders(IObjectGuiMediatorProvider[] providers)
		{
			valueFieldProviders = providers ?? new IObjectGuiMediatorProvider[0];
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		/// <summary>
		/// Shows a setup; null shows an empty page.
		/// </summary>
		public void ShowSetup(ITestSetup setup)
		{
			ClearRows();
			if (setup == null)
			{
				kindLabel.Text = "No setup";
				TitleText = string.Empty;
				return;
			}
			kindLabel.Text = setup.Profile != null && setup.Profile.TestProfile != null ? setup.Profile.TestProfile.Name : string.Empty;
			IEditableTestSetup editable = setup as IEditableTestSetup;
			TitleText = editable != null ? editable.Title : (setup.Profile != null ? setup.Profile.Name : string.Empty);
			titleBox.Enabled = editable != null;
			if (editable == null || editable.Parameters == null)
			{
				return;
			}
			table.SuspendLayout();
			foreach (object parameter in editable.Parameters)
			{
				AddRow(parameter);
			}
			table.ResumeLayout();
			ReadOnly = readOnly;
		}

		/// <summary>
		/// Shows the values again (after the setup changed behind the page).
		/// </summary>
		public void RefreshValues()
		{
			foreach (KeyValuePair<TextBox, ITestSetupParameter> n in numbers)
			{
				n.Key.Text = Format(n.Value.Value);
			}
		}

		private void AddRow(object parameter)
		{
			ITestSetupParameter number = parameter as ITestSetupParameter;
			string name = number != null ? number.Name : NameOf(parameter);
			Control field = null;
			foreach (IObjectGuiMediatorProvider provider in valueFieldProviders)
			{
				if (provider.Test(parameter))
				{
					IObjectGuiMediator mediator = provider.Create(parameter);
					if (mediator != null)
					{
						fields.Add(mediator);
						field = mediator.Gui;
						PrimitiveTest.TextBoxAlwgDataField alwg = field as PrimitiveTest.TextBoxAlwgDataField;
						if (alwg != null)
						{
							alwg.ValueEdited += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
						}
						break;
					}
				}
			}
			if (field == null && number != null)
			{
				TextBox box = new TextBox { Text = Format(number.Value), Name = "param" + name };
				box.Leave += (s, e) => Store(box);
				box.KeyDown += (s, e) =>
				{
					if (e.KeyCode == Keys.Enter)
					{
						Store(box);
					}
				};
				ReportEditMenu(box);
				numbers.Add(box, number);
				field = box;
			}
			if (field == null)
			{
				field = new Label { Text = Convert.ToString(parameter, CultureInfo.InvariantCulture), AutoSize = true };
			}
			field.Width = 190;
			int row = table.RowCount++;
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
			table.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			table.Controls.Add(field, 1, row);
			table.Controls.Add(new Label { Text = number != null ? number.Unit : string.Empty, AutoSize = true, Anchor = AnchorStyles.Left }, 2, row);
		}

		private void ReportEditMenu(TextBox box)
		{
			TextBoxEditMenu menu = new TextBoxEditMenu(box);
			box.Enter += (s, e) => EditMenuChangeRequest?.Invoke(new MenuStateList().MenuEditTextBoxSelectState, menu);
			box.Leave += (s, e) => EditMenuChangeRequest?.Invoke(new MenuStateList().MenuEditInitState, menu);
		}

		private static string NameOf(object parameter)
		{
			System.Reflection.PropertyInfo p = parameter.GetType().GetProperty("Name");
			return p != null ? Convert.ToString(p.GetValue(parameter, null), CultureInfo.InvariantCulture) : parameter.GetType().Name;
		}

		private void Store(TextBox box)
		{
			ITestSetupParameter number;
			if (!numbers.TryGetValue(box, out number))
			{
				return;
			}
			double value;
			string text = box.Text.Trim();
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
				&& !double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			{
				Notify(new ArgumentException("\"" + text + "\" is not a number."));
				box.Text = Format(number.Value);
				return;
			}
			if (value == number.Value)
			{
				box.Text = Format(value);
				return;
			}
			try
			{
				number.Value = value;
			}
			catch (ArgumentException e)
			{
				Notify(e);
			}
			box.Text = Format(number.Value);
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Notify(Exception e)
		{
			if (messenger != null)
			{
				messenger.Notify(e);
			}
			else
			{
				MessageBox.Show(this, e.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private static string Format(double value)
		{
			return value.ToString("G6", CultureInfo.InvariantCulture);
		}

		private void ClearRows()
		{
			foreach (IObjectGuiMediator mediator in fields)
			{
				IDisposable d = mediator as IDisposable;
				if (d != null)
				{
					d.Dispose();
				}
			}
			fields.Clear();
			numbers.Clear();
			table.Controls.Clear();
			table.RowStyles.Clear();
			table.RowCount = 0;
		}
	}
}
