/*
 * A Unity component that exposes one Text field holding an age value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.PolicyAndService
{
    public class AgeNumberView:  MonoBehaviour  
    {
        public Text ageValue;
    }
}
