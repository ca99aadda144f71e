/*
 * Highlights chosen objects by swapping their renderers to an overlay material while a background
 * plane fades in behind them. It can also move objects and all their children onto another layer.
 * SetOverlayMaterial and SetCameraBackgroundPlane supply the material and the plane; without a
 * plane, highlighting still swaps materials but no fade runs. Replaced materials and layers wait
 * in two dictionaries until HideHighlights or RestoreLayers puts them back and clears them. The
 * tween setter writes the plane's alpha into _currentAlpha, which gates the fades: a fade in
 * starts only from alpha near 0, and a fade out only from near 1.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Tutorial {
    public class GameObjectHighlightView {
        private Material _overlayMaterial;
        private GameObject _backgroundPlane = null;
        private Material _backgroundMaterial;
        private readonly Dictionary<Renderer, Material> _originalMaterials = new Dictionary<Renderer, Material>();
        private readonly Dictionary<GameObject, int> _originalsLayers = new Dictionary<GameObject, int>();
        
        Color _transparentColor = new Color(1, 1, 1, 0);
        Color _opaqueColor = new Color(1, 1, 1, 1);
        /// <summary>
        /// Starts at 0, so the first HighlightElements may fade in. Mid-tween values block both
        /// fades: for example, HideHighlights at alpha 0.6 restores the materials but leaves the
        /// plane fading in.
        /// </summary>
        float _currentAlpha;
        
        const float Transparent = 0f;
        const float Opaque = 1f;
        const string ColorAttribute= "_Color";
        const float FadeTimeInSeconds = 0.5f;

        public void SetOverlayMaterial(Material overlayMaterial) {
            _overlayMaterial = overlayMaterial;
        }

        public void SetCameraBackgroundPlane(GameObject backgroundPlane) {
            _backgroundPlane = backgroundPlane;
            // The fades read and write the _Color of this cached material, so the plane needs a
            // Renderer.
            _backgroundMaterial = _backgroundPlane.GetComponent<Renderer>().material;
        }

        public GameObjectHighlightView HighlightElements(params GameObject[] list) {
            ShowBackground();
            Renderer renderer;
            foreach (var obj in list) {
                renderer = obj.GetComponent<Renderer>();
                if (!renderer) { continue; }
                var originalMaterial = renderer.material;
                var texture = originalMaterial.mainTexture;
                var textureOffset = originalMaterial.mainTextureOffset;
                var textureScale = originalMaterial.mainTextureScale;

                // Add throws for a renderer that is already recorded, so an object must pass
                // through HideHighlights before it is highlighted again.
                _originalMaterials.Add(renderer, renderer.material);
                renderer.material = _overlayMaterial;
                // The overlay keeps the object's own texture, offset and scale, so only the shader
                // look changes.
                renderer.material.mainTexture = texture;
                renderer.material.mainTextureOffset = textureOffset;
                renderer.material.mainTextureScale = textureScale;
            }

            return this;
        }

        public GameObjectHighlightView SetLayerInGOAndChildrens(int layerNumber, params GameObject[] list) {
            foreach (var parent in list) {
                // Objects already recorded before RestoreLayers keep their first recorded layer.
                if (!_originalsLayers.ContainsKey(parent)) {
                    _originalsLayers.Add(parent, parent.layer);
                }
                parent.layer = layerNumber;

                // The list includes the parent's own Transform, which the ContainsKey check below
                // skips because it was just recorded.
                var transforms = parent.GetComponentsInChildren<Transform>(includeInactive: true);
                foreach (var t in transforms) {
                    // A child recorded by an earlier call is skipped whole and keeps its current
                    // layer; only the listed parents are set again.
                    if (_originalsLayers.ContainsKey(t.gameObject)) { continue; }

                    _originalsLayers.Add(t.gameObject, t.gameObject.layer);
                    t.gameObject.layer = layerNumber;
                }
            }

            return this;
        }

        public GameObjectHighlightView RestoreLayers() {
            foreach (var obj in _originalsLayers) {
                obj.Key.layer = obj.Value;
            }

            // Clearing lets the next SetLayerInGOAndChildrens record fresh original layers.
            _originalsLayers.Clear();

            return this;
        }

        public GameObjectHighlightView HideHighlights(float fadeTime = FadeTimeInSeconds) {
            RestoreElements(fadeTime);
            return this;
        }

        private void RestoreElements(float fadeTime = FadeTimeInSeconds) {
            HideBackground(fadeTime);

            foreach (var pair in _originalMaterials) {
                pair.Key.material = pair.Value;
            }

            _originalMaterials.Clear();
        }

        private void ShowBackground() {
            if (CanExecuteFadeFrom(Transparent)) {
                ExecuteFadeIn();
            }
        }

        private void HideBackground(float fadeTime = FadeTimeInSeconds) {
            if (CanExecuteFadeFrom(Opaque)) {
                ExecuteFadeOut(fadeTime);
            }
        }

        private bool CanExecuteFadeFrom(float newAlpha) {
            return _backgroundPlane != null && Mathf.Approximately(_currentAlpha, newAlpha);
        }

        private void ExecuteFadeIn() {
            _backgroundPlane.SetActive(true);
            SetBackgroundTransparent();

            // Fade in always uses the default duration; the sequence sets the plane transparent
            // again before tweening alpha to opaque.
            DOTween.Sequence()
                .AppendCallback(SetBackgroundTransparent)
                .AppendCallback(() => ExecuteAlphaTween(Opaque));
        }

        private void SetBackgroundTransparent() {
            _backgroundMaterial.SetColor(ColorAttribute, _transparentColor);
        }
        
        private void ExecuteFadeOut(float fadeTime = FadeTimeInSeconds) {
            SetBackgroundOpaque();

            // Fade out tweens back to transparent over fadeTime and deactivates the plane only
            // when that tween completes.
            DOTween.Sequence()
                .AppendCallback(SetBackgroundOpaque)
                .AppendCallback(() => ExecuteAlphaTween(Transparent, fadeTime)
                    .OnComplete(() => _backgroundPlane.SetActive(false)));
        }

        private void SetBackgroundOpaque() {
            _backgroundMaterial.SetColor(ColorAttribute, _opaqueColor);
        }

        private Tweener ExecuteAlphaTween(float finalAlpha, float fadeTime = FadeTimeInSeconds) {
            return DOTween.ToAlpha(
                () => _backgroundMaterial.GetColor(ColorAttribute),
                (tweenColor) => {
                    // Every tween step updates _currentAlpha, so the fade gates see 0 or 1 again
                    // only once a tween finishes.
                    _currentAlpha = tweenColor.a;
                    _backgroundMaterial.SetColor(ColorAttribute, tweenColor);
                },
                finalAlpha,
                fadeTime);
        }
    }
}
