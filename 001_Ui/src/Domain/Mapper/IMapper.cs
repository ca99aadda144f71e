/*
 * Generic mapping contracts from one or two sources to a destination; sources are contravariant
 * and the destination covariant.
 */
namespace Domain.Mapper
{
    public interface IMapper2<in TSource1, in TSource2, out TDestination>
    {
        TDestination Map(TSource1 input1, TSource2 input2);
    }

    public interface IMapper<in TSource, out TDestination>
    {
        TDestination Map(TSource input);
    }
}
