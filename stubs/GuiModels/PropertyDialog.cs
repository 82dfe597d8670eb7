// Stand-in for Agilent.B1500.GuiModels.PropertyDialog: a window that shows the properties of favorites, favorite groups or test results.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows what it is given about the chosen object(s): kind, name (or the number of
	/// objects), size, size on disk and time. Closing it by the user hides it so the caller can
	/// show it again; Dispose takes it down for good.
	/// </summary>
	public class PropertyDialog : Form
	{
		/// <summary>The kind of object the properties are of.</summary>
		public enum Type
		{
			MyFavoriteSetup,
			MyFavoriteGroup,
			AnalysisResult,
		}

		private readonly Label kindValue;
		private readonly Label nameCaption;
		private readonly Label nameValue;
		private readonly Label countValue;
		private readonly Label sizeValue;
		private readonly Label diskSizeValue;
		private readonly Label timeCaption;
		private readonly Label timeValue;
		private readonly Button closeButton;

		public PropertyDialog()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.ColumnCount = 2;
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.Padding = new Padding(8);
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

			this.kindValue = AddRow(table, "Type:", out _);
			this.nameValue = AddRow(table, "Name:", out this.nameCaption);
			this.countValue = AddRow(table, "Contents:", out _);
			this.sizeValue = AddRow(table, "Size:", out _);
			this.diskSizeValue = AddRow(table, "Size on disk:", out _);
			this.timeValue = AddRow(table, "Modified:", out this.timeCaption);

			this.closeButton = new Button();
			this.closeButton.Text = "Close";
			this.closeButton.Size = new Size(80, 26);
			this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.closeButton.Click += new EventHandler(this.closeButton_Click);

			this.Controls.Add(this.closeButton);
			this.Controls.Add(table);
			this.Font = new Font("Tahoma", 9F);
			this.ClientSize = new Size(400, 230);
			this.closeButton.Location = new Point(this.ClientSize.Width - 92, this.ClientSize.Height - 38);
			this.CancelButton = this.closeButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
		}

		/// <summary>The kind shown.</summary>
		public Type Kind { get; private set; }

		/// <summary>Shows the properties of one or more favorites.</summary>
		public void SetMyFavoriteProperty(int count, string name, Type type, long size, long sizeOnDisk, DateTime lastWriteTime, string title)
		{
			this.Fill(count, "favorite", name, type, size, sizeOnDisk, "Modified:", lastWriteTime, title);
		}

		/// <summary>Shows the properties of a favorite group holding <paramref name="count"/> favorites.</summary>
		public void SetMyFavoriteGroupProperty(int count, string name, Type type, long size, long sizeOnDisk, DateTime lastWriteTime, string title)
		{
			this.Fill(1, "group", name, type, size, sizeOnDisk, "Modified:", lastWriteTime, title);
			this.countValue.Text = Plural(count, "favorite");
		}

		/// <summary>Shows the properties of one or more test results.</summary>
		public void SetTestResultsProperty(int count, string name, Type type, long size, long sizeOnDisk, DateTime recordTime, string title)
		{
			this.Fill(count, "test result", name, type, size, sizeOnDisk, "Recorded:", recordTime, title);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Kept for the caller, which shows it again for the same object.
				e.Cancel = true;
				this.Hide();
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void Fill(int count, string noun, string name, Type type, long size, long sizeOnDisk, string timeCaption, DateTime time, string title)
		{
			this.Kind = type;
			this.Text = title;
			this.kindValue.Text = KindText(type);
			this.nameCaption.Text = count > 1 ? "First:" : "Name:";
			this.nameValue.Text = name;
			this.countValue.Text = Plural(count, noun);
			this.sizeValue.Text = SizeText(size);
			this.diskSizeValue.Text = SizeText(sizeOnDisk);
			this.timeCaption.Text = timeCaption;
			this.timeValue.Text = time == DateTime.MinValue ? string.Empty : time.ToString("G", CultureInfo.CurrentCulture);
		}

		private static string KindText(Type type)
		{
			switch (type)
			{
				case Type.MyFavoriteSetup:
					return "My Favorite setup";
				case Type.MyFavoriteGroup:
					return "My Favorite group";
				default:
					return "Test result";
			}
		}

		private static string Plural(int count, string noun)
		{
			return count.ToString(CultureInfo.CurrentCulture) + " " + noun + (count == 1 ? string.Empty : "s");
		}

		/// <summary>For example 2,560 bytes gives "2.50 KB (2,560 bytes)".</summary>
		private static string SizeText(long bytes)
		{
			string[] units = { "bytes", "KB", "MB", "GB", "TB" };
			double scaled = bytes;
			int unit = 0;
			while (Math.Abs(scaled) >= 1024 && unit < units.Length - 1)
			{
				scaled /= 1024;
				unit++;
			}
			string exact = bytes.ToString("N0", CultureInfo.CurrentCulture) + " bytes";
			return unit == 0 ? exact : scaled.ToString("0.00", CultureInfo.CurrentCulture) + " " + units[unit] + " (" + exact + ")";
		}

		private static Label AddRow(TableLayoutPanel table, string caption, out Label captionLabel)
		{
			captionLabel = new Label();
			captionLabel.Text = caption;
			captionLabel.AutoSize = true;
			captionLabel.Margin = new Padding(3, 6, 3, 6);
			Label value = new Label();
			value.AutoSize = true;
			value.Margin = new Padding(3, 6, 3, 6);
			value.MaximumSize = new Size(260, 0);
			table.Controls.Add(captionLabel);
			table.Controls.Add(value);
			return value;
		}
	}
}
