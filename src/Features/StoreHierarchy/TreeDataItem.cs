/*
 * Tree node with a parent link and an object type, compared by value and keyed so a store
 * appearing under several parents gets a distinct key per parent.
 */
namespace App_ConsoleDx.Features.StoreHierarchy
{
    using Models;
    using Shared;
    using System;

    public class TreeDataItem : KeyedItem<string>
    {
        public string ParentId { get; set; }

        public ObjectType ObjectType { get; set; }
        public override bool Equals(object obj)
        {
            return obj is TreeDataItem item &&
                   ParentId == item.ParentId &&
                   ObjectType == item.ObjectType &&
                   Id.Equals(item.Id) &&
                   Name == item.Name;
        }

        /// <summary>
        /// Hashes the same four fields Equals compares, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(ParentId, ObjectType, Id, Name);
        }
        /// <summary>
        /// A store with Id "S1" under ParentId "B2" yields "S1*B2"; any other type returns Id
        /// unchanged.
        /// </summary>
        public string GetUniqueKey()
        {
            // Store is not unique under different brands
            return ObjectType == ObjectType.Store ? $"{Id}*{ParentId}" : Id;
        }
    }
}
