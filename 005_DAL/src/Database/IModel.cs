/*
 * Generic contract for saving, listing, fetching by integer ID, deleting and updating one model
 * type.
 */
using System.Collections.Generic;

namespace ZALRINIA.DAL.Database
{
    public interface IModelManager<T>
    {
        void Save( T model );

        List<T> ReadItems();

        T ReadItem( int itemID );

        void DeleteItem( T item );

        void UpdateItem( T item );
    }
}
