/*
 * Narrow vertical strip with a Save button stacked above a Recall button; clicking either one
 * raises StoreRequested or RecallRequested. The Visible, StoreEnabled and RecallEnabled setters
 * marshal to the control's thread with Invoke when called from another thread. Each button's
 * caption comes from its Tag and is painted vertically by a shared Paint handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;


namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for OnhandSetupRegisterUI.
	/// </summary>
	public class OnHandSetupRegisterUI : System.Windows.Forms.UserControl, IOnHandSetupRegisterUI
	{

		#region Events
		/// <summary>
		/// Initialized with an empty handler so the click handlers can invoke them without a null
		/// check; the events' add and remove accessors combine into these fields.
		/// </summary>
		protected EventHandler		onStore		= new EventHandler(Fallback);
		protected EventHandler		onRecall	= new EventHandler(Fallback);
		#endregion // Events


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button setupRecallButton;
		private System.Windows.Forms.Button setupStoreButton;
		private System.Windows.Forms.ImageList iconImageList;

		public OnHandSetupRegisterUI()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}


		public event EventHandler StoreRequested
		{
			add
			{
				this.onStore	+= value;
			}
			remove
			{
				this.onStore	-= value;
			}
		}

		public event EventHandler RecallRequested
		{
			add
			{
				this.onRecall	+= value;
			}
			remove
			{
				this.onRecall	-= value;
			}
		}

		#region Method
		/// <summary>
		/// Signature shared by the three setter helpers so each can be passed to Invoke.
		/// </summary>
		private delegate void SetStatusMethod(bool status);

		/// <summary>
		/// Only the setter is marshaled. Invoke blocks until the control's thread has applied the
		/// value.
		/// </summary>
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				if (InvokeRequired)
					Invoke(new SetStatusMethod(SetVisible),new object[]{value});
				else
					SetVisible(value);
			}
		}

		public bool StoreEnabled
		{
			get
			{
				return this.setupStoreButton.Enabled;
			}
			set
			{
				if (InvokeRequired)
					Invoke(new SetStatusMethod(SetStoreButtonEnabled),new object[]{value});
				else
					SetStoreButtonEnabled(value);
			}
		}


		public bool RecallEnabled
		{
			get
			{
				return this.setupRecallButton.Enabled;
			}
			set
			{
				if (InvokeRequired)
					Invoke(new SetStatusMethod(SetRecallButtonEnabled),new object[]{value});
				else
					SetRecallButtonEnabled(value);
			}
		}


		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			BannerTraits bannerTraits		= new BannerTraits();

			bannerTraits.ApplyTo(this.setupRecallButton);
			bannerTraits.ApplyTo(this.setupStoreButton);
		}
		#endregion


		private void SetVisible(bool value)
		{
			base.Visible = value;
		}

		/// <summary>
		/// Invalidate forces a repaint because verticalButton_Paint chooses the caption brush from
		/// Enabled.
		/// </summary>
		private void SetStoreButtonEnabled(bool value)
		{
			this.setupStoreButton.Enabled = value;

			this.setupStoreButton.Invalidate();
		}

		private void SetRecallButtonEnabled(bool value)
		{
			this.setupRecallButton.Enabled = value;

			this.setupRecallButton.Invalidate();
		}


		/// <summary>
		/// Draws the Tag string with DirectionVertical, then rotates the graphics 180 degrees about
		/// the button centre so the text reads bottom to top. For a 26 by 182 client area the pivot
		/// is (13, 91). Disabled buttons use the ControlDarkDark brush.
		/// </summary>
		private void verticalButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics	graphics		= e.Graphics;
			Button					sourceButton	= (Button)sender;

			Rectangle				clientRectangle	= sourceButton.ClientRectangle;

			StringFormat			stringFormat	= new StringFormat(StringFormatFlags.DirectionVertical);
			stringFormat.Alignment					= StringAlignment.Center;
			stringFormat.LineAlignment				= StringAlignment.Center;
			
			System.Drawing.Drawing2D.Matrix matrix	= new System.Drawing.Drawing2D.Matrix();
			matrix.RotateAt(180, new PointF((float)(clientRectangle.Width / 2d), (float)(clientRectangle.Height / 2d)));

			graphics.Transform = matrix;

			graphics.DrawString((string)sourceButton.Tag, this.setupRecallButton.Font, sourceButton.Enabled? SystemBrushes.ControlText:SystemBrushes.ControlDarkDark, clientRectangle, stringFormat);
		}

		private void setupStoreButton_Click(object sender, System.EventArgs e)
		{
			this.onStore(this, e);
		}

		private void setupRecallButton_Click(object sender, System.EventArgs e)
		{
			this.onRecall(this, e);			
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Splits the panel height between the two buttons. The store button gets half, and the
		/// recall button gets what remains below the store button's bottom edge. With a client
		/// height of 367, store is 183 high and, docked at the top, ends at 183, which leaves 184
		/// for recall. An odd height gives the extra pixel to recall.
		/// </summary>
		private void panel_Resize(object sender, System.EventArgs e)
		{
			setupStoreButton.Height = panel.ClientSize.Height / 2;			
			setupRecallButton.Height = panel.ClientSize.Height - setupStoreButton.Bottom;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnHandSetupRegisterUI));
			this.panel = new System.Windows.Forms.Panel();
			this.setupRecallButton = new System.Windows.Forms.Button();
			this.iconImageList = new System.Windows.Forms.ImageList(this.components);
			this.setupStoreButton = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.setupRecallButton,
																				this.setupStoreButton});
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(30, 370);
			this.panel.TabIndex = 0;
			this.panel.Resize += new System.EventHandler(this.panel_Resize);
			// 
			// setupRecallButton
			// 
			this.setupRecallButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.setupRecallButton.Enabled = false;
			this.setupRecallButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.setupRecallButton.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.setupRecallButton.ImageIndex = 1;
			this.setupRecallButton.ImageList = this.iconImageList;
			this.setupRecallButton.Location = new System.Drawing.Point(0, 182);
			this.setupRecallButton.Name = "setupRecallButton";
			this.setupRecallButton.Size = new System.Drawing.Size(26, 182);
			this.setupRecallButton.TabIndex = 2;
			this.setupRecallButton.Tag = "Recall";
			this.setupRecallButton.Click += new System.EventHandler(this.setupRecallButton_Click);
			this.setupRecallButton.Paint += new System.Windows.Forms.PaintEventHandler(this.verticalButton_Paint);
			// 
			// iconImageList
			// 
			this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
			this.iconImageList.TransparentColor = System.Drawing.Color.White;
			this.iconImageList.Images.SetKeyName(0, "");
			this.iconImageList.Images.SetKeyName(1, "");
			// 
			// setupStoreButton
			// 
			this.setupStoreButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.setupStoreButton.Enabled = false;
			this.setupStoreButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.setupStoreButton.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.setupStoreButton.ImageIndex = 0;
			this.setupStoreButton.ImageList = this.iconImageList;
			this.setupStoreButton.Location = new System.Drawing.Point(0, 0);
			this.setupStoreButton.Name = "setupStoreButton";
			this.setupStoreButton.Size = new System.Drawing.Size(26, 182);
			this.setupStoreButton.TabIndex = 1;
			this.setupStoreButton.Tag = "Save";
			this.setupStoreButton.Click += new System.EventHandler(this.setupStoreButton_Click);
			this.setupStoreButton.Paint += new System.Windows.Forms.PaintEventHandler(this.verticalButton_Paint);
			// 
			// OnHandSetupRegisterUI
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel});
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Name = "OnHandSetupRegisterUI";
			this.Size = new System.Drawing.Size(30, 370);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region IOnHandSetupRegisterUI Members

		/// <summary>
		/// Forwards to the control's own Enabled, so disabling through the interface also disables
		/// both buttons as child controls.
		/// </summary>
		bool IOnHandSetupRegisterUI.Enabled
		{
			// Implementing ref: http://www.codeproject.com/fsharp/prefvscshrpinterfaceimpl.asp
			get
			{
				return this.Enabled;
			}
			set
			{
				this.Enabled = value;
			}
		}

		#endregion
	}
}
