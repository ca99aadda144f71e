/*
 * Generic persistence for one object of reference type T: store, get, delete and check existence.
 */
namespace Data.Dao
{
    public interface IStorageDao<T> where T : class
    {
        void Store(T objectToStore);
        T Get();
        void Delete();
        bool Exists();
    }
}
