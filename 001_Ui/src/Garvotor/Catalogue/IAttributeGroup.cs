/*
 * Tree of attribute groups in which each group holds attributes and child groups, finds attributes
 * by code, also in typed form, and lists its children and all children.
 */
using System.Collections.Generic;

namespace Garvotor.Catalogue
{
    public interface IAttributeGroup
    {
        void AddAttribute(IAttribute attribute);
        void AddChild(IAttributeGroup attributeGroup);
        IAttribute FindAttribute(string code);
        T FindAttribute<T>(string code);
        IEnumerable<IAttributeGroup> GetChildren();
        IEnumerable<IAttributeGroup> GetAllChildren();
        IEnumerable<IAttribute> GetAttributes();
    }
}
