/*
 * Holds one test's identifiers, stored as text, together with its list of per-cell measurement
 * results.
 */
using System.Collections.Generic;

namespace CommonLayer.DMA
{
    public class DMAModel
    {
        public string TestNo { get; set; }
        public string StringNo { get; set; }        
        public List<CellModelDMA> CellResults { get; set; }
    }
}
