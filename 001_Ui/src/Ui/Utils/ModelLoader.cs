using UnityEngine;

namespace Ui.Utils
{
    /// <summary>
    /// Shows one model under a holder: loading another replaces it. A model without a prefab (art
    /// not shipped) is an empty object of its name; animations play on the model's animator, if any.
    /// </summary>
    public abstract class ModelLoader
    {
        private GameObject _model;

        protected abstract string GetModelPath(string modelName);

        public void LoadModel(string modelName, Transform holder)
        {
            if (_model != null) Object.Destroy(_model);
            var prefab = Resources.Load<GameObject>(GetModelPath(modelName));
            _model = prefab != null ? Object.Instantiate(prefab) : new GameObject(modelName);
            _model.transform.SetParent(holder, false);
        }

        public void PlayAnimation(string animationName)
        {
            var animator = _model == null ? null : _model.GetComponentInChildren<Animator>();
            if (animator != null) animator.Play(animationName);
        }
    }
}
