using System;

namespace CommonLayer.DMA
{
    /// <summary>
    /// One measured cell of a DMA test; MeanNo carries the cell number that the constructor
    /// receives as no.
    /// </summary>
    public class CellModelDMA
    {
        public int MeanNo { get; set; }
        public DateTime Date { get; set; }
        public string Method { get; set; }
        public double Temperature { get; set; }
        public double SpecificGravity { get; set; }

        /// <summary>
        /// Leaves every property at its default, so Method stays null until it is set.
        /// </summary>
        public CellModelDMA()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="no">Mean number (cell number indicates)</param>
        /// <param name="date">Measurement date</param>
        /// <param name="density">Measured density</param>
        /// <param name="temperature">Measured temperature</param>
        /// <param name="specificGravity">Measured specific gravity</param>
        public CellModelDMA(int no, DateTime date, double density, double temperature, double specificGravity)
        {
            MeanNo = no;
            Date = date;
            Temperature = temperature;
            SpecificGravity = specificGravity;
        }
    }
}
