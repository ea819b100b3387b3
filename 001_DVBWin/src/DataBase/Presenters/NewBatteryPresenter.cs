/*
 * Inserts a new battery built from the form and then returns the view to its main page.
 */
using CommonLayer.Database;
using ZALRINIA.BLL.Database;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class NewBatteryPresenter : INewBatteryPresenter
    {
        public INewBatteryView<BatteryModel> _view;
        private IModelAdapter<BatteryModel> _databaseAdapter;

        public NewBatteryPresenter(INewBatteryView<BatteryModel> view)
        {
            _view = view;
            _databaseAdapter = new BatteryAdapter();
        }

        public void Save()
        {
            // Passes 0 as the second argument, as ImportData also does for battery saves.
            _databaseAdapter.SaveModel(_view.GetNewBatteryModel(), 0);
            _view.GoToMainPage();
        }

        /// <summary>
        /// Has no effect here, since Save only inserts.
        /// </summary>
        public void SetEditBatteryIDs(int editBatteryPK, int locationPK, int referentValuesPK)
        {

        }
    }
}
