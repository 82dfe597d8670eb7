namespace Agilent.B1500.Test.Operation {
	public partial class TestResultEditorVisibleControlUI {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.editorVisibleCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// editorVisibleCheckBox
			// 
			this.editorVisibleCheckBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.editorVisibleCheckBox.Location = new System.Drawing.Point(0, -1);
			this.editorVisibleCheckBox.Name = "editorVisibleCheckBox";
			this.editorVisibleCheckBox.Size = new System.Drawing.Size(232, 18);
			this.editorVisibleCheckBox.TabIndex = 10;
			this.editorVisibleCheckBox.Text = "Show Test Result Editor";
			this.editorVisibleCheckBox.CheckedChanged += new System.EventHandler(this.dataRecordCheckBox_CheckedChanged);
			// 
			// TestResultEditorVisibleControlUI
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.editorVisibleCheckBox);
			this.Font = new System.Drawing.Font("Tahoma", 10F);
			this.Name = "TestResultEditorVisibleControlUI";
			this.Size = new System.Drawing.Size(232, 16);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox editorVisibleCheckBox;
	}
}
