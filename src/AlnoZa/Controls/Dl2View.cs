using System.Windows.Forms;

using AlnoZa.Utils;

namespace AlnoZa.Controls
{
	public partial class Dl2View : UserControl, ILoggable
	{
	}
}
