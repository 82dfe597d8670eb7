/*
 * A user control that fills itself with a single bordered, anchored inner panel and lets callers
 * switch that panel's background between gray and a light tone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
	public class ExtendedPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		/// <summary> 
		/// 必要なデザイナ変数。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ExtendedPanel()
		{
			// この呼び出しはデザイナ、コンポーネントの配置時に必要です。
			InitializeComponent();
		}

		/// <summary>
		/// Passing true paints the panel mid-gray (128,128,128). Passing false restores the light
		/// tone (240,239,236) that InitializeComponent also sets, so the enabled look matches the
		/// designer state.
		/// </summary>
		public  void   SetDisabledColor( bool bDisable )
		{
			if( bDisable)
				this.panel1.BackColor = System.Drawing.Color.FromArgb( 128,128,128 );
			else
				this.panel1.BackColor = System.Drawing.Color.FromArgb( 240,239,236 );
		}		

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(239)), ((System.Byte)(236)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(360, 152);
			this.panel1.TabIndex = 0;
			// 
			// ExtendedPanel
			// 
			this.Controls.Add(this.panel1);
			this.Name = "ExtendedPanel";
			this.Size = new System.Drawing.Size(360, 152);
			this.ResumeLayout(false);

		}
	}
}
