// Stand-in for the engine's Camera (not the real engine): draws nothing; Camera.main is the first enabled one tagged "MainCamera".
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera").SelectMany(go => go.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray();
        }
    }
}
