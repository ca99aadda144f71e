/*
 * Contract for screens that accept a data object of type DataType.
 */
namespace Assets.Scripts.Ui.Screens.Base
{
    public interface IDataSettableUIScreen<DataType>
    {
        void SetData(DataType data);
    }
}
