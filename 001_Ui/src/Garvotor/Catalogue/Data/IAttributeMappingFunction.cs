/*
 * Maps an attribute response to an attribute and names the attribute it handles.
 */
namespace Garvotor.Catalogue.Data
{
    public interface IAttributeMappingFunction
    {
        string GetAttributeName();

        IAttribute Map(AttributeResponse input);
    }
}
