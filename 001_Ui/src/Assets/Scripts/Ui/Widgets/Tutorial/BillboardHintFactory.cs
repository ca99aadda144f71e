/*
 * Creates a tutorial billboard by loading the popup prefab from Resources, instantiating it under
 * a given parent, and returning its BillboardHint component. Both public creators currently go
 * through the same code path.
 */
using UnityEngine;

namespace Assets.Scripts.Ui.Widgets.Tutorial
{
    public class BillboardHintFactory
    {
        private const string TutorialPrefab = "UI/Views/Tutorial/TutorialStepsPopups";
        
        public BillboardHint CreateInGameBillboard(Transform parent)
        {
            return create(parent);
        }

        public BillboardHint CreateBillboard(Transform parent)
        {
            return create(parent);
        }

        private BillboardHint create(Transform parent)
        { 
            var go = Resources.Load<GameObject>(GetTutorialPrefabPath());
            // The prefab is loaded and instantiated on every call, so each call returns a new
            // billboard.
            var instance = Object.Instantiate(go);
            // Passing false keeps the prefab's local layout relative to the new parent instead of
            // its world position.
            instance.transform.SetParent(parent, false);

            // Returns null if the prefab root has no BillboardHint component.
            return instance.GetComponent<BillboardHint>();
        }

        private string GetTutorialPrefabPath()
        {
            return TutorialPrefab; 
        }
    }
}
