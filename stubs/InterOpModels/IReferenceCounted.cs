// Stand-in for Agilent.B1500.InterOpModels.IReferenceCounted: a shared object that wants to know when it is held and let go.
namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Implemented by shared objects that count their holders; AutoRef, AutoRefBox and the holders call
	/// AddRef when they take the object and Release when they give it back.
	/// </summary>
	public interface IReferenceCounted
	{
		void AddRef();

		void Release();
	}
}
