/*
 * Render contract for setting a material, a z order and colours, given as RGB floats or a Color,
 * either for the whole group or at an index.
 */
using UnityEngine;

namespace Game.Render
{
    public interface IRenderGroup
    {
        void SetMaterial(Material material);

        void SetColor(float r, float g, float b);

        void SetColor(Color color);

        void SetColor(float r, float g, float b, int index);

        void SetColor(Color color, int index);

        void SetZOrder(float z);
    }
}
