// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IIconBearer: makes the icon of a kind of test.
using System.Drawing;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface IIconBearer
	{
		/// <summary>A new bitmap of the icon; the caller owns it.</summary>
		Bitmap CreateBitmap();
	}
}
