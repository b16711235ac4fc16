using Windows.Foundation;
using Microsoft.UI.Xaml.Controls;
using Foundation;

namespace NorneVex.Controls;

[Register(nameof(UniformGridPanel))]
public class UniformGridPanel : Panel
{
	/// <summary>
	/// Zero until Columns is set.
	/// </summary>
	private int _columns = 0;

	/// <summary>
	/// Sets the number of columns
	/// </summary>
	public int Columns
	{
		set
		{
			_columns = value;
		}
	}
}
