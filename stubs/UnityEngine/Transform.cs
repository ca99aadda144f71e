// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, plain positions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        internal static Transform Replace(Transform old, Transform t)
        {
            t.go = old.go; t.isAsset = old.isAsset;
            t.parentT = old.parentT; t.children = old.children;
            t.localPos = old.localPos; t.localRot = old.localRot; t.localScl = old.localScl;
            if ((object)t.parentT != null) t.parentT.children[t.parentT.children.IndexOf(old)] = t;
            foreach (var c in t.children) c.parentT = t;
            t.go.components[0] = t;
            old.go = null; old.destroyed = true;
            return t;
        }

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == (object)parentT) return;
            for (var a = p; (object)a != null; a = a.parentT) if ((object)a == this) return;
            Vector3 wp = position; Quaternion wr = rotation;
            bool was = go.activeInHierarchy;
            if ((object)parentT != null) parentT.children.Remove(this);
            parentT = p;
            if ((object)p != null) p.children.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; }
            if (was != go.activeInHierarchy) EngineLoop.Propagate(go, !was);
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children) if (c.go.name == part) { next = c; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }

        public int GetSiblingIndex() { return (object)parentT == null ? EngineLoop.RootIndex(go) : parentT.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, because nothing is reordered at scene level,
            // while Unity moves root objects among the scene's roots.
            if ((object)parentT == null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return (object)parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }
        public Quaternion rotation
        {
            get { return (object)parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = (object)parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 position
        {
            get { return (object)parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = (object)parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale; var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d); }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        Vector2 anchorMinV = new Vector2(0.5f, 0.5f), anchorMaxV = new Vector2(0.5f, 0.5f), pivotV = new Vector2(0.5f, 0.5f);
        Vector2 sizeDeltaV = new Vector2(100f, 100f);

        public Vector2 anchorMin { get { return anchorMinV; } set { anchorMinV = value; } }
        public Vector2 anchorMax { get { return anchorMaxV; } set { anchorMaxV = value; } }
        public Vector2 pivot { get { return pivotV; } set { pivotV = value; } }
        public Vector2 sizeDelta { get { return sizeDeltaV; } set { sizeDeltaV = value; } }
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        Vector2 ParentSize
        {
            get { var p = parentT as RectTransform; return (object)p != null ? p.rect.size : new Vector2(Screen.width, Screen.height); }
        }
        public Rect rect
        {
            get
            {
                var ps = ParentSize;
                float w = ps.x * (anchorMaxV.x - anchorMinV.x) + sizeDeltaV.x, h = ps.y * (anchorMaxV.y - anchorMinV.y) + sizeDeltaV.y;
                return new Rect(-pivotV.x * w, -pivotV.y * h, w, h);
            }
        }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDeltaV, pivotV); }
            set { var d = value - offsetMin; sizeDeltaV -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivotV); }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDeltaV, Vector2.one - pivotV); }
            set { var d = value - offsetMax; sizeDeltaV += d; anchoredPosition += Vector2.Scale(d, pivotV); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var ps = ParentSize;
            if (axis == Axis.Horizontal) sizeDeltaV.x = size - ps.x * (anchorMaxV.x - anchorMinV.x);
            else sizeDeltaV.y = size - ps.y * (anchorMaxV.y - anchorMinV.y);
        }
    }
}
