/*
 * Moves battery settings between a view, a BatteryData model and a BVR device; View and Model must
 * be assigned before InitializeView or CreateNewBattery runs, since both dereference them.
 */
using ZALRINIA.BLL.Uredjaji;
using CommonLayer.BVR;
using ZALRINIA.Aplikacija.BATApp.Interfaces;


namespace ZALRINIA.Aplikacija.BATApp.Presenters
{
    public class BatteryPresenter : ZALRINIA.Aplikacija.BATApp.Interfaces.IBatteryPresenter
    { 
        #region Private fields

        private IBatteryView _view;
     
        private BVR _device;
        /// <summary>
        /// Assigned only through the explicitly implemented Model setter, so callers need an
        /// IBatteryPresenter reference to set it.
        /// </summary>
        private BatteryData _model;

        #endregion
        #region Constructor

        public BatteryPresenter(BVR device)
        {
            _device = device;
        }

        #endregion
        #region Methods
        public void CreateNewBattery()
        {
            UpdateModel(_view.GetBaterySettings());
            // LocationID still comes from the model as originally assigned, because UpdateModel
            // leaves it alone; the battery type goes to the device as its string form.
            _device.CreateNewBattery(_model.LocationID, _model.NumberOfCells, _model.Manufacturer, _model.Model, _model.BateryType.ToString());
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Copies four settings from the view into the model; every other model field keeps its
        /// earlier value.
        /// </summary>
        private void UpdateModel(BatteryData batteryData)
        {

            _model.Manufacturer = batteryData.Manufacturer;
            _model.Model = batteryData.Model;
            _model.BateryType = batteryData.BateryType;
            _model.NumberOfCells = batteryData.NumberOfCells;
        }
        #endregion
        #region Interface

        public ZALRINIA.Aplikacija.BATApp.Interfaces.IBatteryView View
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
            }
        }

        public void InitializeView()
        {
            _view.SetBatterySettings(_model);
        }

        BatteryData IBatteryPresenter.Model
        {
            set { _model = value; }
        }
        #endregion

        
    }
}
