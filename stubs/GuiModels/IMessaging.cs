// Stand-in for Agilent.B1500.GuiModels.IMessaging: a part that is handed the messenger it reports through.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Implemented by parts that show their messages through an <see cref="IMessenger"/>.
	/// </summary>
	public interface IMessaging
	{
		/// <summary>Hands in the messenger that the part reports through.</summary>
		void SetMessenger(IMessenger messenger);
	}
}
