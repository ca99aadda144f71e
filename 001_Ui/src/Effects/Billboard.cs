/*
 * Turns its object each frame so that it faces the main camera.
 */
using UnityEngine;

namespace Effects
{
    public class Billboard : MonoBehaviour
    {
        private void Update()
        {
            transform.LookAt(Camera.main.transform);
        }
    }
}
