/*
 * Links a unit base entity to its UnitBaseView scene behaviour.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

namespace Game.Base
{
    [Game]
    public class UnitBaseViewComponent : IComponent
    {
        public UnitBaseView View;
    }
}
