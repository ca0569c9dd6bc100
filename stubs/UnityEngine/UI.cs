// Stand-in of the engine's UI namespace: the scripts import it and use none of its types.
namespace UnityEngine.UI {
	class Declared { }
}
