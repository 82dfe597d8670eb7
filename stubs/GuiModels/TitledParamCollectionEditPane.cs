// Stand-in for Agilent.B1500.GuiModels.TitledParamCollectionEditPane: a titled pane that edits a list of parameters with Add, Delete, Up and Down buttons.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The frame of a parameter-list editor: a caption (<see cref="label_Caption"/>) over a panel
	/// (<see cref="basepanel"/>) that holds the Add, Delete, Up and Down buttons and the editors
	/// that the derived pane adds. Each button raises its request event.
	/// </summary>
	public class TitledParamCollectionEditPane : UserControl
	{
		protected Label label_Caption;
		protected Panel basepanel;
		protected Button button_Add;
		protected Button button_Delete;
		protected Button button_Up;
		protected Button button_Down;

		public TitledParamCollectionEditPane()
		{
			this.label_Caption = new Label();
			this.basepanel = new Panel();
			this.button_Add = NewButton("Add", "button_Add", 0);
			this.button_Delete = NewButton("Delete", "button_Delete", 1);
			this.button_Up = NewButton("Up", "button_Up", 2);
			this.button_Down = NewButton("Down", "button_Down", 3);
			this.SuspendLayout();
			this.basepanel.SuspendLayout();

			this.label_Caption.Dock = DockStyle.Top;
			this.label_Caption.Name = "label_Caption";
			this.label_Caption.Size = new Size(400, 22);
			this.label_Caption.TextAlign = ContentAlignment.MiddleLeft;

			this.basepanel.Dock = DockStyle.Fill;
			this.basepanel.Name = "basepanel";
			this.basepanel.Controls.Add(this.button_Add);
			this.basepanel.Controls.Add(this.button_Delete);
			this.basepanel.Controls.Add(this.button_Up);
			this.basepanel.Controls.Add(this.button_Down);

			this.button_Add.Click += delegate { Raise(this.AddRequested); };
			this.button_Delete.Click += delegate { Raise(this.DeleteRequested); };
			this.button_Up.Click += delegate { Raise(this.UpRequested); };
			this.button_Down.Click += delegate { Raise(this.DownRequested); };

			this.Controls.Add(this.basepanel);
			this.Controls.Add(this.label_Caption);
			this.Size = new Size(400, 300);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>Raised by the Add button.</summary>
		public event EventHandler AddRequested;

		/// <summary>Raised by the Delete button.</summary>
		public event EventHandler DeleteRequested;

		/// <summary>Raised by the Up button.</summary>
		public event EventHandler UpRequested;

		/// <summary>Raised by the Down button.</summary>
		public event EventHandler DownRequested;

		/// <summary>The caption over the pane.</summary>
		public string Caption
		{
			get { return this.label_Caption.Text; }
			set { this.label_Caption.Text = value; }
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private static Button NewButton(string text, string name, int position)
		{
			Button button = new Button();
			button.Text = text;
			button.Name = name;
			button.Size = new Size(65, 26);
			button.Location = new Point(3 + position * 71, 3);
			button.UseVisualStyleBackColor = true;
			return button;
		}
	}
}
