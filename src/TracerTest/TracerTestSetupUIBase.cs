/*
 * Builds a page with a status line docked at the top, a data summary at the bottom, and a middle
 * area showing either a scrolling host for one swappable editor control or a centred "not
 * available" message. The host drives it through ShowEditor, ShowStatus, ShowWorkingData,
 * FixedLayout and SetAccountMenu. The hosted editor is enabled only while Editable, Available and
 * the account's write access all hold, and that combination is worked out in the Editable setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// The tracer test page: a status line, the setup editor and the working data summary.
	/// </summary>
	public class TracerTestSetupUIBase : UserControl, ITracerTestSetupUIBase
	{
		private readonly Label statusLabel = new Label();
		private readonly Label dataLabel = new Label();
		private readonly Label unavailableLabel = new Label();
		private readonly Panel editorHost = new Panel();
		private Control editor;
		private bool available = true;
		private bool editable = true;
		private bool writeAccess = true;

		public TracerTestSetupUIBase()
		{
			statusLabel.Dock = DockStyle.Top;
			statusLabel.Height = 24;
			statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			statusLabel.Text = "Not tracing";
			dataLabel.Dock = DockStyle.Bottom;
			dataLabel.Height = 24;
			dataLabel.TextAlign = ContentAlignment.MiddleLeft;
			dataLabel.Text = "No working data";
			unavailableLabel.Dock = DockStyle.Fill;
			unavailableLabel.TextAlign = ContentAlignment.MiddleCenter;
			unavailableLabel.Text = "Tracer test is not available on this instrument.";
			unavailableLabel.Visible = false;
			editorHost.Dock = DockStyle.Fill;
			editorHost.AutoScroll = true;
			// The fill controls go in first because WinForms docks from the end of the collection
			// backwards, so the two labels take their 24-pixel strips before the host and the
			// message fill the rest.
			Controls.Add(editorHost);
			Controls.Add(unavailableLabel);
			Controls.Add(dataLabel);
			Controls.Add(statusLabel);
			Name = "TracerTestSetupUIBase";
			Size = new Size(795, 566);
		}

		/// <summary>
		/// Gets the account state last given by the host.
		/// </summary>
		public MenuStateList.UserAccountState AccountState { get; private set; }

		/// <summary>
		/// Gets whether the layout is fixed.
		/// </summary>
		public bool LayoutFixed { get; private set; }

		public bool Available
		{
			get { return available; }
			set
			{
				available = value;
				unavailableLabel.Visible = !value;
				editorHost.Visible = value;
			}
		}

		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				editorHost.Enabled = value && available && writeAccess;
			}
		}

		/// <summary>
		/// Gets the status shown.
		/// </summary>
		public string Status
		{
			get { return statusLabel.Text; }
		}

		/// <summary>
		/// Gets the working data summary shown.
		/// </summary>
		public string WorkingData
		{
			get { return dataLabel.Text; }
		}

		public void ShowEditor(Control editor)
		{
			// Passing the editor already shown does nothing, so it is not removed and added again;
			// passing null empties the host.
			if (this.editor == editor)
			{
				return;
			}
			editorHost.Controls.Clear();
			this.editor = editor;
			if (editor != null)
			{
				editor.Dock = DockStyle.Fill;
				editorHost.Controls.Add(editor);
			}
		}

		public void ShowStatus(string status)
		{
			statusLabel.Text = status;
		}

		public void ShowWorkingData(string summary)
		{
			dataLabel.Text = summary;
		}

		public void FixedLayout(bool fixedLayout)
		{
			LayoutFixed = fixedLayout;
			editorHost.AutoScroll = !fixedLayout;
		}

		public void SetAccountMenu(MenuStateList.UserAccountState userAccountState)
		{
			AccountState = userAccountState;
			writeAccess = Agilent.B1500.Profile.UserAccountControl.WriteAccess;
			// Assigning the unchanged value reruns the setter, so the newly read write access
			// reaches editorHost.Enabled.
			Editable = editable;
		}
	}
}
