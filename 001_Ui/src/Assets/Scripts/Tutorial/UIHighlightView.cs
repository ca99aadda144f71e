/*
 * Dims the UI for tutorials while keeping chosen graphics bright, and limits which parts of the UI
 * accept input. Highlighting moves the chosen graphics onto a white copy of Unity's default UI
 * material, then fades the default material itself to grey, so every other graphic still using it
 * darkens. Hiding swaps the originals back and fades the default material to white. SetUIElements
 * builds a lazy query, SetIgnoreElements narrows it and must come after it, and HighlightElements
 * runs it. Input blocking is separate: it is held as groups of CanvasGroup wrappers that
 * UnblockAllUIElements restores.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Color = UnityEngine.Color;
using Material = UnityEngine.Material;

namespace Assets.Scripts.Tutorial {
    public class UIHighlightView {
        private readonly System.Collections.Generic.List<UnityEngine.UI.Graphic> _uiElements = new System.Collections.Generic.List<UnityEngine.UI.Graphic>();
        private readonly System.Collections.Generic.List<UIHighlightView.Group> _groupList = new System.Collections.Generic.List<UIHighlightView.Group>();
        /// <summary>
        /// Holds the first material each highlighted graphic had, keyed by graphic;
        /// RestoreUIElements reads it and then empties it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<UnityEngine.UI.Graphic, UnityEngine.Material> _originalMaterials = new System.Collections.Generic.Dictionary<UnityEngine.UI.Graphic, UnityEngine.Material>();
        /// <summary>
        /// Deferred LINQ query: nothing is looked up until HighlightElements enumerates it, so
        /// children added after SetUIElements are still picked up.
        /// </summary>
        private System.Collections.Generic.IEnumerable<UnityEngine.UI.Graphic> _filteredGraphics;
        private UnityEngine.Material _uiMaterial;
        private UnityEngine.Material _uiWhiteMaterial;
        /// <summary>
        /// Tint the shared default material fades to while a highlight is shown.
        /// </summary>
        private readonly UnityEngine.Color _disableColor = new UnityEngine.Color(0.3f, 0.3f, 0.3f, 2f);
        private const float FadeTimeInSeconds = 0.5f;
        public UIHighlightView SetUIElements(params UnityEngine.GameObject[] list) {
            // Gathers every Graphic under each given object, including inactive children, and
            // drops those whose object carries a UIParticleSystem.
            this._filteredGraphics = System.Linq.Enumerable.Where<UnityEngine.UI.Graphic>(System.Linq.Enumerable.SelectMany<UnityEngine.GameObject, UnityEngine.UI.Graphic>(list, new System.Func<UnityEngine.GameObject, System.Collections.Generic.IEnumerable<UnityEngine.UI.Graphic>>(UIHighlightView.ExtractGraphics)), new System.Func<UnityEngine.UI.Graphic, bool>(this.IsNotParticle));
            return this;
        }
        private bool IsNotParticle(UnityEngine.UI.Graphic graphic) {
            return graphic.gameObject.GetComponent<UIParticleSystem>() == null;
        }
        private static UnityEngine.UI.Graphic[] ExtractGraphics(UnityEngine.GameObject parent) {
            return parent.GetComponentsInChildren<UnityEngine.UI.Graphic>(true);
        }
        public UIHighlightView SetIgnoreElements(params UnityEngine.GameObject[] list) {
            // Drops only graphics whose own GameObject is in the list; children of a listed object
            // stay in. Where rejects a null source, so this needs SetUIElements to have set the
            // query first.
            this._filteredGraphics = System.Linq.Enumerable.Where<UnityEngine.UI.Graphic>(this._filteredGraphics, graphic => !System.Linq.Enumerable.Contains<GameObject>(list, graphic.gameObject));
            
            return this;
        }

        public UIHighlightView HighlightElements(float fadeTime = FadeTimeInSeconds) {
            this.CreateUiMaterial();
            // ToArray runs the query once, so AddWhiteMaterial has swapped the material of every
            // matched graphic before the tint fade is started.
            Assets.Scripts.Utils.Collections.ForEach<UnityEngine.UI.Graphic>(System.Linq.Enumerable.ToArray<UnityEngine.UI.Graphic>(System.Linq.Enumerable.Select<UnityEngine.UI.Graphic, UnityEngine.UI.Graphic>(this._filteredGraphics, new System.Func<UnityEngine.UI.Graphic, UnityEngine.UI.Graphic>(this.AddWhiteMaterial))), new System.Action<UnityEngine.UI.Graphic>(this._uiElements.Add));
            this.ChangeUiMaterialColor(this._disableColor, fadeTime);
            return this;
        }
        private void ChangeUiMaterialColor(UnityEngine.Color to, float fadeTime = FadeTimeInSeconds) {
            // The DOColor tween is created inside a sequence callback, so it starts when DOTween
            // runs the sequence rather than during this call.
            DOTween.Sequence().AppendCallback(() => this._uiMaterial.DOColor(to, fadeTime));
        }

        private UnityEngine.UI.Graphic AddWhiteMaterial(UnityEngine.UI.Graphic graphic) {
            // Keeps only the first material seen, so highlighting the same graphic twice does not
            // record the white material as its original.
            if(!this._originalMaterials.ContainsKey(graphic)) {
                this._originalMaterials[graphic] = graphic.material;
            }
            graphic.material = this._uiWhiteMaterial;
            return graphic;
        }
        /// <summary>
        /// Runs once per instance. Graphic.defaultGraphicMaterial is shared by graphics with no
        /// material of their own, so tinting it darkens all of them. It is reset to white before
        /// being copied so the copy used for highlighted graphics stays white whatever tint was
        /// left on it.
        /// </summary>
        private void CreateUiMaterial() {
            if(this._uiMaterial != null) {
                return;
            }
            this._uiMaterial = UnityEngine.UI.Graphic.defaultGraphicMaterial;
            this._uiMaterial.color = new UnityEngine.Color(1, 1, 1, 1);
            this._uiWhiteMaterial = new UnityEngine.Material(_uiMaterial);
        }
        public UIHighlightView HideHighlights(float fadeTime = FadeTimeInSeconds) {
            this.RestoreUIElements(fadeTime);
            return this;
        }
        /// <summary>
        /// Graphics go back to their original material before the shared one fades to white, so
        /// those on the shared material fade in with the rest of the UI.
        /// </summary>
        private void RestoreUIElements(float fadeTime = FadeTimeInSeconds) {
            this.CreateUiMaterial();
            // Every tracked graphic got an entry in AddWhiteMaterial, so the indexer finds it.
            this._uiElements.ForEach(graphic => graphic.material = this._originalMaterials[graphic]);
            this._uiElements.Clear();
            this._originalMaterials.Clear();
            this.ChangeUiMaterialColor(UnityEngine.Color.white, fadeTime);
        }
        /// <summary>
        /// The root's CanvasGroup stops interaction below it. Each available element gets a
        /// CanvasGroup that ignores parent groups and is interactable, so those elements stay
        /// usable. Every call adds another group, and all of them stay until UnblockAllUIElements.
        /// </summary>
        public UIHighlightView BlockUIElements(UnityEngine.GameObject root, params UnityEngine.GameObject[] availableElements) {
            UIHighlightView.Group group = new UIHighlightView.Group(new UIHighlightView.CanvasGroupHolder(root), System.Linq.Enumerable.ToArray<UIHighlightView.CanvasGroupHolder>(System.Linq.Enumerable.Select<UnityEngine.GameObject, UIHighlightView.CanvasGroupHolder>(availableElements, new System.Func<UnityEngine.GameObject, UIHighlightView.CanvasGroupHolder>(this.CreateAvailableCanvasGroupHolder))));
            this._groupList.Add(group);
            return this;
        }
        private UIHighlightView.CanvasGroupHolder CreateAvailableCanvasGroupHolder(UnityEngine.GameObject gameObject) {
            UIHighlightView.CanvasGroupHolder canvasGroupHolder = new UIHighlightView.CanvasGroupHolder(gameObject);
            canvasGroupHolder.ConfigureAvailable();
            return canvasGroupHolder;
        }
        public UIHighlightView UnblockAllUIElements() {
            this._groupList.ForEach(group => group.Destroy());
            this._groupList.Clear();
            return this;
        }
        private class Group {
            private readonly UIHighlightView.CanvasGroupHolder _root;
            private readonly UIHighlightView.CanvasGroupHolder[] _elements;
            public Group(UIHighlightView.CanvasGroupHolder root, UIHighlightView.CanvasGroupHolder[] elements) {
                this._root = root;
                this._root.ConfigureBlocking();
                this._elements = elements;
            }
            /// <summary>
            /// The root is made interactable again first, then its saved state is put back or its
            /// added CanvasGroup removed, then each element's.
            /// </summary>
            public void Destroy() {
                this._root.ConfigureAvailable();
                this._root.Restore();
                Assets.Scripts.Utils.Collections.ForEach<UIHighlightView.CanvasGroupHolder>(this._elements, element => element.Restore());
            }
        }
        /// <summary>
        /// Wraps the CanvasGroup on one object, reusing an existing one or adding a new one, and
        /// remembers how to undo it. A reused group gets its alpha, interactable and
        /// ignoreParentGroups values back; an added one is destroyed, which Unity carries out at
        /// the end of the frame.
        /// </summary>
        private class CanvasGroupHolder {
            private readonly UnityEngine.CanvasGroup _canvasGroup;
            private readonly bool _existingCanvasGroup;
            private float _previousAlpha;
            private bool _previousInteractable;
            private bool _previousIgnoreParentGroups;
            public CanvasGroupHolder(UnityEngine.GameObject target) {
                UnityEngine.CanvasGroup component = target.GetComponent<UnityEngine.CanvasGroup>();
                this._existingCanvasGroup = component != null;
                this._canvasGroup = this._existingCanvasGroup ? this.ConfigureExisting(component) : ConfigureNew(target);
            }
            private static UnityEngine.CanvasGroup ConfigureNew(UnityEngine.GameObject target) {
                return target.AddComponent<UnityEngine.CanvasGroup>();
            }
            private UnityEngine.CanvasGroup ConfigureExisting(UnityEngine.CanvasGroup canvasGroup) {
                // Saved only for a reused group; an added group is removed instead of reset.
                this._previousAlpha = canvasGroup.alpha;
                this._previousInteractable = canvasGroup.interactable;
                this._previousIgnoreParentGroups = canvasGroup.ignoreParentGroups;
                return canvasGroup;
            }
            public void ConfigureAvailable() {
                this._canvasGroup.ignoreParentGroups = true;
                this._canvasGroup.interactable = true;
            }
            public void ConfigureBlocking() {
                this._canvasGroup.interactable = false;
            }
            public void Restore() {
                if(this._existingCanvasGroup) {
                    this.RestoreExisting();
                } else {
                    RestoreNew();
                }
            }
            private void RestoreExisting() {
                this._canvasGroup.alpha = this._previousAlpha;
                this._canvasGroup.interactable = this._previousInteractable;
                this._canvasGroup.ignoreParentGroups = this._previousIgnoreParentGroups;
            }
            private void RestoreNew() {
                UnityEngine.Object.Destroy(this._canvasGroup);
            }
        }
    }
}
