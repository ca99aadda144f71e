/*
 * Game component listing the category strings an entity belongs to.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Question
{
    [Game]
    public class CategoryComponent : IComponent
    {
        public List<string> Values;
    }
}
