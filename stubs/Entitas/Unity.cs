// Stand-in for Entitas.Unity: the GameObject extension that destroys an object (at the end of the frame, as in play mode).
namespace Entitas.Unity.VisualDebugging {
    public static class GameObjectDestroyExtension {
        public static void DestroyGameObject(this UnityEngine.GameObject gameObject) {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
