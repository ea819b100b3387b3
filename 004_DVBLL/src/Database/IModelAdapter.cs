/*
 * Common contract for adapters that read, save, update and delete whole models of type T.
 */
using System.Collections.Generic;
using CommonLayer.Database;

namespace ZALRINIA.BLL.Database
{
    public interface IModelAdapter<T>
    {
        void SaveModel(T model, int ID);
        List<T> ReadItems();
        T ReadItem(int itemID);
        void DeleteItem(int itemIndex);
        void UpdateItem(T item, int itemPK, int part1PK, int part2PK);
    }
}
