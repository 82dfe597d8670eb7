/*
 * Lays out the test operation screen as a user control. A horizontal split container puts the
 * setup area above the result list, and a vertical split container inside the setup area puts the
 * test setup UI to the left of a column that holds the run controls over the favorite setup list.
 * The child UIs are handed out through ITestOperationUI properties, and the public methods show or
 * hide these areas, switch between a locked fixed layout and a free layout, and restore default
 * splitter positions. Positions set through the distance properties are remembered with one-shot
 * flags and applied again in OnResize and testSetupSplitContainer_Resize, and OnResize also reads
 * the fixed and expanded flags to choose which split panel keeps its size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
    public partial class TestOperationUI : UserControl, ITestOperationUI
    {
        #region Field
        /// <summary>
        /// Used only by ExpandTestResultListArea: the splitter goes to testSetupUI.Bottom minus
        /// this plus the splitter width, e.g. 567 - 400 + 6 = 173.
        /// </summary>
        private static readonly int expansionLength = 400;
        /// <summary>
        /// Outer splitter position restored by double-click, UnexpandTestResultListArea, the fixed
        /// layout, and OnResize while the splitter is fixed.
        /// </summary>
        private static readonly int defaultSplitterDistance = 572;
        /// <summary>
        /// Result list height used when restoring the free layout: distance = container height -
        /// 111 - splitter width, e.g. 710 - 111 - 6 = 593.
        /// </summary>
        private static readonly int defaultTestResultsHeight = 111;
        /// <summary>
        /// Width kept for the right-hand run/favorite column: distance = width - 138 - splitter
        /// width, e.g. 952 - 138 - 6 = 808.
        /// </summary>
        private static readonly int defaultRunControlWidth = 138;
        private static readonly Size defaultAutoScroolMinSize = new Size(816, 570);

        /// <summary>
        /// Set by TestOpSplitterDistance and cleared by OnResize after it applies setLastDistance
        /// again, so each set value is reapplied on one resize only.
        /// </summary>
        private bool setLastDistanceFlag = false;
        /// <summary>
        /// Same one-shot role for TestSetupSplitterDistance, consumed by
        /// testSetupSplitContainer_Resize.
        /// </summary>
        private bool setLastSetupDistanceFlag = false;
        /// <summary>
        /// Mirrors SplitterFixedFlag; when true, OnResize skips the minimum-size pinning and holds
        /// Panel1 fixed at the default distance.
        /// </summary>
        private bool setSplitterFixedFlag = false;
        /// <summary>
        /// True between ExpandTestResultListArea and UnexpandTestResultListArea, so that OnResize
        /// does not snap the enlarged result list back to the default distance.
        /// </summary>
        private bool ExpandTestResultListFlag = false;
        /// <summary>
        /// Set when FixedLayout(true) runs, so the next FixedLayout(false) restores the result list
        /// height once and then clears it.
        /// </summary>
        private bool beforeFixedFlag = false;

        /// <summary>
        /// Last value given to TestOpSplitterDistance; if it exceeds the container height on
        /// resize, setLastResultListHeight is used instead.
        /// </summary>
        private int setLastDistance = 0;
        /// <summary>
        /// Last value given to TestSetupSplitterDistance; if it exceeds the container width on
        /// resize, lastMyFavoriteWidth is used instead.
        /// </summary>
        private int setTestSetupLastDistance = 0;
        /// <summary>
        /// Written by SetresultListHeight and SetDefaultResultListHeight; it stays 0 until one of
        /// them runs.
        /// </summary>
        private int setLastResultListHeight = 0;
        private int testSetupSplitWidth = 0;
        /// <summary>
        /// Written only by the MyFavoriteWidth setter and read by testSetupSplitContainer_Resize.
        /// </summary>
        private int lastMyFavoriteWidth = 0;

        /// <summary>
        /// Both values are captured on each SplitterMoving event and compared in
        /// testSetupSplitContainer_Panel1_Resize.
        /// </summary>
        private int MouseCursorX = 0;
        private int splitterDistance = 0;

        private Agilent.B1500.GuiModels.IItemizer _itemizer;
        #endregion

        #region Constructor
        public TestOperationUI()
        {
            InitializeComponent();
        }
        #endregion

        #region property
        /// <summary>
        /// Reading returns the live position; writing moves the splitter at once and also arms the
        /// next OnResize to apply the same value again.
        /// </summary>
        public int TestOpSplitterDistance
        {
            get
            {
                return testOperationSplitContainer.SplitterDistance;
            }
            set
            {
                setLastDistanceFlag = true;
                testOperationSplitContainer.SplitterDistance = setLastDistance = value;
            }
        }
        /// <summary>
        /// Same pattern for the inner container, applied again by testSetupSplitContainer_Resize
        /// instead of OnResize.
        /// </summary>
        public int TestSetupSplitterDistance
        {
            get
            {
                return testSetupSplitContainer.SplitterDistance;
            }
            set
            {
                setLastSetupDistanceFlag = true;
                testSetupSplitContainer.SplitterDistance = setTestSetupLastDistance = value;
            }
        }
        /// <summary>
        /// Write-only; it locks the outer splitter and stores the flag that OnResize reads, so the
        /// two stay in step.
        /// </summary>
        public bool SplitterFixedFlag
        {
            set
            {
                testOperationSplitContainer.IsSplitterFixed = value;
                setSplitterFixedFlag = value;
            }
        }
        #endregion

        #region ITestOperationUI member
        /// <summary>
        /// Callers that place this screen through the interface get the control itself.
        /// </summary>
        System.Windows.Forms.Control ITestOperationUI.Control { get { return this; } }
        /// <summary>
        /// SetupUIの取得
        /// </summary>
        public ITestSetupUI SetupUI
        {
            get { return testSetupUI; }
        }
        /// <summary>
        /// ResultListUIの取得
        /// </summary>
        public ITestResultListUI ResultListUI
        {
            get { return testResultListUI; }
        }
        /// <summary>
        /// OHSLSetUIの取得
        /// </summary>
        public IOnHandSetupListSetUI OHSLSetUI
        {
            get { return onHandSetupListSetUI; }
        }
        /// <summary>
        /// OHSRegisterUIの取得
        /// </summary>
        public IOnHandSetupRegisterUI OHSRegisterUI
        {
            // The register UI belongs to the favorite list control, so this passes its property
            // through instead of holding a field.
            get { return onHandSetupListSetUI.OHSRegisterUI; }
        }
        /// <summary>
        /// ExecutionUIの取得
        /// </summary>
        public ITestExecutionUI ExecutionUI
        {
            get { return testExecutionUI; }
        }
        ///<summary>
        ///TargetIdUIの取得
        ///</summary>
        public ITestTargetIdUI TargetIdUI
        {
            get { return testTargetIdUI; }
        }

        #region Setup操作法同様の「全画面操作法」の追加対応
        #region リリース済みの従来の操作法に与える影響
        /// <summary>
        /// expanding both test setup and test result list area.
        /// </summary>
        public void ExpandTestResultListArea()
        {
            ExpandTestResultListFlag = true;
            // Undocking lets testSetupUI keep the setup panel's current size instead of shrinking
            // with Panel1 when the splitter moves up.
            testSetupUI.Dock = System.Windows.Forms.DockStyle.None;
            testSetupUI.Size = setupOpPanel.Size;
            // Example: Bottom 567 and width 6 give 567 - 400 + 6 = 173, which enlarges the result
            // list; the flag set above keeps OnResize from undoing this.
            testOperationSplitContainer.SplitterDistance = testSetupUI.Bottom - expansionLength + testOperationSplitContainer.SplitterWidth;
        }
        /// <summary>
        /// Recovering setup and result list layout to default layout 
        /// </summary>
        public void UnexpandTestResultListArea()
        {
            ExpandTestResultListFlag = false;
            // testSetupUI is left undocked here; FixedLayout(false) and SetDefault set its Dock
            // back to Fill.
            testOperationSplitContainer.SplitterDistance = defaultSplitterDistance;
        }
        #endregion
        #endregion

        /// <summary>
        /// Setting the visible of the result list area
        /// </summary>
        /// <param name="visible"></param>
        public void ResultListAreaVisible(bool visible)
        {
            testResultListUI.Visible = visible;
            // Collapsing Panel2 as well lets the setup area take the whole height instead of
            // leaving an empty pane.
            testOperationSplitContainer.Panel2Collapsed = !visible;
        }
        /// <summary>
        /// Setting the visible of the run area
        /// </summary>
        /// <param name="visible"></param>
        public void RunAreaVisble(bool visible)
        {
            // When the whole right column is hidden, showing the run area first shows ohslPanel
            // and uncollapses Panel2 (!visible is false here). Hiding only hides runPanel;
            // OhslPanelVisible collapses the column once both parts are hidden.
            if (visible && !ohslPanel.Visible && !runPanel.Visible)
            {
                ohslPanel.Visible = true;
                testSetupSplitContainer.Panel2Collapsed = !visible;
            }
            runPanel.Visible = visible;                   
        }
        /// <summary>
        /// Setting the visible of the favorite setup area
        /// </summary>
        /// <param name="visible"></param>
        public void FavoriteAreaVisible(bool visible)
        {
            // Same rule as RunAreaVisble, applied to the favorite list.
            if (visible && !ohslPanel.Visible && !onHandSetupListSetUI.Visible)
            {
                ohslPanel.Visible = true;
                testSetupSplitContainer.Panel2Collapsed = !visible;
            }
            onHandSetupListSetUI.Visible = visible;
        }

        /// <summary>
        /// Setting the library setup area style
        /// </summary>
        /// <param name="iconSize"></param>
        public void SetLibraryIconViewStyle(bool iconSize)
        {
            SetupUI.AppliTestSetupUI.SetIconViewStyle(iconSize); 
        }
        /// <summary>
        /// Setting the favorite setup area style
        /// </summary>
        /// <param name="iconSize"></param>
        public void SetFavoriteIconViewStyle(bool iconSize)
        {
            onHandSetupListSetUI.setViewStyle(iconSize);
        }

        /// <summary>
        /// Setting visible of the run/favorite setup area
        /// </summary>
        public void OhslPanelVisible()
        {
            // Collapses the right column only when the run panel and the favorite list are both
            // hidden; otherwise nothing changes.
            if (!runPanel.Visible && !onHandSetupListSetUI.Visible)
            {
                ohslPanel.Visible = false;
                testSetupSplitContainer.Panel2Collapsed = true;
            }        
        }
        /// <summary>
        /// Setting the default splitterdistance of the testoperationSplitContainer.
        /// </summary>
        public void SetDefaultTestOpSplitterDistance()
        {
            // Goes through the property, so the default distance is also applied again on the next
            // OnResize.
            TestOpSplitterDistance = defaultSplitterDistance;
        }
        /// <summary>
        /// setting result list height.
        /// </summary>
        /// <param name="height"></param>
        public void SetresultListHeight(int height)
        {
            // Stored even when it is not applied, because OnResize falls back to it when a
            // remembered distance no longer fits.
            setLastResultListHeight = height;
            // Distance = height - (list height + splitter width), e.g. 710 - (111 + 6) = 593; a
            // request of 800 gives -96 and is skipped.
            if (testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth) > 0)
            {
                testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth);
            }

        }
        /// <summary>
        /// Setting the default result list height.
        /// </summary>
        public void SetDefaultResultListHeight()
        {
            // Same as SetresultListHeight, using the default height of 111.
            setLastResultListHeight = defaultTestResultsHeight;
            if (testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth) > 0)
            {
                testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth);
            }        
        }
        /// <summary>
        /// Setting and getting the width of the myfavoritePanel on TestOperationPage.
        /// </summary>
        public int MyFavoriteWidth
        {
            // Reading gives the live width of the right column, but writing only stores the value
            // for the testSetupSplitContainer_Resize fallback and resizes nothing itself.
            get { return ohslPanel.Width; }
            set { lastMyFavoriteWidth = value; }
        }
        /// <summary>
        /// Setting the fixed layout.
        /// </summary>
        /// <param name="fixedFlag"></param>
        public void FixedLayout(bool fixedFlag, bool relocatable)
        {
            // The fixed branch shows every area, thins both splitters to 1 pixel, moves them to
            // default positions, locks them and turns auto-scroll off. The free branch reverses
            // these and, right after a fixed layout, restores the result list height.
            if (fixedFlag)
            {
                beforeFixedFlag = fixedFlag;
                testResultListUI.TestResultListHandleVisible = fixedFlag;

                //test setup fixed layout & normalize primary page layout//
                SetupUI.AppliTestSetupUI.SetDefault();
                SetupUI.PrimTestSetupUI.SelectorUI.Visible = fixedFlag;
                RunAreaVisble(fixedFlag);
                FavoriteAreaVisible(fixedFlag);
                ResultListAreaVisible(fixedFlag);
                SetupUI.AppliTestSetupUI.FixedLayout(fixedFlag);

                //spliter settings//
                testOperationSplitContainer.SplitterWidth = 1;
                // Moves the splitter only when the container has a height and Panel1 is at least
                // its minimum, that is, once the control has been laid out.
                if (testOperationSplitContainer.Height > 0 && testOperationSplitContainer.Panel1.Height >= testOperationSplitContainer.Panel1MinSize)
                {
                    testOperationSplitContainer.SplitterDistance = defaultSplitterDistance;
                }
                testOperationSplitContainer.IsSplitterFixed = fixedFlag;
                testSetupSplitContainer.SplitterWidth = 1;
                testSetupSplitContainer.FixedPanel = FixedPanel.Panel2;

                if (testSetupSplitContainer.Width > 0 && testSetupSplitContainer.Panel1.Width >= testSetupSplitContainer.Panel1MinSize)
                {
                    // SplitterWidth is already 1 here, so e.g. 952 - 138 - 1 = 813.
                    testSetupSplitContainer.SplitterDistance = testSetupSplitContainer.Width - defaultRunControlWidth - testSetupSplitContainer.SplitterWidth;
                }
                testSetupSplitContainer.IsSplitterFixed = fixedFlag;

                //other UI settings//
                setupPanel.AutoScroll = false;
                setupPanel.AutoScrollMinSize = new Size(0, 0);
                SetupUI.TracerTestPage.AutoScroll = false;
                SetupUI.ApplicationTestPage.AutoScroll = false;
                SetupUI.PrimTestSetupUI.FixedLayout(fixedFlag);
                SetupUI.QuickTestPage.AutoScroll = false;
                SetupUI.TracerTestSetupUI.FixedLayout(fixedFlag);
            }
            else
            {
                // Docks testSetupUI again, which ExpandTestResultListArea undocks.
                testSetupUI.Dock = DockStyle.Fill;
                SetupUI.TracerTestPage.AutoScroll = true;
                SetupUI.ApplicationTestPage.AutoScroll = true;
                SetupUI.PrimTestSetupUI.FixedLayout(fixedFlag);
                SetupUI.QuickTestPage.AutoScroll = true;
                testResultListUI.TestResultListHandleVisible = fixedFlag;
                SetupUI.AppliTestSetupUI.FixedLayout(fixedFlag);
                SetupUI.TracerTestSetupUI.FixedLayout(fixedFlag);

                testOperationSplitContainer.SplitterWidth = 6;
                testOperationSplitContainer.FixedPanel = FixedPanel.Panel2;
                testOperationSplitContainer.IsSplitterFixed = fixedFlag;

                // Only the first free layout after a fixed one moves the outer splitter; later
                // calls keep the position the user left.
                if (beforeFixedFlag)
                {
                    if (relocatable)
                    {
                        testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height - defaultTestResultsHeight - testOperationSplitContainer.SplitterWidth;
                    }
                    else
                    {
                        // Screen bounds minus working area is the height taken by taskbars or
                        // docked toolbars, and it is subtracted from the default list height, e.g.
                        // 710 - (111 - (1080 - 1040)) - 6 = 633, a list 40 pixels shorter.
                        testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height
                            - (defaultTestResultsHeight - (Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height))
                            - testOperationSplitContainer.SplitterWidth;
                    }
                    beforeFixedFlag = false;
                }

                testSetupSplitContainer.SplitterWidth = 6;
                testSetupSplitContainer.FixedPanel = FixedPanel.Panel2;
                testSetupSplitContainer.IsSplitterFixed = fixedFlag;
            }
        }
        /// <summary>
        /// Recovering the default layout
        /// </summary>
        /// <param name="testPageFlag"> true is all test, false is primary test </param>
        public void SetDefault(bool testPageFlag, bool relocatable)
        {
            // Restores the free layout: the run area is hidden, favorites are shown only when
            // testPageFlag is true, the result list is shown, and both splitters are unlocked at
            // default positions wherever the containers have been sized.
            testSetupSplitWidth = testSetupSplitContainer.Width;
            SetupUI.AppliTestSetupUI.SetDefault();
            SetupUI.PrimTestSetupUI.SelectorUI.Visible = true;
            RunAreaVisble(false);
            FavoriteAreaVisible(testPageFlag);
            ResultListAreaVisible(true);
            SetupUI.AppliTestSetupUI.FixedLayout(false);

            // Uses the same laid-out guard and taskbar-adjusted height as the free branch of
            // FixedLayout, but applies them on every call, not only after a fixed layout.
            if (testOperationSplitContainer.Height > 0 && testOperationSplitContainer.Panel1.Height >= testOperationSplitContainer.Panel1MinSize)
            {
                if (relocatable)
                {
                    testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height - defaultTestResultsHeight - testOperationSplitContainer.SplitterWidth;
                }
                else
                {
                    testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height
                        - (defaultTestResultsHeight - (Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height))
                        - testOperationSplitContainer.SplitterWidth;
                }
            }
            testSetupUI.Dock = DockStyle.Fill;
            testOperationSplitContainer.FixedPanel = FixedPanel.Panel2;
            testOperationSplitContainer.IsSplitterFixed = false;

            testSetupSplitContainer.SplitterWidth = 6;
            if (testSetupSplitContainer.Width > 0 && testSetupSplitContainer.Panel1.Width >= testSetupSplitContainer.Panel1MinSize)
            {
                // Unlike FixedLayout, the splitter width here is 6, so 952 - 138 - 6 = 808.
                testSetupSplitContainer.SplitterDistance = testSetupSplitContainer.Width - defaultRunControlWidth - testSetupSplitContainer.SplitterWidth;

            }
            testSetupSplitContainer.IsSplitterFixed = false;
        }

        /// <summary>
        /// Setting the account menu states on each UI
        /// </summary>
        /// <param name="userAccountState"></param>
        public void SetAccountMenu(Agilent.B1500.GuiModels.MenuStateList.UserAccountState userAccountState)
        {
            // Only the primary and tracer setup UIs take the account state; the others are called
            // without it.
            SetupUI.AppliTestSetupUI.SetAccountMenu();
            SetupUI.PrimTestSetupUI.SetAccountMenu(userAccountState);
            SetupUI.TracerTestSetupUI.SetAccountMenu(userAccountState);
            SetupUI.QuickTestSetupUI.SetAccountMenu();
            testResultListUI.SetAccountMenu();
        }
        /// <summary>
        /// Setting the Itemizer
        /// </summary>
        /// <param name="itemizer"></param>
        public void SetItemizer(Agilent.B1500.GuiModels.IItemizer itemizer)
        {
            // The result list gets the same itemizer, and the field keeps a reference to it.
            _itemizer = itemizer;
            testResultListUI.SetItemizer(itemizer);
        }
        #endregion

        #region Override Method
        /// <summary>
        /// Resizing the testOperationUI
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Before the base resize: when Panel1 sits at its minimum height and the container is
            // at least as tall as the control, Panel1 is pinned and the container is trimmed to
            // the control's height, so the height change falls on the result list.
            if (testOperationSplitContainer.Panel1MinSize == testOperationSplitContainer.Panel1.Height && testOperationSplitContainer.Height >= this.Height && !setSplitterFixedFlag)
            {
                testOperationSplitContainer.FixedPanel = FixedPanel.Panel1;
                testOperationSplitContainer.Height = this.Height;
            }
            base.OnResize(e);
            // After the base resize: in the free layout Panel2 is pinned, so the result list keeps
            // its height while the setup area takes the change. With a fixed splitter, Panel1 is
            // pinned and the splitter snaps back to 572 unless the list is expanded.
            if (!setSplitterFixedFlag && !testOperationSplitContainer.IsSplitterFixed)
            {
                testOperationSplitContainer.FixedPanel = FixedPanel.Panel2;
            }
            else
            {
                testOperationSplitContainer.FixedPanel = FixedPanel.Panel1;
                if (!ExpandTestResultListFlag)
                {
                    testOperationSplitContainer.SplitterDistance = defaultSplitterDistance;
                }
            }

            // Same minimum-size pinning for the inner container's width; it is skipped while the
            // fixed flag is set.
            if (testSetupSplitContainer.Panel1MinSize == testSetupSplitContainer.Panel1.Width && testSetupSplitContainer.Width >= this.Width && !setSplitterFixedFlag)
            {
                testSetupSplitContainer.FixedPanel = FixedPanel.Panel1;
                testSetupSplitContainer.Width = this.Width;
            }
            else if (!setSplitterFixedFlag)
            {
                testSetupSplitContainer.FixedPanel = FixedPanel.Panel2;
            }

            // Applies the remembered TestOpSplitterDistance once. If it exceeds the current
            // height, the list height is used instead, e.g. remembered 800 with height 710 and
            // list 111 gives 593, or 704 if no list height was ever set.
            if (setLastDistanceFlag)
            {
                if (setLastDistance > testOperationSplitContainer.Height)
                {
                    if (testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth) > 0)
                    {
                        testOperationSplitContainer.SplitterDistance = testOperationSplitContainer.Height - (setLastResultListHeight + testOperationSplitContainer.SplitterWidth);
                    }

                }
                else
                {
                    testOperationSplitContainer.SplitterDistance = setLastDistance;
                }

                // Cleared so that later resizes do not keep forcing the same position.
                setLastDistanceFlag = false;
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Unstretching the test result list height.
        /// </summary>
        private void testOperationSplitContainer_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the outer container returns the result list to its default size.
            testOperationSplitContainer.SplitterDistance = defaultSplitterDistance;
        }

        /// <summary>
        /// Resizing the testsetupSplitContainer
        /// </summary>
        private void testSetupSplitContainer_Resize(object sender, EventArgs e)
        {
            // Delayed apply for TestSetupSplitterDistance, mirroring OnResize; the fallback
            // measures from the control's width, e.g. 952 - (148 + 6) = 798.
            if (setLastSetupDistanceFlag)
            {
                if (setTestSetupLastDistance > testSetupSplitContainer.Width)
                {
                    testSetupSplitContainer.SplitterDistance = this.Width - (lastMyFavoriteWidth + testSetupSplitContainer.SplitterWidth);

                }
                else
                {
                    testSetupSplitContainer.SplitterDistance = setTestSetupLastDistance;
                }
                setLastSetupDistanceFlag = false;
            }
        }

        private void testSetupSplitContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Measures from the control's width rather than the container's, e.g. 952 - 138 - 6 =
            // 808.
            testSetupSplitContainer.SplitterDistance = this.Width - defaultRunControlWidth - testSetupSplitContainer.SplitterWidth;
        }
        #endregion

        #region TestSetupUIの伸縮時UIが縮む問題対策
        private void testSetupSplitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // Overwritten on every SplitterMoving event, so these hold the latest cursor position
            // and the splitter distance at that moment.
            MouseCursorX = e.MouseCursorX;
            splitterDistance = testSetupSplitContainer.SplitterDistance;
        }

        private void testSetupSplitContainer_Panel1_Resize(object sender, EventArgs e)
        {
            // Acts only while visible, when the splitter has not moved left since the recorded
            // distance, the cursor is exactly at the rightmost point Panel2MinSize allows, and
            // Panel2 is not yet at its minimum width.
            if (this.Visible &&
                 testSetupSplitContainer.SplitterDistance >= splitterDistance &&
                 (testSetupSplitContainer.Width - testSetupSplitContainer.Panel2MinSize) == MouseCursorX &&
                 testSetupSplitContainer.Panel2MinSize != testSetupSplitContainer.Panel2.Width)
            {
                // Adds the step again, e.g. recorded 700 and now 720 gives 740, pushing the
                // splitter further toward the right limit.
                testSetupSplitContainer.SplitterDistance += testSetupSplitContainer.SplitterDistance - splitterDistance;
            }
        }
        #endregion
    }
}
