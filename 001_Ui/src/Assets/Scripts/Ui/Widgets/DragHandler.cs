/*
 * Drag callback taking an int position and a Vector2 drag position; returns bool.
 */
using UnityEngine;

namespace Assets.Scripts.Ui.Widgets
{
    public delegate bool DragHandler(int position, Vector2 dragPosition);
}
