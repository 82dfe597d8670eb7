/*
 * Hosts four test setup views, Application, Classic, Tracer and Quick, each on its own page of a
 * left-aligned tab control, and exposes the views and pages to callers through ITestSetupUI. When
 * the selected page changes, the control first raises ViewMenuChangeRequest with that page's menu
 * state taken from MenuStateList, then raises the matching selection event. LockCurrentMenu and
 * UnLockCurrentMenu send lock states and per-page unlock states through the same request event.
 * The Classic page copies an auto-scroll flag from its setup view whenever that view raises
 * SelectUIEnter or SelectUILeave.
 */
using System;

using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Operation.ApplicationTest;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Test.Operation.TracerTest;

namespace Agilent.B1500.Test.Operation
{
    public class TestSetupUI : System.Windows.Forms.UserControl, ITestSetupUI
    {
    #region Create

        public TestSetupUI()
        {
            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();
            // The four selection events start with an empty handler, so
            // tabControl_SelectedIndexChanged can raise them unguarded even when there are no
            // subscribers.
            onPrimSelected = new EventHandler(Fallback);
            onAppliSelected = new EventHandler(Fallback);
            onQuickSelected = new EventHandler(Fallback);
            onTracerSelected = new EventHandler(Fallback);
            primitiveTestSetupUI.SelectUIEnter += new EventHandler(primitiveTestSetupUI_SelectUIEnter);
            primitiveTestSetupUI.SelectUILeave += new EventHandler(primitiveTestSetupUI_SelectUILeave);
        }

    #endregion
    #region ITestSetupUI イベント

        public event EventHandler PrimitiveTestSelected
        {
            add{onPrimSelected += value;}
            remove{onPrimSelected -= value;}
        }

        public event EventHandler ApplicationTestSelected
        {
            add{onAppliSelected += value;}
            remove{onAppliSelected -= value;}
        }

        public event EventHandler QuickTestSelected
        {
            add{onQuickSelected += value;}
            remove{onQuickSelected -= value;}
        }

        public event EventHandler TracerTestSelected
        {
            add{onTracerSelected += value;}
            remove{onTracerSelected -= value;}
        }

        public event ViewMenuChangeRequestEventHandler ViewMenuChangeRequest
        {
            add{viewMenuChangeRequest += value;}
            remove{viewMenuChangeRequest -= value;}
        }
    #endregion
		
    #region ITestSetupUI Ç…ÉÅÉìÉoÇí«â¡

        /// <summary>
        /// Disabling the tab control blocks page switching and input to all four pages while the
        /// UserControl itself stays enabled. ITestSetupUI.Enabled toggles the whole control
        /// instead.
        /// </summary>
        public bool TabControlEnabled
        {
            get{ return(tabControl.Enabled); }
            set{ tabControl.Enabled =value; }
        }

        public IPrimitiveTestSetupUI PrimTestSetupUI
        {
            get{ return(primitiveTestSetupUI); }
        }

        public IApplicationTestSetupCoordinatorUI AppliTestSetupUI
        {
            get { return(applicationTestSetupCoordinatorUI); }
        }                 
        
        public IQuickTestSetupUI QuickTestSetupUI
        {
            get{ return(quickTestSetupUI); }
        }
        
        public ITracerTestSetupUIBase TracerTestSetupUI
        {
            get {return(tracerTestSetupUIBase); }
        }

        public System.Windows.Forms.TabPage CurrentPage
        {
            get{ return (tabControl.SelectedTab);}
            set{ tabControl.SelectedTab = value; }
        }

        public System.Windows.Forms.TabPage PrimitiveTestPage
        {
            get{ return (primTestTabPage);}
        }

        public System.Windows.Forms.TabPage ApplicationTestPage
        {
            get{ return (appliTestTabPage);}
        }

        public System.Windows.Forms.TabPage QuickTestPage
        {
            get{ return (quickTestTabPage);}
        }

        public System.Windows.Forms.TabPage TracerTestPage
        {
            get{ return (tracerTestTabPage);}
        }

    #endregion

    #region WindowsForm ÉCÉxÉìÉgÉnÉìÉhÉâ

        /// <summary>
        /// The menu state is requested before the selection event is raised, so selection handlers
        /// run after the menu request handlers have finished. A page other than these four triggers
        /// nothing.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == appliTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewAppTestSelectState);
                    onAppliSelected(this, e);
                }
            else if (tabControl.SelectedTab == primTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewClassicTestSelectState);
                    onPrimSelected(this, e);
                }
            else if (tabControl.SelectedTab == quickTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewQuickTestSelectState);
                    onQuickSelected(this, e);
                }
            else if (tabControl.SelectedTab == tracerTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewTracerTestSelectState);
                    onTracerSelected(this, e);
                }
        }

    #endregion

        /// <summary>
        /// Enter and leave both copy the same flag, so the Classic page holds whatever value the
        /// view had at the most recent of these events.
        /// </summary>
        private void primitiveTestSetupUI_SelectUIEnter(object sender, EventArgs e)
        {
            primTestTabPage.AutoScrollControlIntoView = primitiveTestSetupUI.AutoScrollControlIntoView;
        }
        private void primitiveTestSetupUI_SelectUILeave(object sender, EventArgs e)
        {
            primTestTabPage.AutoScrollControlIntoView = primitiveTestSetupUI.AutoScrollControlIntoView;
        }

        /// <summary>
        /// TabControlTraits is applied once the control loads, after InitializeComponent has
        /// already configured tabControl.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TabControlTraits t = new TabControlTraits();
            t.ApplyTo(tabControl);
        }
			
	
        private static void Fallback(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// The lock state is the same whichever page is selected. A NullReferenceException is
        /// caught and ignored, so the call has no effect in that case. This covers raising
        /// viewMenuChangeRequest with no subscribers and also an exception thrown inside a
        /// subscriber.
        /// </summary>
        public void LockCurrentMenu()
        {
	     	try
	     	{
	     		viewMenuChangeRequest(stateList.MenuViewSetupLockState);
	    	}
	    	catch(NullReferenceException){} // resolve executive release with user code error
        }
	
        /// <summary>
        /// Unlocking picks a separate state for each selected page. When none of the four pages is
        /// selected, no request is sent.
        /// </summary>
        public void UnLockCurrentMenu()
        {
	     	try
	     	{
	     		if (tabControl.SelectedTab == appliTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewUnSetupLockAppTestState);
	     		}
	     		else if (tabControl.SelectedTab == primTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewUnSetupLockClassicTestState);
	     		}
	     		else if (tabControl.SelectedTab == quickTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewUnSetupLockQuickTestState);
	     		}
	     		else if (tabControl.SelectedTab == tracerTestTabPage)
	     		{
	     			viewMenuChangeRequest(stateList.MenuViewUnSetupLockTracerTestState);
	     		}
	     	}
	    	catch(NullReferenceException){} // resolve executive release with user code error
        }
    #region Dispose

        /// <summary>
        /// components starts null and InitializeComponent never creates it, so the check keeps
        /// disposal from failing.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    #endregion
    #region Windows ÉtÉHÅ[ÉÄ ÉfÉUÉCÉi ÇBÇG
        /// <summary> 
        /// ÉfÉUÉCÉiÉTÉ|Å[ÉgÇ…ïKóvÇ»ÉÅÉ\ÉbÉhÅ[óeÇÕÅAÉRÅ[ÉhÅEÉGÉfÉBÉ^Ç≈
        /// ïœçXÇµÇ»Ç¢Ç≈Ç≠ÅAÇ±ÇÃÉÅÉ\ÉbÉhÇÃì‡óeÇîºï˙çXÇµÇƒÇ≠ÇæÇ≥Ç¢ÅB
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.appliTestTabPage = new System.Windows.Forms.TabPage();
            this.applicationTestSetupCoordinatorUI = new Agilent.B1500.Test.Operation.ApplicationTest.ApplicationTestSetupCoordinatorUI();
            this.primTestTabPage = new Agilent.B1500.Test.Operation.TestSetupUI.ExtTabPage();
            this.primitiveTestSetupUI = new Agilent.B1500.Test.Operation.PrimitiveTest.PrimitiveTestSetupUI();
            this.tracerTestTabPage = new System.Windows.Forms.TabPage();
            this.tracerTestSetupUIBase = new Agilent.B1500.Test.Operation.TracerTest.TracerTestSetupUIBase();
            this.quickTestTabPage = new System.Windows.Forms.TabPage();
            this.quickTestSetupUI = new Agilent.B1500.Test.Operation.QuickTestSetupUI();
            this.tabControl.SuspendLayout();
            this.appliTestTabPage.SuspendLayout();
            this.primTestTabPage.SuspendLayout();
            this.tracerTestTabPage.SuspendLayout();
            this.quickTestTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl.Controls.Add(this.appliTestTabPage);
            this.tabControl.Controls.Add(this.primTestTabPage);
            this.tabControl.Controls.Add(this.tracerTestTabPage);
            this.tabControl.Controls.Add(this.quickTestTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(824, 574);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // appliTestTabPage
            // 
            this.appliTestTabPage.Controls.Add(this.applicationTestSetupCoordinatorUI);
            this.appliTestTabPage.Location = new System.Drawing.Point(25, 4);
            this.appliTestTabPage.Name = "appliTestTabPage";
            this.appliTestTabPage.Size = new System.Drawing.Size(795, 566);
            this.appliTestTabPage.TabIndex = 0;
            this.appliTestTabPage.Text = "Application Test";
            this.appliTestTabPage.UseVisualStyleBackColor = true;
            // 
            // applicationTestSetupCoordinatorUI
            // 
            this.applicationTestSetupCoordinatorUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applicationTestSetupCoordinatorUI.Location = new System.Drawing.Point(0, 0);
            this.applicationTestSetupCoordinatorUI.Name = "applicationTestSetupCoordinatorUI";
            this.applicationTestSetupCoordinatorUI.SelectPanelWidth = 113;
            this.applicationTestSetupCoordinatorUI.Size = new System.Drawing.Size(795, 566);
            this.applicationTestSetupCoordinatorUI.SplitterDistance = 150;
            this.applicationTestSetupCoordinatorUI.TabIndex = 0;
            // 
            // primTestTabPage
            // 
            this.primTestTabPage.AutoScroll = true;
            this.primTestTabPage.AutoScrollControlIntoView = false;
            this.primTestTabPage.Controls.Add(this.primitiveTestSetupUI);
            this.primTestTabPage.Location = new System.Drawing.Point(25, 4);
            this.primTestTabPage.Name = "primTestTabPage";
            this.primTestTabPage.Size = new System.Drawing.Size(795, 566);
            this.primTestTabPage.TabIndex = 1;
            this.primTestTabPage.Text = "Classic Test";
            this.primTestTabPage.UseVisualStyleBackColor = true;
            // 
            // primitiveTestSetupUI
            // 
            this.primitiveTestSetupUI.AutoScrollControlIntoView = false;
            this.primitiveTestSetupUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primitiveTestSetupUI.Location = new System.Drawing.Point(0, 0);
            this.primitiveTestSetupUI.Name = "primitiveTestSetupUI";
            this.primitiveTestSetupUI.Size = new System.Drawing.Size(795, 566);
            this.primitiveTestSetupUI.TabIndex = 0;
            // 
            // tracerTestTabPage
            // 
            this.tracerTestTabPage.AutoScroll = true;
            this.tracerTestTabPage.AutoScrollMinSize = new System.Drawing.Size(776, 560);
            this.tracerTestTabPage.Controls.Add(this.tracerTestSetupUIBase);
            this.tracerTestTabPage.Location = new System.Drawing.Point(25, 4);
            this.tracerTestTabPage.Name = "tracerTestTabPage";
            this.tracerTestTabPage.Size = new System.Drawing.Size(795, 566);
            this.tracerTestTabPage.TabIndex = 3;
            this.tracerTestTabPage.Text = "Tracer Test";
            this.tracerTestTabPage.UseVisualStyleBackColor = true;
            // 
            // tracerTestSetupUIBase
            // 
            this.tracerTestSetupUIBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tracerTestSetupUIBase.Location = new System.Drawing.Point(0, 0);
            this.tracerTestSetupUIBase.Name = "tracerTestSetupUIBase";
            this.tracerTestSetupUIBase.Size = new System.Drawing.Size(795, 566);
            this.tracerTestSetupUIBase.TabIndex = 0;
            // 
            // quickTestTabPage
            // 
            this.quickTestTabPage.Controls.Add(this.quickTestSetupUI);
            this.quickTestTabPage.Location = new System.Drawing.Point(25, 4);
            this.quickTestTabPage.Name = "quickTestTabPage";
            this.quickTestTabPage.Size = new System.Drawing.Size(795, 566);
            this.quickTestTabPage.TabIndex = 2;
            this.quickTestTabPage.Text = "Quick Test";
            this.quickTestTabPage.UseVisualStyleBackColor = true;
            // 
            // quickTestSetupUI
            // 
            this.quickTestSetupUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quickTestSetupUI.Location = new System.Drawing.Point(0, 0);
            this.quickTestSetupUI.Name = "quickTestSetupUI";
            this.quickTestSetupUI.Size = new System.Drawing.Size(795, 566);
            this.quickTestSetupUI.TabIndex = 0;
            // 
            // TestSetupUI
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "TestSetupUI";
            this.Size = new System.Drawing.Size(824, 574);
            this.tabControl.ResumeLayout(false);
            this.appliTestTabPage.ResumeLayout(false);
            this.primTestTabPage.ResumeLayout(false);
            this.tracerTestTabPage.ResumeLayout(false);
            this.quickTestTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// A tab page that only stores an AutoScrollControlIntoView flag. The setup view's flag is
        /// copied into it on SelectUIEnter and SelectUILeave.
        /// </summary>
        private class ExtTabPage : System.Windows.Forms.TabPage
        {
            public bool AutoScrollControlIntoView
            {
                get{return(autoScrollControlIntoView);}
                set{autoScrollControlIntoView = value;}
            }
            private bool autoScrollControlIntoView;
        }
    #endregion

        // IControl
        bool ITestSetupUI.Enabled
        {
          set{this.Enabled = value;}
          get{return(this.Enabled);}
        }
        
        // IControl
        object ITestSetupUI.Invoke(Delegate e)
        {
          // Runs the delegate on the control's UI thread and returns its result, as Control.Invoke
          // does.
          return(this.Invoke(e));
        }

		/// <summary>
		/// This page is declared as ExtTabPage, unlike the other pages, so that its
		/// AutoScrollControlIntoView flag can be set.
		/// </summary>
		private ExtTabPage primTestTabPage;
        private System.Windows.Forms.TabPage appliTestTabPage;
        private System.Windows.Forms.TabPage tracerTestTabPage;
		private System.Windows.Forms.TabPage quickTestTabPage;
        private System.Windows.Forms.TabControl tabControl;
		
        // ÉRÉìÉ|Å[ÉlÉìÉgÇï\ÇÌÇ∑ïœêî
        private Agilent.B1500.Test.Operation.PrimitiveTest.PrimitiveTestSetupUI primitiveTestSetupUI;
        private Agilent.B1500.Test.Operation.ApplicationTest.ApplicationTestSetupCoordinatorUI applicationTestSetupCoordinatorUI;
        private QuickTestSetupUI quickTestSetupUI;
        private Agilent.B1500.Test.Operation.TracerTest.TracerTestSetupUIBase tracerTestSetupUIBase;

        // è¡ãéÇ∑ÇÈÇÃÇ…ävÇ™ÇÈïœêîÇ≈Ç∑ÅB
        private System.ComponentModel.Container components = null;

    #region ÉÅÉìÉoïœêî
        protected EventHandler onPrimSelected;
        protected EventHandler onAppliSelected;
        protected EventHandler onQuickSelected;
        protected EventHandler onTracerSelected;
        /// <summary>
        /// Backing event for ViewMenuChangeRequest. It stays null until a subscriber is added.
        /// </summary>
        private event ViewMenuChangeRequestEventHandler viewMenuChangeRequest;
    #endregion
        /// <summary>
        /// Supplies the menu state value sent for each page selection, lock and unlock request.
        /// </summary>
        private MenuStateList stateList = new MenuStateList();
    }
}
