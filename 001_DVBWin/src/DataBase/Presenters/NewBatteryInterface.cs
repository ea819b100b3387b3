
/*
 * Generic new battery view that returns a model of type T and can go back to the main page.
 */
namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface INewBatteryView<T>
    {
        T GetNewBatteryModel();
        void GoToMainPage();
    }
}
