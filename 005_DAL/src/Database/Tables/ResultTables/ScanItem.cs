/*
 * Persists one scan of a discharge result: its limits and identifying numbers, one ambient
 * temperature row and the measured cells. It sits between two levels of keys. ResultItem sets its
 * ResultID, and its own ID setter sets ScanID on its children, so a key assigned to the scan
 * reaches every child row.
 */
using System.Linq;
using OpenNETCF.ORM;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace ZALRINIA.DAL.Database.Tables.ResultTables
{
    [Entity(KeyScheme.Identity)]
    public class ScanItem
    {
        private int _ID;
        [Field(IsPrimaryKey = true)]
		public int ID 
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;

                // Example: ID 12 gives the temperature row and every cell ScanID 12; both arrays
                // must be non-null here, or ToList throws.
                AmbientTemperaturesTables.ToList().ForEach(tableFK => tableFK.ScanID = _ID);
                CellTables.ToList().ForEach(tableFK => tableFK.ScanID = _ID);
            }
        }
		[Field]
		public int ResultID { get; set; }
		[Field]
		public double LimitMin { get; set; }
		[Field]
        public double LimitMax { get; set; }
		[Field]
		public string ScanNumber { get; set; }
		[Field]
        public int OrdinalNumber { get; set; }
		[Field]
        public int StringNumber { get; set; }

        /// <summary>
        /// Both child collections are loaded automatically and deleted together with the scan.
        /// </summary>
        [Reference(typeof(AmbientTemperaturesItem), "ScanID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.OneToMany)]
		public AmbientTemperaturesItem[] AmbientTemperaturesTables { get; set; }
		[Reference( typeof( CellItem ), "ScanID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.OneToMany )]
		public CellItem[] CellTables { get; set; }
     
        /// <summary>
        /// One placeholder child in each array keeps both arrays non-null for the ID setter.
        /// </summary>
        public ScanItem() 
        {
            this.AmbientTemperaturesTables = new AmbientTemperaturesItem[] { new AmbientTemperaturesItem() };
            this.CellTables = new CellItem[] { new CellItem() };
        }

        public ScanItem( TestBVR cellResult )
        {
            this.LimitMin = cellResult.Limit_min;
            this.LimitMax = cellResult.Limit_max;
            this.ScanNumber = cellResult.Scan_number;
            this.OrdinalNumber = cellResult.Ordinal_number;
            this.StringNumber = cellResult.String_number;

            // A scan built this way always has exactly one temperature row, which holds all four
            // readings.
            this.AmbientTemperaturesTables = new AmbientTemperaturesItem[] { new AmbientTemperaturesItem( cellResult.AmbientTemp ) };

            // Cells are copied in list order, and an empty Cells list gives an empty array.
            this.CellTables = new CellItem[ cellResult.Cells.Count ];
            for( int i = 0; i < CellTables.Length; i++ )
            {
                CellTables[i] = new CellItem( cellResult.Cells[i] );
            }
        }
    }
}
