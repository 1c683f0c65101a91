// Stand-in for the TextFx asset: its uGUI text component, here a plain Text.
namespace TextFx
{
	public class TextFxUGUI : UnityEngine.UI.Text { }
}
