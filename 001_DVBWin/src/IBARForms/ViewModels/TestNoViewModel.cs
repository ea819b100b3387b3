/*
 * Pairs a display name with an index; both are set by the constructor.
 */
using System;

namespace ZALRINIA.Aplikacija.IBARForms.ViewModels
{
    public class TestNoViewModel
    {
        public string Name { get; set; }
        public int Index { get; set; }

        public TestNoViewModel(string name, int index)
        {
            Name = name;
            Index = index;
        }
    }
}
