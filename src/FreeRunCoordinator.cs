/*
 * Keeps a free-run control and two GUI surfaces in step. On and off requests from the GUI switch
 * the control and update the indicator. Save-last-data requests from either surface save through
 * the control. Data events from the control, wrapped in AsyncEvent objects, enable or disable
 * saving and re-raise DataRecorded. The public FreeRunOn and FreeRunOff events fire only after the
 * control has been switched. Dispose detaches every subscription the constructor made except the
 * internal fallbacks.
 */
using System;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class FreeRunCoordinator : SingleAutoRefHolder, IDisposable, IMessaging
	{
		public event	EventHandler	FreeRunOn;
		public event	EventHandler	FreeRunOff;
		public event	EventHandler	DataRecorded;
		private IFreeRunControl		freeRunControl;
		private IFreeRunUI			gui;
		private ITestExecutionToolbarUI guiToolbar;
		private	AsyncEvent	freeRunDataSecured;
		private	AsyncEvent	freeRunDataRecorded;
		private	AsyncEvent	freeRunDataCleared;
		private	IMessenger	messenger;
		private	bool		disposed;

		public FreeRunCoordinator( IFreeRunControl freeRunControl, IFreeRunUI gui, ITestExecutionToolbarUI guiToolbar ) : base( freeRunControl )
		{
			// All three collaborators are required, and the indicator is then set from the
			// control's current state before any handlers are attached.
			if( freeRunControl == null || gui == null || guiToolbar == null )
				throw new ArgumentNullException();
			this.freeRunControl = freeRunControl;
			this.gui = gui;
			this.guiToolbar = guiToolbar;
			if( this.freeRunControl.FreeRunning )
				this.gui.IndicateFreeRunOn();
			else
				this.gui.IndicateFreeRunOff();
			this.freeRunDataSecured = new AsyncEvent( this.freeRunControl.DataSecured );
			this.freeRunDataSecured.Asserted += new EventHandler( HandleDataSecured );
			this.freeRunDataRecorded = new AsyncEvent( this.freeRunControl.DataRecorded );
			this.freeRunDataRecorded.Asserted += new EventHandler( HandleDataRecorded );
			this.freeRunDataCleared = new AsyncEvent( this.freeRunControl.DataCleared );
			this.freeRunDataCleared.Asserted += new EventHandler( HandleDataCleared );
			this.gui.FreeRunOnRequested += new EventHandler( SetFreeRunOn );
			this.gui.FreeRunOffRequested += new EventHandler( SetFreeRunOff );
			this.gui.SaveLastDataRequested += new EventHandler( SaveLastData );
			this.guiToolbar.SaveLastDataRequested += new EventHandler( SaveLastData );
			this.messenger = new DefaultMessenger();
			this.disposed = false;
			// Each public event gets an empty handler, so the private handlers can raise these
			// events directly without a null check.
			this.FreeRunOn += new EventHandler( Fallback );
			this.FreeRunOff += new EventHandler( Fallback );
			this.DataRecorded += new EventHandler( Fallback );
		}

		public  void  Update()
		{
			// The request handlers are detached while the indicator and save permission are
			// refreshed, so an on or off request the GUI raises in that span is not acted on.
			// Removal works because delegates for the same method and target compare equal.
			this.gui.FreeRunOffRequested -= new EventHandler( SetFreeRunOff );
			this.gui.FreeRunOnRequested -= new EventHandler( SetFreeRunOn );
			if( this.freeRunControl.FreeRunning )
			{
				this.gui.IndicateFreeRunOn();
				// Saving is allowed only while free running, and only if the control reports
				// secured test data.
				this.gui.AllowSaveLastData( this.freeRunControl.TestDataSecured() );
				this.guiToolbar.AllowSaveLastData( this.freeRunControl.TestDataSecured() );
			}
			else
			{
				this.gui.IndicateFreeRunOff();
				this.gui.AllowSaveLastData( false );
				this.guiToolbar.AllowSaveLastData( false );
			}
			this.gui.FreeRunOnRequested += new EventHandler( SetFreeRunOn );
			this.gui.FreeRunOffRequested += new EventHandler( SetFreeRunOff );
		}

		public void	SetMessenger( IMessenger messenger )
		{
			this.AssertNotDisposed();
			if( messenger != null )
				this.messenger = messenger;
		}

		protected override void Dispose( bool disposing )
		{
			// The disposed flag makes a second call skip the detaching, while base.Dispose runs
			// every time.
			if( disposing && !this.disposed )
			{
				this.gui.SaveLastDataRequested -= new EventHandler( SaveLastData );
				this.gui.FreeRunOffRequested -= new EventHandler( SetFreeRunOff );
				this.gui.FreeRunOnRequested -= new EventHandler( SetFreeRunOn );
				this.guiToolbar.SaveLastDataRequested -= new EventHandler( SaveLastData );
				// Both surfaces end with saving disabled, and each AsyncEvent wrapper is unhooked
				// and then disposed.
				this.gui.AllowSaveLastData( false );
				this.guiToolbar.AllowSaveLastData( false );
				this.freeRunDataCleared.Asserted -= new EventHandler( HandleDataCleared );
				this.freeRunDataCleared.Dispose();
				this.freeRunDataRecorded.Asserted -= new EventHandler( HandleDataRecorded );
				this.freeRunDataRecorded.Dispose();
				this.freeRunDataSecured.Asserted -= new EventHandler( HandleDataSecured );
				this.freeRunDataSecured.Dispose();
				this.disposed = true;
			}
			base.Dispose( disposing );
		}

		private void HandleDataSecured( object sender, EventArgs e )
		{
			this.gui.AllowSaveLastData( true );
			this.guiToolbar.AllowSaveLastData( true );
		}

		private void HandleDataRecorded( object sender, EventArgs e )
		{
			// Re-raised with this coordinator as the sender.
			this.DataRecorded( this, EventArgs.Empty );
		}

		private void HandleDataCleared( object sender, EventArgs e )
		{
			this.gui.AllowSaveLastData( false );
			this.guiToolbar.AllowSaveLastData( false );
		}

		private void SetFreeRunOn( object sender, EventArgs e )
		{
			this.SetFreeRunOn();
			this.FreeRunOn( this, EventArgs.Empty );
		}

		private void SetFreeRunOff( object sender, EventArgs e )
		{
			this.SetFreeRunOff();
			this.FreeRunOff( this, EventArgs.Empty );
		}

		/// <summary>
		/// Busy is set on the main GUI even when the toolbar sent the request. The inner finally
		/// clears it before any catch runs. Only NlsException and SystemException are reported
		/// through the messenger; other exceptions propagate.
		/// </summary>
		private void SaveLastData( object sender, EventArgs e )
		{
			try
			{
				this.gui.SetBusy( true );
				try
				{
					this.freeRunControl.SaveLastData();
				}
				finally
				{
					this.gui.SetBusy( false );
				}
			}
			catch( NlsException ne )
			{
				this.messenger.Notify( ne );
			}
			catch( SystemException se )
			{
				this.messenger.Notify( se );
			}
		}

		private void ToolbarSaveLastData( object sender, EventArgs e )
		{
			try
			{
				this.guiToolbar.SetBusy( true );
				try
				{
					this.freeRunControl.SaveLastData();
				}
				finally
				{
					this.guiToolbar.SetBusy( false );
				}
			}
			catch( NlsException ne )
			{
				this.messenger.Notify( ne );
			}
			catch( SystemException se )
			{
				this.messenger.Notify( se );
			}
		}

		private  void SetFreeRunOn()
		{
			// The control is switched before the indicator changes, so a TurnOn failure leaves the
			// indicator as it was and the public event is not raised.
			this.freeRunControl.TurnOn();
			this.gui.IndicateFreeRunOn();
			this.gui.AllowSaveLastData( this.freeRunControl.TestDataSecured() );
			this.guiToolbar.AllowSaveLastData( this.freeRunControl.TestDataSecured() );
		}

		private void SetFreeRunOff()
		{
			this.freeRunControl.TurnOff();
			this.gui.IndicateFreeRunOff();
			this.gui.AllowSaveLastData( false );
			this.guiToolbar.AllowSaveLastData( false );
		}

		/// <summary>
		/// Used by SetMessenger only; other members do not check the disposed flag.
		/// </summary>
		private void AssertNotDisposed()
		{
			if( this.disposed )
				throw new ObjectDisposedException( this.ToString() );
		}

		private static void Fallback( object sender, EventArgs e )
		{
		}
	}
}
