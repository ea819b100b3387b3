/*
 * Persists one discharge test result for a battery as a parent row with two child collections, BLU
 * samples and scans, linked by ResultID with cascade delete. Building from a ModelDischargeTest
 * turns each sample and each cell result into a child row, in source order. Assigning ID pushes
 * the same value into every child's ResultID, so children carry the right key once the parent's
 * identity is known. Each ScanItem then passes its own ID down to its cells and temperatures.
 */
using System.Linq;
using OpenNETCF.ORM;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.DAL.Database.Tables.ResultTables
{
    [Entity(KeyScheme.Identity)]
    public class ResultItem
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

                // Example: setting ID to 7 gives every SampleBLUItem and ScanItem in the arrays
                // ResultID 7; ToList copies only references, so the children themselves change.
                SampleBLUTables.ToList().ForEach( tableFK => tableFK.ResultID = _ID );
                ScanTables.ToList().ForEach(tableFK => tableFK.ResultID = _ID);
            }
        }
		[Field]
		public int BatteryID { get; set; }
		[Field]
		public string TestType { get; set; }
		[Field]
		public string CreationDate { get; set; }
		[Field]
		public string ResultName { get; set; }

        /// <summary>
        /// Autofill has the ORM load matching child rows on read, and CascadeDelete removes them
        /// along with the parent.
        /// </summary>
        [Reference( typeof( SampleBLUItem ), "ResultID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.OneToMany )]
		public SampleBLUItem[] SampleBLUTables { get; set; }
		[Reference( typeof( ScanItem ), "ResultID", Autofill = true, CascadeDelete = true, ReferenceType = ReferenceType.OneToMany )]
		public ScanItem[] ScanTables { get; set; }

        /// <summary>
        /// Each child array starts with one empty placeholder, so both are non-null when the ID
        /// setter enumerates them.
        /// </summary>
        public ResultItem()
        {
            this.SampleBLUTables = new SampleBLUItem[] { new SampleBLUItem() };
            this.ScanTables = new ScanItem[] { new ScanItem() };
        }

        public ResultItem( ModelDischargeTest testModel, int batteryID )
        {
            this.BatteryID = batteryID;
            // Stores the test type as its ToString text.
            this.TestType = testModel.type.ToString();
            this.CreationDate = testModel.testInfoParameters.Date_and_time;
            this.ResultName = testModel.resultName;
            
            // Arrays are sized to the source lists, so an empty list gives an empty array rather
            // than null.
            this.SampleBLUTables = new SampleBLUItem[ testModel.blu_samples.Count ];
            for( int i = 0; i < SampleBLUTables.Length; i++ )
            {
                SampleBLUTables[ i ] = new SampleBLUItem( testModel.blu_samples[ i ] );
            }

            this.ScanTables = new ScanItem[testModel.cell_results.Count];
            for (int i = 0; i < ScanTables.Length; i++)
            {
                ScanTables[i] = new ScanItem( testModel.cell_results[i] );
            }
        }
    }
}
