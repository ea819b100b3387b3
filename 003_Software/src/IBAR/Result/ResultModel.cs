/*
 * Groups all recorded tests for one string under its number.
 */
using System.Collections.Generic;

namespace CommonLayer.IBAR.Result
{
   public class ResultModel
    {
       public int StringNo { get; set; }

       public List<StringTestModel> Tests { get; set; }
    }
}
