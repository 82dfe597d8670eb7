// Stand-in for Agilent.B1500.GuiModels.IMessenger: shows messages and errors to the user.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows a message to the user. An empty text clears the message that is shown.
	/// </summary>
	public interface IMessenger
	{
		/// <summary>Shows an error; the text is the exception's message.</summary>
		void Notify(Exception exception);

		/// <summary>Shows a message; an empty text clears the one shown.</summary>
		void Notify(string message);

		/// <summary>Shows a message under the given title.</summary>
		void Notify(string message, string title);
	}
}
