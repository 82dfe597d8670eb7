namespace Agilent.B1500.Test.Operation
{
	using System;
	using System.Windows.Forms;
	using Agilent.B1500.GuiModels;
	using Agilent.B1500.Test.Operation.ApplicationTest;
	using Agilent.B1500.Test.Operation.PrimitiveTest;
	using Agilent.B1500.Test.Operation.TracerTest;

	/// <summary>
	/// The interface of test setup UI
	/// </summary>
	public interface ITestSetupUI
	{
		/// <summary>
		/// Occurs when the primitive test tab is selected
		/// </summary>
		event System.EventHandler PrimitiveTestSelected;
		/// <summary>
		/// Occurs when the application test tab is selected
		/// </summary>
		event System.EventHandler ApplicationTestSelected;
		/// <summary>
		/// Occurs when the quick test tab is selected
		/// </summary>
		event System.EventHandler QuickTestSelected;
		/// <summary>
		/// Occurs when the tracer test tab is selected
		/// </summary>
		event System.EventHandler TracerTestSelected;
		/// <summary>
		/// Occurs when menu bar of this UI is changed.
		/// </summary>
		event ViewMenuChangeRequestEventHandler ViewMenuChangeRequest;

		/// <summary>
		/// Gets or sets enable/disable status of this instance.
		/// </summary>
		bool Enabled {get; set;}
		/// <summary>
		/// Locks menu of current test.
		/// </summary>
		void LockCurrentMenu();
		/// <summary>
		/// Unlocks menu of current test.
		/// </summary>
		void UnLockCurrentMenu();
		/// <summary>
		/// Gets the primitive test setup coordinator UI.
		/// </summary>
		IPrimitiveTestSetupUI PrimTestSetupUI { get; }
		/// <summary>
		/// Gets the application test setup coordinator UI.
		/// </summary>
		IApplicationTestSetupCoordinatorUI AppliTestSetupUI { get; }
		/// <summary>
		/// Gets the quick test setup coordinator UI.
		/// </summary>
		IQuickTestSetupUI QuickTestSetupUI { get; }
		/// <summary>
		/// Gets the tracer test setup coordinator UI.
		/// </summary>
		ITracerTestSetupUIBase TracerTestSetupUI { get; }
		/// <summary>
		/// Gets a value indicating whether the caller must call Invoke.
		/// </summary>
		bool InvokeRequired { get; }

		/// <summary>
		/// Executes the specified delegate, on a thread that owns the form.
		/// </summary>
		/// <param name="method">The delegate that contains the method you want to execute on the main GUI thread</param>
		/// <returns>The object, if any, that is returned by the delegate</returns>
		object Invoke(Delegate method);

		/// <summary>
		/// Executes the specified delegate, on the thread that owns the form, with the specified list of arguments.
		/// </summary>
		/// <param name="method">The delegate that contains the method you want to execute on the main GUI thread</param>
		/// <param name="args">The list of arguments to pass the method</param>
		/// <returns>The object, if any, that is returned by the delegate</returns>
		object Invoke(Delegate method, params object[] args);

		/// <summary>
		/// Gets or sets a current tab page
		/// </summary>
		TabPage CurrentPage { get; set; }

		/// <summary>
		/// Gets a primitive test tab page
		/// </summary>
		TabPage PrimitiveTestPage { get; }

		/// <summary>
		/// Gets an application test tab page
		/// </summary>
		TabPage ApplicationTestPage { get; }

		/// <summary>
		/// Gets a quick test tab page
		/// </summary>
		TabPage QuickTestPage { get; }

		/// <summary>
		/// Gets a tracer test tab page
		/// </summary>
		TabPage TracerTestPage { get; }

	}
}
