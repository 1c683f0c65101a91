// Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Toggle keep what is shown; nothing is
// drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn = true;
	}
}
