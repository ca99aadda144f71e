/*
 * Holds a tree of attributes, where each group keeps its own attribute list and its child groups.
 * Type-based finds scan only this group's own list. Code-based finds and HasAttribute scan the
 * whole subtree through a lazy LINQ chain that is rebuilt on each call, so they also see
 * attributes added later.
 */
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace Garvotor.Catalogue
{
    public class AttributeGroup : IAttributeGroup
    {
        private readonly List<IAttributeGroup> _children = new List<IAttributeGroup>();

        private readonly List<IAttribute> _attributes = new List<IAttribute>();

        public void AddAttribute(IAttribute attribute)
        {
            _attributes.Add(attribute);
        }

        public void AddChild(IAttributeGroup attributeGroup)
        {
            _children.Add(attributeGroup);
        }

        public IAttribute FindAttribute(string code)
        {
            // First throws InvalidOperationException when nothing in the subtree has this code, so
            // call HasAttribute first if the code may be absent.
            return FindAttributesWithCode(code).First();
        }

        public T FindAttribute<T>()
        {
            return (T) _attributes.First(attribute => attribute is T);
        }

        public Maybe<T> FindOptionalAttribute<T>() where T : class
        {
            var attribute = (T) _attributes.FirstOrDefault(attr => attr is T);
            return attribute.ToMaybe();
        }

        public T FindAttribute<T>(string code)
        {
            return (T) FindAttribute(code);
        }

        public bool HasAttribute(string code)
        {
            return FindAttributesWithCode(code).Any();
        }
        
        /// <summary>
        /// Descendants' attributes come before this group's own, so a duplicated code resolves to a
        /// descendant. For AttributeGroups G, child C and grandchild D, the order is D, C, G.
        /// </summary>
        private IEnumerable<IAttribute> FindAttributesWithCode(string code)
        {
            return GetAllChildren()
                .SelectMany(child => child.GetAttributes())
                .Concat(_attributes)
                .Where(attribute => attribute.Code == code);
        }
        

        public IEnumerable<IAttribute> GetAttributes()
        {
            return _attributes;
        }

        public IEnumerable<IAttributeGroup> GetChildren()
        {
            return _children;
        }

        public IEnumerable<IAttributeGroup> GetAllChildren()
        {
            return _children.SelectMany(child => child.GetAllChildren())
                .Concat(_children);
        }
    }
}
