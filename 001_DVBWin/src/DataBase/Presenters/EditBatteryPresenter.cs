/*
 * Updates an existing battery record from the form's model, identified by battery, location and
 * reference-value keys stored beforehand.
 */
using CommonLayer.Database;
using ZALRINIA.BLL.Database;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class EditBatteryPresenter : INewBatteryPresenter
    {
        public INewBatteryView<BatteryModel> _view;
        private IModelAdapter<BatteryModel> _databaseAdapter;
        private int _editBatteryID;
        private int _locationID;
        private int _referentValuesID;

        public EditBatteryPresenter(INewBatteryView<BatteryModel> view)
        {
            _view = view;
            _databaseAdapter = new BatteryAdapter();
        }

        public void Save()
        {
            // SetEditBatteryIDs must run first; otherwise all three keys are still 0.
            _databaseAdapter.UpdateItem(_view.GetNewBatteryModel(), _editBatteryID, _locationID, _referentValuesID);
            // Navigation happens only after the update call returns.
            _view.GoToMainPage();
        }

        public void SetEditBatteryIDs(int editBatteryPK, int locationPK, int referentValuesPK)
        {
            _editBatteryID = editBatteryPK;
            _locationID = locationPK;
            _referentValuesID = referentValuesPK;
        }
    }
}
