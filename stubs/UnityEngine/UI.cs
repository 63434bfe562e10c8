// Stand-in for Unity's UI package (not served by any registry): the fields the scripts set, and
// the two namespaces the scripts only name in using lines.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.EventSystems { }
