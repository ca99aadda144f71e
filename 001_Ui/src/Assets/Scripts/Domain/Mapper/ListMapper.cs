/*
 * Base class for mappers: subclasses supply Map for one item, and MapList applies it to each
 * element in order. For example, three sources give a three-item list in the same order.
 */
using System;
using System.Collections.Generic;
using Domain.Mapper;

namespace Assets.Scripts.Domain.Mapper
{
    public abstract class ListMapper<TSource, TDestination> : IMapper<TSource, TDestination>
    {
        public abstract TDestination Map(TSource source);

        public List<TDestination> MapList(IList<TSource> source)
        {
            var result = new List<TDestination>(source.Count);
            
            foreach (var item in source)
            {
                result.Add(Map(item));
            }
            
            return result;
        }
    }
}
