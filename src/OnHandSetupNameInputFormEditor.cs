/*
 * A base for a modal name-entry dialog: Run creates a fresh form for each attempt, shows it, and
 * disposes it afterwards. On an OK close, the FormClosing handler hands the entered text to
 * PerformeInput. A false result or an NlsException keeps the dialog open with focus on the field.
 * After an OK close, PostPerformeInput sees the last text, and returning false opens a new dialog.
 * Subclasses supply the title and the initial field text through GetTitle and GetName.
 */
using System.Windows.Forms;
using System.Drawing;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation
{
	public abstract class OnHandSetupNameInputFormEditor : IItemizing, IMessaging
	{
		private OnHandSetupNameInputForm	form;
		private string						lastFieldText;
		private bool						completed;
		private IItemizer					itemizer;
		protected IMessenger				messenger;

		protected abstract string GetTitle();
		protected abstract string GetName();
		public OnHandSetupNameInputFormEditor() : base() 
		{
			this.form = null;
			this.lastFieldText = string.Empty;
			this.completed = false;
			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
		}

		/// <summary>
		/// Creates a new form instance just to read its width.
		/// </summary>
		public int GuiWidth
		{
			get{ return new OnHandSetupNameInputForm().Width; }
		}

		public bool Completed
		{
			get{ return this.completed; }
		}

		public	void		SetItemizer( IItemizer itemizer )
		{
			if( itemizer != null )
				this.itemizer = itemizer;
		}

		public	void		SetMessenger( IMessenger messenger )
		{
			if( messenger != null )
				this.messenger = messenger;
		}

		public	void		Run( Point location )
		{
			Run( location, FormStartPosition.Manual );
		}

		public	void		Run( FormStartPosition position )
		{
			Run( new Point( 0, 0 ), position );
		}

		protected virtual	bool		PrePerformeInput()
		{
			return true;
		}

		protected	virtual	bool		PerformeInput( string name )
		{
			return true;
		}

		protected	virtual	bool		PostPerformeInput( string name )
		{
			return true;
		}

		/// <summary>
		/// PrePerformeInput can cancel before any dialog appears. The loop body is empty: the
		/// condition shows the dialog and ends the loop on any non-OK result, or on OK once
		/// PostPerformeInput accepts lastFieldText.
		/// </summary>
		private	void		Run( Point location, FormStartPosition position )
		{
			if( !this.PrePerformeInput() )
				return;
			do
			{
			} while( this.ShowDialog( location, position ) == DialogResult.OK && !this.PostPerformeInput( this.lastFieldText ) );
		}

		private	DialogResult	ShowDialog( Point location, FormStartPosition position )
		{
			// Reset before every showing, so Completed reflects only the latest dialog. The
			// finally disposes the form even if showing throws.
			this.completed = false;
			try
			{
				return this.ShowForm( location, position );
			}
			finally
			{
				this.DisposeForm();
			}
		}

		private	DialogResult	ShowForm( Point location, FormStartPosition position )
		{
			this.CreateForm();
			this.form.Location = location;
			this.form.StartPosition = position;
			return this.form.ShowDialog();
		}

		private	void			CreateForm()
		{
			this.form = new OnHandSetupNameInputForm();
			this.form.Text = this.GetTitle();
			// The field is bound to a proxy seeded with GetName's text, so reads and writes of the
			// field go through that proxy.
			this.form.NameFieldCoordinator.Proxy = new OnHandSetupNameInputFormProxy( this.GetName() ).Proxy;
			this.form.NameFieldCoordinator.Itemizer = this.itemizer;
			this.form.FormClosing += new FormClosingEventHandler( this.form_FormClosing );
			this.form.FormClosed += new FormClosedEventHandler( this.form_FormClosed );
		}

		private	void			DisposeForm()
		{
			if( this.form != null )
			{
				this.form.FormClosed -= new FormClosedEventHandler( this.form_FormClosed );
				this.form.FormClosing -= new FormClosingEventHandler( this.form_FormClosing );
				this.form.Dispose();
				this.form = null;
			}
		}

		/// <summary>
		/// Acts only on an OK close with no system close reason (Mono reports a DialogResult close
		/// as UserClosing). If the name is not accepted, the close is cancelled so the dialog stays
		/// open.
		/// </summary>
		private	void	form_FormClosing( object sender, FormClosingEventArgs args )
		{
			if( args.CloseReason != CloseReason.None && args.CloseReason != CloseReason.UserClosing )
				return;
			OnHandSetupNameInputForm form= sender as OnHandSetupNameInputForm;
			if( form == null )
				return;
			if( form.DialogResult != DialogResult.OK )
				return;
			args.Cancel = !this.ProcessInputName( form );
		}

		private	void	form_FormClosed( object sender, FormClosedEventArgs args )
		{
			if( args.CloseReason != CloseReason.None && args.CloseReason != CloseReason.UserClosing )
				return;
			OnHandSetupNameInputForm form= sender as OnHandSetupNameInputForm;
			if( form == null )
				return;
			if( form.DialogResult != DialogResult.OK )
				return;
			// Captured here, after the same checks as FormClosing, so lastFieldText holds the
			// accepted name for PostPerformeInput.
			this.lastFieldText = form.NameFieldCoordinator.FieldText;
		}

		/// <summary>
		/// Returns false, with focus put back on the field, when PerformeInput refuses or raises an
		/// NlsException, which is shown through the messenger. Other exceptions propagate.
		/// Completed becomes true only on acceptance.
		/// </summary>
		private	bool			ProcessInputName( OnHandSetupNameInputForm form )
		{
			try
			{
				if( !PerformeInput( form.NameFieldCoordinator.FieldText ) )
				{
					form.NameFieldCoordinator.FocusField();
					return false;
				}
				this.completed = true;
			}
			catch( NlsException ne )
			{
				this.messenger.Notify( ne );
				form.NameFieldCoordinator.FocusField();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Backs the name field with a single string. The StringProxy is created lazily on first
		/// access and wraps this object's get and set methods, so reads and writes go to value.
		/// </summary>
		private class	OnHandSetupNameInputFormProxy
		{
			private	string				value;
			private	StringProxy			proxy;

			public	OnHandSetupNameInputFormProxy( string	value )
			{
				this.value = value;
				this.proxy = null;
			}

			public	StringProxy		Proxy
			{
				get
				{
					if( this.proxy != null )
						return this.proxy;
					return this.proxy = new StringProxy( new StringProxy.SetValueMethod( SetValue ), new StringProxy.GetValueMethod( GetValue ), null, null, null );
				}
			}

			private	void			SetValue( string value )
			{
				this.value = value;
			}

			private	string			GetValue()
			{
				return this.value;
			}
		}
	}
}
